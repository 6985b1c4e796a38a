using UnityEngine;

/// <summary>
/// Holds the last requested animation state and pushes it to the "Estado" parameter every frame, so
/// the most recent call before Update wins.
/// </summary>
public class AnimatorManager : MonoBehaviour
{
    [SerializeField] Animator anim;
    int estado;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetInteger("Estado", estado);
    }

    /// <summary>
    /// State codes used by the animator: 0 idle, 1 run, 2 jump, 3 dash, 5 fall.
    /// </summary>
    public void Jump()
    {
        estado = 2;
    }

    public void Run()
    {
        estado = 1;
    }

    public void Caer()
    {
        estado = 5;
    }

    public void Idle()
    {
        estado = 0;
    }

    public void Dash()
    {
        estado = 3;
    }
}
