/*
 * Replays one background clip through this object's AudioSource every seven seconds. It sums frame
 * times and resets the counter to zero, which drops any time past seven seconds.
 */
using UnityEngine;

public class Atmosfera : MonoBehaviour
{
    [SerializeField] AudioClip sonido_fondo;

    private AudioSource reproductor;

    private float cont;
    private float time = 7;
    
    void Start()
    {
        reproductor = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        cont += Time.deltaTime;
        if (cont >= time)
        {
            reproductor.PlayOneShot(sonido_fondo);
            cont = 0;
        }
    }
}
