/*
 * Ends the level. Four seconds after an object named Player collides with this one, it shows one
 * object, hides another, turns on particles and disables the player's PlayerInput, then reloads
 * Nivel1 5.8 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fin : MonoBehaviour
{
    [SerializeField] GameObject otroFin;
    [SerializeField] GameObject piedra;
    [SerializeField] GameObject particulas;

    [SerializeField] GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        // The match uses the object's name, not its tag.
        if (collision.gameObject.name == "Player")
        {
            Invoke("Fine",4);
        }
    }

    void Fine()
    {
        otroFin.SetActive(true);
        piedra.SetActive(false);
        particulas.SetActive(true);
        player.gameObject.GetComponent<PlayerInput>().enabled = false;
        Invoke("Win", 5.8f);
        
    }

    void Win()
    {
        SceneManager.LoadScene("Nivel1");
    }
}
