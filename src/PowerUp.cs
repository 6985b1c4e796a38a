using UnityEngine;

public class PowerUp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Schedules reactivation on this component, which keeps working after the object is hidden.
    /// </summary>
    public void Activador()
    {
        Invoke("Activar", 3);
    }

    void Activar()
    {
        gameObject.SetActive(true);
    }
}
