/*
 * Plays one of six assigned clips through this object's AudioSource, chosen by index: 0
 * sonido_pasos, 1 sonido_salto, 2 sonido_hojas, 3 sonido_puente, 4 sonido_piedras and 5
 * sonido_ramas. Any other index does nothing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    [SerializeField] AudioClip sonido_pasos;
    [SerializeField] AudioClip sonido_salto;
    [SerializeField] AudioClip sonido_hojas;
    [SerializeField] AudioClip sonido_puente;
    [SerializeField] AudioClip sonido_piedras;
    [SerializeField] AudioClip sonido_ramas;

    private AudioSource reproductor;

    // Start is called before the first frame update
    void Start()
    {
        reproductor = GetComponent<AudioSource>();
    }

    public void Reproducir(int indice)
    {
        // Each branch also sets the source's loop flag, which is true only for index 0. The flag
        // applies to the AudioSource's own clip, not to one-shot sounds.
        if (indice == 0)
        {
            Sonido(sonido_pasos);
            reproductor.loop = true;
        }

        if (indice == 1)
        {
            Sonido(sonido_salto);
            reproductor.loop = false;
        }

        if (indice == 2)
        {
            Sonido(sonido_hojas);
            reproductor.loop = false;
        }

        if (indice == 3)
        {
            Sonido(sonido_puente);
            reproductor.loop = false;
        }

        if (indice == 4)
        {
            Sonido(sonido_piedras);
            reproductor.loop = false;
        }
        if (indice == 5)
        {
            Sonido(sonido_ramas);
            reproductor.loop = false;
        }
    }

    private void Sonido(AudioClip sonido)
    {
        // PlayOneShot layers the clip over whatever is already playing, so rapid calls overlap.
        reproductor.PlayOneShot(sonido);
    }
}
