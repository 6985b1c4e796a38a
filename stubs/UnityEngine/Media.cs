// Stands in for the Unity engine's animation, audio, sprite and particle components: each change that a
// player would see or hear is one line on standard output, naming its object; nothing is drawn or played.
namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, int> parameters = new();

        public void SetInteger(string name, int value)
        {
            if (parameters.GetValueOrDefault(name) == value) return;
            parameters[name] = value;
            Console.WriteLine($"{gameObject.name}: {name} = {value}");
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public bool loop;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"{gameObject.name}: plays {clip.name}");
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class ParticleSystem : Component
    {
        float rate;

        public EmissionModule emission => new EmissionModule { system = this };
        public void Play() => Console.WriteLine($"{gameObject.name}: particles play");

        // A copy of the module still sets its system's rate, as in Unity.
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public float rateOverTime { get => system.rate; set => system.rate = value; }
        }
    }
}
