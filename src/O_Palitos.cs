/*
 * Sticks that deactivate themselves and play sound 5 when anything not tagged Piedra enters their
 * trigger.
 */
using UnityEngine;

public class O_Palitos : MonoBehaviour
{
    [SerializeField] SoundManager sm;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag != "Piedra")
        {
            Palitos();
        }
    }

    public void Palitos()
    {
        gameObject.SetActive(false);
        sm.Reproducir(5);
    }
}
