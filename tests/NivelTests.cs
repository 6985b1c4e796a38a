using UnityEngine;
using Xunit;

// One test a job: each lays out Nivel1 through the example, feeds input and runs frames through the
// stand-in's loop, then looks at what the scripts did and at what the stand-in reported.
public class NivelTests
{
    readonly StringWriter salida = new(), log = new();

    public NivelTests()
    {
        // Redirecting before Cargar makes the load's own lines, such as "Player: hidden", land in
        // salida too.
        Console.SetOut(salida);
        Console.SetError(log);
        Input.axes.Clear();
        Input.keys.Clear();
        Engine.Frame(); // so that no key is still held from the test before
        // Load empties objects, pending Invokes and contacts, so nothing from the test before runs
        // on.
        Nivel1.Cargar();
    }

    static GameObject O(string nombre) => Nivel1.objetos[nombre];
    static Vector3 Pos(string nombre) => O(nombre).transform.position;
    static Rigidbody Rb(string nombre) => O(nombre).GetComponent<Rigidbody>();
    static PlayerInput Jugador => O("Player").GetComponent<PlayerInput>();
    /// <summary>
    /// At y 0.5 the unit box's bottom rests on the floor's top; velocity is left as it was.
    /// </summary>
    static void Poner(float x) => O("Player").transform.position = new Vector3(x, 0.5f, -7);

    /// <summary>
    /// Splitting on '\n' leaves a '\r' on Windows lines, which TrimEnd drops; a line must match
    /// whole, so "Player: Estado = 1" never counts "Player: Estado = 10".
    /// </summary>
    int Veces(string linea) => salida.ToString().Split('\n').Count(l => l.TrimEnd() == linea);

    // Holds these axes, and no others, for that many seconds.
    static void Correr(float segundos, params (string eje, float valor)[] ejes)
    {
        // Clearing means every axis not passed reads 0; keys are left as they are.
        Input.axes.Clear();
        foreach (var (eje, valor) in ejes) Input.axes[eje] = valor;
        // Run rounds to whole frames: 0.15 s is 9 frames, 1/60 is 1.
        Engine.Run(segundos);
    }

    static void Pulsar(KeyCode tecla)
    {
        // The key is down for exactly one frame. EndFrame records it as held, and clearing
        // afterwards makes the next frame see it released, so the next Pulsar is a fresh press.
        Input.keys.Add(tecla);
        Engine.Frame();
        Input.keys.Clear();
    }

    // A key starts the intro; about 10 s later the player is in play. What it printed is dropped.
    void Empezar()
    {
        Pulsar(KeyCode.Space);
        Engine.Run(10.2f);
        // Only salida is emptied, so counts start after the intro; log is not.
        salida.GetStringBuilder().Clear();
    }

    [Fact]
    public void Intro_FirstKeyStartsIt_AndHandsThePlayerOverAbout10sLater()
    {
        Engine.Run(2);
        Assert.Equal(0, Veces("Heroe: Estado = 1"));
        Pulsar(KeyCode.Space);
        // With the first press at 0 s, the second Space lands at about 3.02 s. The intro count
        // staying 1 shows it doesn't restart. The player is expected still hidden at about 9.83 s
        // and in play by 10.13 s.
        Engine.Run(3);
        Pulsar(KeyCode.Space);
        Engine.Run(6.8f);
        Assert.False(O("Player").activeSelf);
        Engine.Run(0.3f);
        Assert.Equal(1, Veces("Heroe: Estado = 1"));
        Assert.True(O("Player").activeSelf);
        Assert.Equal(16, Pos("Player").x, 0.1);
        Assert.Equal(Pos("Heroe").x, Pos("Player").x);
        Assert.False(O("Player").GetComponent<PlayerIicio>().enabled);
        Assert.False(O("Heroe").activeSelf);
        Assert.False(O("Tierrita").activeSelf);
        Assert.Equal(1, Veces("Otro: Estado = 2"));
    }

    [Fact]
    public void Run_MovesAtSpeedWithStepsAndDust_AndIdlesWhenReleased()
    {
        Empezar();
        float x = Pos("Player").x;
        Correr(1, ("Horizontal", -1));
        // speed 5 for 60 frames of 1/60 s gives exactly 5 units left.
        Assert.Equal(x - 5, Pos("Player").x, 0.01);
        Assert.True(O("Player").GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1, Veces("Player: Estado = 1"));
        Assert.Equal(60, Veces("SoundManager: plays sonido_pasos"));
        Assert.True(O("SoundManager").GetComponent<AudioSource>().loop);
        Assert.True(O("run").activeSelf);
        Correr(0.1f);
        Assert.Equal(1, Veces("Player: Estado = 0"));
        Assert.False(O("run").activeSelf);
    }

    [Fact]
    public void Jump_ImpulseAfter02s_PlaysTheJumpSound_FallsAndLands()
    {
        Empezar();
        Correr(1 / 60f, ("Vertical", 1));
        Correr(0.15f);
        // The floor pushes the player back out each frame and zeroes y, so before the impulse this
        // is exactly 0.
        Assert.Equal(0, Rb("Player").velocity.y);
        Correr(0.1f);
        Assert.True(Rb("Player").velocity.y > 5);
        Assert.Equal(1, Veces("Player: Estado = 2"));
        Assert.Equal(1, Veces("SoundManager: plays sonido_salto"));
        Assert.Equal(0, Veces("SoundManager: plays sonido_hojas"));
        Correr(1.1f);
        Assert.Equal(1, Veces("Player: Estado = 5"));
        Assert.False(O("caida").activeSelf);
        Correr(0.3f);
        Assert.True(O("caida").activeSelf);
        Correr(0.8f);
        Assert.False(O("caida").activeSelf);

        // 30 frames with Vertical held: the jump sound goes from 1 to 2, not 31.
        Correr(0.5f, ("Vertical", 1)); // held up, not pressed: still one jump
        Assert.Equal(2, Veces("SoundManager: plays sonido_salto"));
        Assert.InRange(Rb("Player").velocity.y, 0, 7);
        Correr(2);
        // The floor spans x -30 to 110. At 5 units a second the player's box leaves it after 0.2 s
        // and falls, so the jump in the air at 707 must not sound.
        Poner(-29.5f); // walks off the floor's end: nothing below it
        Correr(0.4f, ("Horizontal", -1));
        Assert.Equal(3, Veces("Player: Estado = 5"));
        Correr(1 / 60f, ("Vertical", 1));
        Correr(0.3f);
        Assert.Equal(2, Veces("SoundManager: plays sonido_salto"));
    }

    [Fact]
    public void Dash_RunsForItsDuration_ThenWaitsForCooldownAndGround_DiagonalWins()
    {
        Empezar();
        Correr(0.1f, ("HorizontalDer", -1));
        // Physics.Step runs before Update, so the dash velocity set there is read without that
        // frame's gravity.
        Assert.Equal(new Vector3(-15, 0, 0), Rb("Player").velocity);
        Assert.True(Jugador.dashing);
        Assert.True(O("dash").activeSelf);
        Correr(0.4f, ("HorizontalDer", -1));
        Assert.False(Jugador.dashing);
        Assert.False(O("dash").activeSelf);
        // 16 - 15 × 0.2 s of dashDuration = 13.
        Assert.Equal(13, Pos("Player").x, 0.3);
        Correr(0.3f, ("HorizontalDer", -1), ("VerticalDer", -1));
        Assert.Equal(new Vector3(-15, 15, 0), Rb("Player").velocity);
        Correr(0.7f, ("HorizontalDer", -1), ("VerticalDer", -1));
        Assert.False(Jugador.dashing);
        Correr(0.3f, ("HorizontalDer", -1), ("VerticalDer", -1));
        Assert.True(Jugador.dashing);
    }

    [Fact]
    public void PowerUp_TouchedInTheAir_GivesOneMoreDash_AndComesBack3sLater()
    {
        Empezar();
        Poner(34);
        // An upward dash from x 34 reaches the PowerUp box at y 3.
        Correr(0.3f, ("VerticalDer", -1));
        Assert.False(O("PowerUp").activeSelf);
        Correr(0.15f, ("HorizontalDer", 1));
        Assert.True(Jugador.dashing);
        Assert.Equal(new Vector3(15, 0, 0), Rb("Player").velocity);
        Assert.True(Pos("Player").y > 1.5f);
        Correr(2.5f);
        Assert.False(O("PowerUp").activeSelf);
        // It is expected still hidden 2.95 s after the touch and back by 3.25 s.
        Correr(0.3f);
        Assert.True(O("PowerUp").activeSelf);
    }

    [Fact]
    public void Hazard_ReloadsTheLevel()
    {
        Empezar();
        // The Pinchos box spans 39.5 to 40.5; the player's right edge at 39 reaches it in about
        // 0.1 s.
        Poner(38.5f);
        Correr(0.5f, ("Horizontal", 1));
        Assert.Equal(1, Veces("Nivel1: scene loaded"));
        Assert.False(O("Player").activeSelf);
        // After a reload the objects are new ones, so Heroe is back at x 0.
        Assert.True(O("Heroe").activeSelf);
        Assert.Equal(0, Pos("Heroe").x);
    }

    [Fact]
    public void Bush_StandsAWalk_BreaksUnderADash()
    {
        Empezar();
        // The bush box is solid, so walking 3 units right from 16 stops at 18 against it.
        Correr(0.6f, ("Horizontal", 1));
        Correr(0.2f, ("Horizontal", -1));
        Assert.True(O("Arbusto").activeSelf);
        Correr(0.1f, ("HorizontalDer", 1));
        Assert.False(O("Arbusto").activeSelf);
        Assert.True(O("ParticulasArbusto").activeSelf);
        // ParticulasArbusto was built at the origin, so equal positions show it was moved onto the
        // bush.
        Assert.Equal(Pos("Arbusto"), Pos("ParticulasArbusto"));
        Assert.Equal(1, Veces("ParticulasArbusto: particles play"));
        Assert.Equal(1, Veces("SoundManager: plays sonido_hojas"));
    }

    [Fact]
    public void Tree_ADashTopplesItOnce_PushedRight_KinematicAgain4sLater()
    {
        Empezar();
        Poner(22);
        Correr(0.2f, ("HorizontalDer", 1));
        Assert.True(Rb("Arbol").isKinematic);
        Correr(0.4f, ("HorizontalDer", 1));
        Assert.False(Rb("Arbol").isKinematic);
        Assert.True(Pos("Arbol").x > 26);
        Correr(3.6f, ("HorizontalDer", 1));
        Assert.False(Rb("Arbol").isKinematic);
        Correr(0.3f, ("HorizontalDer", 1));
        Assert.True(Rb("Arbol").isKinematic);
        // The dash is held for all 4.5 s, yet the sound plays once.
        Assert.Equal(1, Veces("SoundManager: plays sonido_puente"));
    }

    [Fact]
    public void Stone_ADashPushesItForMoveTime_OverTheSticks()
    {
        Empezar();
        Poner(26.5f);
        Correr(0.1f, ("HorizontalDer", 1));
        Assert.Equal(1, Veces("SoundManager: plays sonido_piedras"));
        Assert.False(Rb("Piedra").isKinematic);
        Correr(1.2f);
        Assert.True(Rb("Piedra").isKinematic);
        // moveTime 1 × moveSpeed 3 takes the stone from 28 to 31, where the sticks stand.
        Assert.Equal(31, Pos("Piedra").x, 0.1);
        Assert.True(O("Palitos").activeSelf);
    }

    [Fact]
    public void Sticks_BreakUnderThePlayer()
    {
        Empezar();
        // The sticks are a trigger box from 30.5 to 31.5, so the player walks into it after about
        // 0.1 s.
        Poner(29.5f);
        Correr(0.3f, ("Horizontal", 1));
        Assert.False(O("Palitos").activeSelf);
        Assert.Equal(1, Veces("SoundManager: plays sonido_ramas"));
    }

    [Fact]
    public void Enemy_WakesWhenThePlayerNearsItsPoint_AndMovesOnThePlayPlane()
    {
        Empezar();
        // Moving the enemy off z = -7 checks that a frame brings it back.
        O("Enemigo").transform.position = new Vector3(52, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(-7, Pos("Enemigo").z);
        Assert.False(O("Enemigo").GetComponent<SphereCollider>().enabled);
        // Punto is at 48, 2 units away, inside radio_deteccion 3.
        Poner(46);
        Correr(0.5f);
        Assert.False(O("Punto").activeSelf);
        Assert.True(O("Enemigo").GetComponent<SphereCollider>().enabled);
        // velocidad -2 for 0.5 s takes it from 52 to 51.
        Assert.Equal(51, Pos("Enemigo").x, 0.1);
        Assert.Equal(-7, Pos("Enemigo").z);
    }

    [Fact]
    public void Ending_4sAfterTheGoal_ShowsTheEnd_5point8sLaterReloads()
    {
        Empezar();
        // Meta spans 59.5 to 60.5, so contact comes about 0.1 s in; the end is expected between
        // 3.9 and 4.3 s.
        Poner(58.5f);
        Correr(0.3f, ("Horizontal", 1));
        Correr(3.6f);
        Assert.False(O("PersonajeFin").activeSelf);
        Correr(0.4f);
        Assert.True(O("PersonajeFin").activeSelf);
        Assert.False(O("PiedraFin").activeSelf);
        Assert.True(O("ParticulasFin").activeSelf);
        Assert.False(Jugador.enabled);
        float x = Pos("PersonajeFin").x;
        Correr(1);
        Assert.Equal(x + 3, Pos("PersonajeFin").x, 0.1);
        Correr(4.4f);
        Assert.Equal(0, Veces("Nivel1: scene loaded"));
        Correr(0.3f);
        // The reload is expected between 9.7 and 10 s after the walk began.
        Assert.Equal(1, Veces("Nivel1: scene loaded"));
    }

    [Fact]
    public void Ambience_PlaysEvery7s()
    {
        // Ambience runs from load without the intro; this checks the first play falls between 6.9
        // and 7.1 s.
        Engine.Run(6.9f);
        Assert.Equal(0, Veces("Atmosfera: plays sonido_fondo"));
        Engine.Run(0.2f);
        Assert.Equal(1, Veces("Atmosfera: plays sonido_fondo"));
    }

    [Fact]
    public void DebugRays_DrawnEachFrame_TheLongOneWhereSomethingIsWithin10()
    {
        Empezar();
        log.GetStringBuilder().Clear();
        Engine.Run(0.5f);
        int Rayos(string direccion) => log.ToString().Split('\n').Count(l => l.TrimEnd().EndsWith($" {direccion} yellow"));
        Assert.Equal(30, Rayos("(0.60, 0.00, 0.00)"));
        Assert.Equal(30, Rayos("(-0.60, 0.00, 0.00)"));
        Assert.Equal(30, Rayos("(2.40, 0.00, 0.00)"));
        // To the right, the bush's box lies 2.5 ahead. To the left no box lies on the ray, and
        // Raycast passes over the player's own box because it holds the origin.
        Assert.Equal(0, Rayos("(-2.40, 0.00, 0.00)"));
    }

    [Fact]
    public void TestMover_DMovesRight_WAndSpaceGiveOneImpulseAPress()
    {
        float x = Pos("Caja").x;
        Input.keys.Add(KeyCode.D);
        Engine.Run(1);
        Assert.Equal(x + 3, Pos("Caja").x, 0.01);
        Input.keys.Clear();
        Input.keys.UnionWith(new[] { KeyCode.W, KeyCode.Space });
        Engine.Run(0.1f);
        // One impulse of 5, less gravity over the later frames, stays under 5; two impulses would
        // give about 9.
        Assert.InRange(Rb("Caja").velocity.y, 3, 5);
        Assert.Equal(4, Rb("Caja").velocity.x);
        Input.keys.Clear();
        Engine.Frame();
        Pulsar(KeyCode.Space);
        Assert.Equal(8, Rb("Caja").velocity.x);
    }
}
