/*
 * Drives the player's particle effects. Hair emission scales with speed and horizontal input, run
 * dust faces the input direction, the dash effect follows PlayerInput.dashing, and landing dust
 * plays for 0.8 s with only one burst at a time.
 */
using UnityEngine;

public class PlayerParticles : MonoBehaviour
{
    [SerializeField] float ratioCabello;
    [SerializeField] ParticleSystem cabello;
    [SerializeField] ParticleSystem dash;
    [SerializeField] ParticleSystem run;
    [SerializeField] ParticleSystem caida;
    ParticleSystem.EmissionModule emissionCabello;
    [SerializeField] Rigidbody rig;

    bool seguroExplosion;
    // Start is called before the first frame update
    void Start()
    {
        emissionCabello = cabello.emission;
        seguroExplosion = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only in the chosen direction; with no horizontal input the rotation keeps the
        // hair's x tilt.
        Quaternion rotacion = Quaternion.Euler(cabello.gameObject.transform.rotation.eulerAngles.x,90,0);

        if(Input.GetAxis("Horizontal") < 0)
        {
            rotacion = Quaternion.Euler(0, 90, 0);
        }
        
        if(Input.GetAxis("Horizontal") > 0)
        {
            rotacion = Quaternion.Euler(0, -90, 0);
        }

        // By operator precedence the ratio multiplies only the input term: speed 4 with full input
        // and ratioCabello 10 gives 4 + 1 * 10 = 14 per second.
        emissionCabello.rateOverTime = rig.velocity.magnitude + Mathf.Abs(Input.GetAxis("Horizontal")) * ratioCabello;

        run.gameObject.transform.rotation = rotacion;

        // This reads the PlayerInput on the same object every frame.
        if(gameObject.GetComponent<PlayerInput>().dashing == true)
        {
            dash.gameObject.SetActive(true);
        }
        else
        {
            dash.gameObject.SetActive(false);
        }
    }

    public void Run()
    {
        run.gameObject.SetActive(true);
    }

    public void StopRun()
    {
        run.gameObject.SetActive(false);
    }

    public void ExplosionCae()
    {
        // seguroExplosion blocks new bursts until DetenerExplosion hides the effect and clears the
        // flag 0.8 s later.
        if (seguroExplosion == false)
        {
            caida.gameObject.SetActive(true);
            seguroExplosion = true;
            Invoke("DetenerExplosion", 0.8f);
        }
    }

    void DetenerExplosion()
    {
        caida.gameObject.SetActive(false);
        seguroExplosion = false;
    }
}
