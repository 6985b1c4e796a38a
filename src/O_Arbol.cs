/*
 * A tree that a dashing player knocks over. The first dashing hit plays sound 3, Des makes the
 * body dynamic 0.25 s later, Desactivar applies an x impulse of 200 after another 0.1 s, and
 * Kinematico freezes the tree 4 s after that.
 */
using UnityEngine;

public class O_Arbol : MonoBehaviour
{
    [SerializeField] SoundManager sm;
    [SerializeField] Rigidbody rb;
    float tiempo=3.5f;
    bool tumbado;
    float cont;
    bool seguro;
    // Start is called before the first frame update
    void Start()
    {
        rb.isKinematic = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.GetComponent<PlayerInput>() != null && collision.gameObject.GetComponent<PlayerInput>().dashing == true && seguro == false)
        {
            Invoke("Des",0.25f);
            sm.Reproducir(3);
            // Nothing here resets seguro, so the tree reacts to a single dash only.
            seguro = true;
        }

        if(collision.gameObject.tag == "Seguro")
        {
            tumbado = true;
        }
    }

    void Desactivar()
    {
        rb.AddForce(new Vector3(200, 0, 0), ForceMode.Impulse);
        Invoke("Kinematico", 4);
        Debug.Log("Arbol golpeado por dash");
    }

    void Kinematico()
    {
        rb.isKinematic = true;
    }

    void Des()
    {
        rb.isKinematic = false;
        Invoke("Desactivar", 0.1f);
    }
}
