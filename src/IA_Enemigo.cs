/*
 * An enemy that waits until the player comes within radio_deteccion of a marker object. It then
 * hides the marker, enables its sphere collider, makes its rigidbody dynamic and moves along local
 * x at velocidad units per second each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IA_Enemigo : MonoBehaviour
{
    [SerializeField] private float velocidad;
    [SerializeField] GameObject Player;
    [SerializeField] GameObject point;
    [SerializeField] private float radio_deteccion;
    [SerializeField] private float velocidad_giro;

    Rigidbody rb;
    Collider coll;

    bool seguir;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        coll = GetComponent<SphereCollider>();
        coll.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The z position is forced to -7 every frame, so any z drift from translation or physics
        // is discarded.
        transform.position = new Vector3(transform.position.x, transform.position.y, -7);

        if(seguir == true)
        {
            SeguirJugador();
            rb.isKinematic = false;
        }
        
        if(Vector3.Distance(Player.transform.position, point.transform.position) <= radio_deteccion)
        {
            point.SetActive(false);
            // Nothing here clears seguir, so once triggered the movement continues even if the
            // player moves away again.
            seguir = true;
            coll.enabled = true;
        }
        
        Debug.Log("Distancia: " + Vector3.Distance(Player.transform.position, point.transform.position));
    }
   
    public void SeguirJugador()
    {
        transform.Translate(new Vector3(velocidad * Time.deltaTime, 0, 0));
    }
}
