using UnityEngine;

public class PlayerIicio : MonoBehaviour
{
    [SerializeField] GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the target's position every frame while enabled; the cutscene disables it to
        // release the player.
        gameObject.transform.position = target.transform.position;
    }
}
