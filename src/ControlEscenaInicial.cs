/*
 * Runs an intro cutscene from a chain of delayed Invoke calls. The first key press starts the
 * chain, and each step schedules the next, changing the Estado values of two animators and walking
 * the figures right at 4 units per second. Measured from the key press, Iniciar runs at 1 s,
 * Caminar at 2 s, OtroCaminar at 5 s, Girar at 6 s, OtroFreno at 8 s and Final at 10 s. Until
 * Final sets fin, the player object is moved each frame to the first animated figure, and Final
 * then shows the player with PlayerIicio disabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlEscenaInicial : MonoBehaviour
{
    [SerializeField] Animator anim;
    [SerializeField] Animator otro;
    [SerializeField] GameObject player;
    [SerializeField] GameObject tierrita;

    bool seguro;
    bool caminar;
    bool otroCamina;
    bool fin;
    // Start is called before the first frame update
    void Start()
    {
        seguro = false;
        caminar = false;
        otroCamina = false;
        fin = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKeyDown==true && seguro==false)
        {
            Invoke("Iniciar", 1f);
            // seguro latches after the first press, so later keys cannot schedule a second chain.
            seguro = true;
        }

        if (fin == false)
        {
            player.transform.position = anim.gameObject.transform.position;
        }

        if(seguro==true && caminar==true)
        {
            anim.gameObject.transform.Translate(new Vector3(4*Time.deltaTime,0,0));
        }

        if (seguro == true && otroCamina == true)
        {
            otro.gameObject.transform.Translate(new Vector3(4*Time.deltaTime,0,0));
        }
    }

    public void Iniciar()
    {
        anim.SetInteger("Estado", 1);
        Invoke("Caminar",1);
    }

    void Caminar()
    {
        tierrita.SetActive(false);
        anim.SetInteger("Estado", 2);
        Invoke("Girar", 4);
        Invoke("OtroCaminar", 3);
        caminar = true;   
    }

    void OtroCaminar()
    {
        otro.SetInteger("Estado", 1);
        otroCamina = true;
        Invoke("OtroFreno", 3);
    }

    void Girar()
    {
        anim.SetInteger("Estado", 0);
        caminar = false;
        anim.gameObject.GetComponent<SpriteRenderer>().flipX = true;
    }

    void OtroFreno()
    {
        otroCamina = false;
        otro.SetInteger("Estado", 0);
        Invoke("Final", 2);
    }

    void Final()
    {
        otro.SetInteger("Estado", 2);
        player.SetActive(true);
        player.GetComponent<PlayerIicio>().enabled = false;
        anim.gameObject.SetActive(false);
        fin = true;
    }
}
