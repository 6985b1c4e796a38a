/*
 * A bush that a dashing player destroys. The particle system is moved to the bush, shown and
 * played, then the bush deactivates itself and sound 2 plays.
 */
using UnityEngine;

public class O_Arbusto : MonoBehaviour
{
    [SerializeField] ParticleSystem particulasArbusto;

    [SerializeField] SoundManager sm;

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.GetComponent<PlayerInput>()!=null)
        {
            PlayerInput playerInput = collision.gameObject.GetComponent<PlayerInput>();

            if(playerInput.dashing == true)
            {
                ExplotarArbusto();
            }
        }
    }

    void ExplotarArbusto()
    {
        // The particles are moved first so the burst appears where the bush stood.
        particulasArbusto.gameObject.transform.position = transform.position;
        particulasArbusto.gameObject.SetActive(true);
        particulasArbusto.Play();
        gameObject.SetActive(false);
        sm.Reproducir(2);
    }
}
