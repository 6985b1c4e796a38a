/*
 * Drives the player each frame. The Horizontal and Vertical axes move and flip the sprite and
 * schedule jumps, the right-stick axes pick a dash direction, and an active dash overrides the
 * rigidbody velocity. A downward ray sets grounded, which gates jumping, unlocks dash input and
 * selects the AnimatorManager state, run particles and footstep sound. A dash lasts from a nonzero
 * dashDirection until dashTime runs out, and CoolDown clears the direction and refills dashTime.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerInput : MonoBehaviour
{

    [SerializeField] float speed;
    [SerializeField] float jumpForce;

    [SerializeField] float dashDuration;
    [SerializeField] float dashSpeed;
    [SerializeField] float dashCooldown;

    [SerializeField] bool grounded;
    [SerializeField] bool canDash;
    [SerializeField] bool seguroDash;
    [SerializeField] bool seguroCoolDown;
    [SerializeField] bool seguroMovimiento;
    [SerializeField] bool colisionMovimiento;
    [SerializeField] bool powerUp;

    /// <summary>
    /// dashing is true while dashTime is counting down, and obstacles and PlayerParticles read it.
    /// </summary>
    public bool dashing;

    float dashDirX;
    float dashDirY;
    float dashTime;
    float dashWait;

    [SerializeField] Rigidbody rig;
    /// <summary>
    /// 0 means no dash. The other values map to velocities: 1 is +x, 2 is -x, 4 is +y, 5 is -x+y
    /// and 6 is +x+y.
    /// </summary>
    public int dashDirection;

    [SerializeField] AnimatorManager animatorManager;
    [SerializeField] PlayerParticles particulas;

    [SerializeField] SoundManager sm;

    // Start is called before the first frame update
    void Start()
    {
        dashTime = dashDuration;
        dashDirection = 0;
        dashing = false;
        colisionMovimiento = false;
        powerUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetAxis("Horizontal") > 0)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        
        if(Input.GetAxis("Horizontal") < 0)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }


        if (Input.GetAxis("Horizontal") != 0)
        {
            gameObject.transform.Translate(new Vector3( speed * Input.GetAxis("Horizontal") * Time.deltaTime,0,0));
        }

        // While the stick is held up a Jump is scheduled 0.2 s ahead, unless one is already
        // pending; only grounded calls actually add force.
        if(Input.GetAxis("Vertical") > 0.8f && !IsInvoking("Jump"))
        {
            Invoke("Jump", 0.2f);
        }

        // A direction is chosen only when none is active and seguroMovimiento allows it. Later
        // checks overwrite earlier ones, so diagonals win: HorizontalDer 0.7 with VerticalDer -0.3
        // first sets 1, then 6.
        if (dashDirection == 0 && seguroMovimiento == true)
        {
            if(Input.GetAxis("HorizontalDer") > 0.6)
            {
                dashDirection = 1;
            }

            if (Input.GetAxis("HorizontalDer") < -0.6)
            {
                dashDirection = 2;
            }

            if (Input.GetAxis("VerticalDer") < -0.6)
            {
                dashDirection = 4;
            }

            if (Input.GetAxis("VerticalDer") < -0.21 && Input.GetAxis("HorizontalDer") < -0.21)
            {
                dashDirection = 5;
            }

            if (Input.GetAxis("VerticalDer") < -0.21 && Input.GetAxis("HorizontalDer") > 0.21)
            {
                dashDirection = 6;
            }

            
        }

        Debug.Log(dashing);

        if (dashDirection != 0)
        {
            // When the dash ends, velocity is zeroed. If a pickup was taken, the direction clears
            // and movement input stays unlocked, and CoolDown refills dashTime after 0.1 s.
            // Otherwise CoolDown waits dashCooldown and dash input stays locked until the ground
            // ray unlocks it.
            if (dashTime <= 0 && dashing == true)
            {
                rig.velocity = new Vector3(0, 0, 0);

                if(powerUp == true)
                {
                    dashDirection = 0;
                    Invoke("CoolDown", 0.1f);
                    seguroMovimiento = true;
                    powerUp = false;
                }
                else
                {
                    Invoke("CoolDown", dashCooldown);
                    seguroMovimiento = false;
                    dashing = false;
                }

                dashing = false;
                
            }

            // While time remains, the velocity is overwritten every frame, so gravity has no
            // effect during the dash. For example, direction 5 gives (-dashSpeed, dashSpeed, 0).
            if (dashTime > 0)
            {
                dashTime -= Time.deltaTime;
                dashing = true;


                if (dashDirection == 1)
                {
                    rig.velocity = new Vector3(dashSpeed, 0, 0);
                }
                if (dashDirection == 2)
                {
                    rig.velocity = new Vector3(-dashSpeed, 0, 0);
                }
                if (dashDirection == 4)
                {
                    rig.velocity = new Vector3(0, dashSpeed, 0);
                }
                if (dashDirection == 5)
                {
                    rig.velocity = new Vector3(-dashSpeed, dashSpeed, 0);
                }
                if (dashDirection == 6)
                {
                    rig.velocity = new Vector3(dashSpeed, dashSpeed, 0);
                }
            }
        }

        

        RaycastHit hit;

        // Only the hit distance matters here: a hit within 0.35 units to the right or 1 unit to
        // the left sets colisionMovimiento.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.right), out hit, 10)) 
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.right) * 0.35f, Color.yellow);

            if (hit.distance <= 0.35f)
            {
                colisionMovimiento = true;
            }

        }

        RaycastHit hit1;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.left), out hit1, 10))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.left) * 1f, Color.yellow);

            if (hit1.distance <= 1f)
            {
                colisionMovimiento = true;
            }
        }

        RaycastHit hit2;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), out hit2, 10))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.down) * 1f, Color.yellow);

            // Ground within 1 unit counts as standing, which also clears powerUp. A ray that hits
            // nothing within 10 units also clears grounded.
            if (hit2.distance <= 1f)
            {
                grounded = true;
                seguroMovimiento = true;
                powerUp = false;
                if (dashing == false && seguroCoolDown == true)
                {
                    canDash = true;
                }

            }
            else
            {
                grounded = false;
            }
        }
        else
        {
            grounded = false;
        }

        // The four animation conditions below exclude each other, so at most one state is set per
        // frame. When none match, for example rising without a dash, AnimatorManager keeps the
        // previous state.
        if (grounded == true && Input.GetAxis("Horizontal")!=0)
        {
            animatorManager.Run();
            sm.Reproducir(0);
        }

        

        if (rig.velocity.y < -0.1 && dashing == false && grounded == false)
        {
            animatorManager.Caer();
        }

        if (grounded ==true && Input.GetAxis("Horizontal") == 0 && dashing == false)
        {
            animatorManager.Idle();
        }

        if (dashing == true && grounded == false)
        {
            animatorManager.Dash();
        }

        if (grounded == true && Input.GetAxis("Horizontal") != 0)
        {
            particulas.Run();
        }
        else
        {
            particulas.StopRun();
        }

        // Landing dust plays when the body is still moving down but already counts as grounded;
        // PlayerParticles ignores repeat calls for 0.8 s.
        if (rig.velocity.y < -0.1 && grounded == true)
        {
            particulas.ExplosionCae();
        }

    }

    void CoolDown()
    {
        seguroDash = false;
        dashTime = dashDuration;
        dashDirection = 0;
    }

    /// <summary>
    /// Jump runs 0.2 s after the up input, and grounded is checked at that moment, not when the
    /// input was read.
    /// </summary>
    void Jump()
    {
        if (grounded == true)
        {
            rig.AddForce(new Vector3(0, jumpForce, 0), ForceMode.Impulse);
            animatorManager.Jump();
            sm.Reproducir(1);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "PoweUp")
        {
            // Activador schedules the pickup's reactivation 3 s later, then the pickup is hidden
            // and powerUp changes how the next dash ends.
            other.gameObject.GetComponent<PowerUp>().Activador();
            other.gameObject.SetActive(false);
            powerUp = true;
        }

        // Touching a Killer object, through either a trigger or a collision, reloads Nivel1.
        if(other.gameObject.tag == "Killer")
        {
            SceneManager.LoadScene("Nivel1");
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.tag == "Killer")
        {
            SceneManager.LoadScene("Nivel1");
        }
    }
}
