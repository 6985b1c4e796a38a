/*
 * A debug aid that draws yellow rays to the left and right of the object in the Scene view each
 * frame. It stores and changes nothing.
 */
using UnityEngine;

public class PlayerColissions : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        // A raycast hit within 10 units on a side adds a 2.4-unit ray on top of the 0.6-unit ray
        // that is always drawn, marking that something is near.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.right), out hit, 10))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.right) * 2.4f, Color.yellow);
        }
        Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.right) * 0.6f, Color.yellow);

        Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.left) * 0.6f, Color.yellow);

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.left), out hit, 10))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.left) * 2.4f, Color.yellow);
        }
    }
}
