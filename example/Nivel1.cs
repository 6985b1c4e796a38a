// Lays out the scene Nivel1 as Unity's editor would hold it: each script of src/ on its object, each
// [SerializeField] filled by reflection as Unity's serializer does, all on the play plane z = -7.
// The floor's top is y = 0; walking right from where the intro leaves the player (x = 16) reaches
// the bush, the tree, the stone, the sticks, the power-up, the hazard, the enemy and the goal in turn.
using System.Reflection;
using UnityEngine;

public static class Nivel1
{
    /// <summary>The objects of the level as last built, by name.</summary>
    public static readonly Dictionary<string, GameObject> objetos = new();

    /// <summary>Hands the scene to the host and loads it, as Unity's player does on start.</summary>
    public static void Cargar()
    {
        Engine.scenes["Nivel1"] = Construir;
        Engine.Load("Nivel1");
    }

    static void Construir()
    {
        objetos.Clear();
        Caja("Suelo", 40, -0.5f, 140, 1);
        Caja("Pared", 110.5f, 5, 1, 10);

        var sonidos = Objeto("SoundManager", 0, 0);
        sonidos.AddComponent<AudioSource>();
        var sm = Con<SoundManager>(sonidos, Clips("sonido_pasos", "sonido_salto", "sonido_hojas", "sonido_puente", "sonido_piedras", "sonido_ramas"));
        var atmosfera = Objeto("Atmosfera", 0, 0);
        atmosfera.AddComponent<AudioSource>();
        Con<Atmosfera>(atmosfera, Clips("sonido_fondo"));

        var heroe = Objeto("Heroe", 0, 0.5f);
        var animHeroe = heroe.AddComponent<Animator>();
        heroe.AddComponent<SpriteRenderer>();

        var player = Caja("Player", 0, 0.5f);
        var rig = player.AddComponent<Rigidbody>();
        player.AddComponent<SpriteRenderer>();
        var animatorManager = Con<AnimatorManager>(player, ("anim", player.AddComponent<Animator>()));
        var particulas = Con<PlayerParticles>(player, ("ratioCabello", 10f), ("cabello", Particulas("cabello")),
            ("dash", Particulas("dash")), ("run", Particulas("run")), ("caida", Particulas("caida")), ("rig", rig));
        Con<PlayerInput>(player, ("speed", 5f), ("jumpForce", 7f), ("dashDuration", 0.2f), ("dashSpeed", 15f), ("dashCooldown", 0.5f),
            ("rig", rig), ("animatorManager", animatorManager), ("particulas", particulas), ("sm", sm));
        Con<PlayerColissions>(player);
        Con<PlayerIicio>(player, ("target", heroe));

        Con<ControlEscenaInicial>(Objeto("Intro", 0, 0), ("anim", animHeroe),
            ("otro", Objeto("Otro", -4, 0.5f).AddComponent<Animator>()), ("player", player), ("tierrita", Objeto("Tierrita", 0, 0)));

        Con<O_Arbusto>(Caja("Arbusto", 19, 0.5f), ("particulasArbusto", Particulas("ParticulasArbusto")), ("sm", sm));
        var arbol = Caja("Arbol", 24, 0.5f);
        Con<O_Arbol>(arbol, ("sm", sm), ("rb", Cinematico(arbol)));
        var piedra = Caja("Piedra", 28, 0.5f, tag: "Piedra");
        Cinematico(piedra);
        Con<O_Empujable>(piedra, ("moveTime", 1f), ("moveSpeed", 3f), ("sm", sm));
        Con<O_Palitos>(Caja("Palitos", 31, 0.25f, 1, 0.5f, true), ("sm", sm));
        Con<PowerUp>(Caja("PowerUp", 34, 3, trigger: true, tag: "PoweUp"));
        Caja("Pinchos", 40, 0.25f, 1, 0.5f, true, "Killer");

        var enemigo = Objeto("Enemigo", 52, 0.5f);
        enemigo.tag = "Killer";
        Cinematico(enemigo);
        enemigo.AddComponent<SphereCollider>();
        Con<IA_Enemigo>(enemigo, ("velocidad", -2f), ("Player", player), ("point", Objeto("Punto", 48, 0.5f)), ("radio_deteccion", 3f));

        var otroFin = Objeto("PersonajeFin", 61, 0.5f);
        Con<PersonajeFin>(otroFin);
        Con<Fin>(Caja("Meta", 60, 1, 1, 2), ("otroFin", otroFin), ("piedra", Objeto("PiedraFin", 62, 0.5f)),
            ("particulas", Particulas("ParticulasFin").gameObject), ("player", player));

        var caja = Caja("Caja", 80, 0.5f);
        Con<PruebaMov>(caja, ("velocidad", 3f), ("velocidad_Salto", 5f), ("velocidad_Dash", 4f), ("rb", caja.AddComponent<Rigidbody>()));

        foreach (var oculto in new[] { "Player", "dash", "run", "caida", "ParticulasArbusto", "PersonajeFin", "ParticulasFin" })
            objetos[oculto].SetActive(false);
    }

    static GameObject Objeto(string nombre, float x, float y)
    {
        var objeto = new GameObject(nombre);
        objeto.transform.position = new Vector3(x, y, -7);
        return objetos[nombre] = objeto;
    }

    static GameObject Caja(string nombre, float x, float y, float ancho = 1, float alto = 1, bool trigger = false, string tag = "Untagged")
    {
        var caja = Objeto(nombre, x, y);
        caja.transform.localScale = new Vector3(ancho, alto, 1);
        caja.tag = tag;
        caja.AddComponent<BoxCollider>().isTrigger = trigger;
        return caja;
    }

    static Rigidbody Cinematico(GameObject objeto)
    {
        var rb = objeto.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        return rb;
    }

    static ParticleSystem Particulas(string nombre) => Objeto(nombre, 0, 0).AddComponent<ParticleSystem>();

    // A clip for each field, named after it: there are no audio files.
    static (string, object)[] Clips(params string[] campos) =>
        campos.Select(campo => (campo, (object)new AudioClip { name = campo })).ToArray();

    static T Con<T>(GameObject objeto, params (string campo, object valor)[] campos) where T : MonoBehaviour, new()
    {
        var script = objeto.AddComponent<T>();
        foreach (var (campo, valor) in campos)
            typeof(T).GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, valor);
        return script;
    }
}
