/*
 * A block that a dashing player can shove. A horizontal or diagonal dash makes the rigidbody
 * dynamic, and Update then sets its x velocity to moveSpeed times direccion for moveTime seconds
 * before freezing it and re-arming. seguro is true while the block is idle and can be pushed.
 */
using UnityEngine;

public class O_Empujable : MonoBehaviour
{
    [SerializeField] private float moveTime;
    [SerializeField] private float moveSpeed;
    [SerializeField] SoundManager sm;

    private float timer;
    bool seguro;

    int direccion;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.GetComponent<PlayerInput>()!=null)
        {
            if(seguro == true && collision.gameObject.GetComponent<PlayerInput>().dashing == true)
            {
                // Directions 1 and 6 push right and 2 and 5 push left. An up-only dash (4) leaves
                // direccion at its previous value, which starts at 0.
                if(collision.gameObject.GetComponent<PlayerInput>().dashDirection == 1 || collision.gameObject.GetComponent<PlayerInput>().dashDirection == 6)
                {
                    direccion = 1;
                }else if (collision.gameObject.GetComponent<PlayerInput>().dashDirection == 2 || collision.gameObject.GetComponent<PlayerInput>().dashDirection == 5)
                {
                    direccion = -1;
                }

                sm.Reproducir(4);
                seguro = false;
                gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
        }
    }

    void Start()
    {
        timer = moveTime;
        seguro = true;
    }

    void Update()
    {
        if(timer <= 0)
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // The timer is reset before re-arming, so the next push again lasts the full moveTime.
            timer = moveTime;
            seguro = true;
        }else if(seguro == false)
        {
            timer -= Time.deltaTime;
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3(moveSpeed * direccion, 0, 0);
        }
    }
}
