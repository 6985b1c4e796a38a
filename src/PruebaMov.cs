/*
 * Keyboard movement test. Holding D or A slides the object along x at velocidad units per second,
 * and single presses of W and Space add upward and rightward impulses to the rigidbody.
 */
using UnityEngine;

public class PruebaMov : MonoBehaviour
{
    [SerializeField] private float velocidad;
    [SerializeField] private float velocidad_Salto;
    [SerializeField] private float velocidad_Dash;
    [SerializeField] private Rigidbody rb;

    private void Update()
    {
        if (Input.GetKey(KeyCode.D))
        {
            // MoveTowards toward a point one unit away caps each step at velocidad * deltaTime,
            // for example 5 * 0.02 = 0.1 units per frame.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x + 1, transform.position.y, transform.position.z), velocidad * Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.A))
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x - 1, transform.position.y, transform.position.z), velocidad * Time.deltaTime);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            rb.AddForce(new Vector3(0, 1, 0) * velocidad_Salto, ForceMode.Impulse);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            rb.AddForce(new Vector3(1, 0, 0) * velocidad_Dash, ForceMode.Impulse);
        }
    }
}
