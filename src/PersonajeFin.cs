using UnityEngine;
using UnityEngine.SceneManagement;

public class PersonajeFin : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Walks right at a constant 3 units per second along its local x.
        transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));
    }
}
