// Stands in for the Unity engine's physics: each collider is an axis-aligned box at its object's position,
// sized by its transform's localScale. Bodies fall, move and are pushed out of solids; contacts and rays
// are reported. No rotation, friction, mass or layers.
namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        // Mass 1: an impulse adds to the velocity.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>Host side: a trigger reports contacts but stops nothing.</summary>
        public bool isTrigger;

        internal float half(int axis) => transform.localScale[axis] / 2;

        // How deep the two boxes overlap along an axis; negative is the gap between them.
        internal float Overlap(Collider other, int axis) =>
            half(axis) + other.half(axis) - Math.Abs(transform.position[axis] - other.transform.position[axis]);
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        const float gravity = 9.81f;
        internal static HashSet<(Collider, Collider)> contacts = new();

        static List<T> Live<T>() where T : Component =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

        internal static void Step()
        {
            var colliders = Live<Collider>().Where(c => c.enabled).ToList();
            foreach (var body in Live<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.velocity += Vector3.down * (gravity * Time.deltaTime);
                body.transform.position += body.velocity * Time.deltaTime;
                var own = body.GetComponent<Collider>();
                if (!colliders.Contains(own) || own.isTrigger) continue;
                foreach (var solid in colliders.Where(c => c.gameObject != body.gameObject && !c.isTrigger))
                {
                    int axis = Enumerable.Range(0, 3).MinBy(a => own.Overlap(solid, a));
                    float depth = own.Overlap(solid, axis);
                    if (depth <= 0) continue;
                    body.transform.position[axis] += body.transform.position[axis] < solid.transform.position[axis] ? -depth : depth;
                    body.velocity[axis] = 0;
                }
            }

            // Two colliders touch when they overlap or meet; at least one needs a Rigidbody.
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody>() ?? b.GetComponent<Rigidbody>()) != null
                        && Enumerable.Range(0, 3).All(axis => a.Overlap(b, axis) > -0.01f))
                        touching.Add((a, b));
                }
            var entered = touching.Except(contacts).ToList();
            contacts = touching;
            foreach (var (a, b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
        }

        static void Send(Collider to, string message, object argument)
        {
            foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, argument);
        }

        /// <summary>The nearest box the ray enters within maxDistance, passing over one that holds the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            direction *= 1 / direction.magnitude;
            float nearest = float.PositiveInfinity;
            foreach (var box in Live<Collider>().Where(c => c.enabled))
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    // the box's two faces along this axis, measured from the origin
                    float low = box.transform.position[axis] - box.half(axis) - origin[axis], high = low + 2 * box.half(axis);
                    if (direction[axis] != 0)
                    {
                        float t1 = low / direction[axis], t2 = high / direction[axis];
                        enter = Math.Max(enter, Math.Min(t1, t2));
                        exit = Math.Min(exit, Math.Max(t1, t2));
                    }
                    else if (low > 0 || high < 0) exit = float.NegativeInfinity;
                }
                if (enter >= 0 && enter <= exit && enter < nearest) nearest = enter;
            }
            hitInfo = new RaycastHit { distance = nearest };
            return nearest <= maxDistance;
        }
    }
}
