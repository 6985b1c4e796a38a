// Plays Nivel1 from typed input: each line is `SECONDS [AXIS=VALUE ...] [KEY ...]`, held for that many
// seconds at 60 frames a second; what a line doesn't name is released. A status line follows each.
using System.Globalization;
using UnityEngine;

string[] ejes = { "Horizontal", "Vertical", "HorizontalDer", "VerticalDer" };
Nivel1.Cargar();
string linea;
while ((linea = Console.ReadLine()) != null)
{
    var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (partes.Length == 0) continue;
    var valores = new Dictionary<string, float>();
    var teclas = new HashSet<KeyCode>();
    bool leida = float.TryParse(partes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos) && segundos >= 0;
    foreach (var parte in partes.Skip(1))
    {
        var eje = parte.Split('=');
        if (eje.Length == 2 && ejes.Contains(eje[0]) && float.TryParse(eje[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float valor))
            valores[eje[0]] = valor;
        else if (Enum.TryParse(parte, out KeyCode tecla) && Enum.IsDefined(tecla))
            teclas.Add(tecla);
        else
            leida = false;
    }
    if (!leida)
    {
        Console.WriteLine($"can't read: {linea}");
        continue;
    }
    Input.axes.Clear();
    Input.keys.Clear();
    foreach (var (eje, valor) in valores) Input.axes[eje] = valor;
    Input.keys.UnionWith(teclas);
    Engine.Run(segundos);
    var player = Nivel1.objetos["Player"];
    Console.WriteLine(FormattableString.Invariant(
        $"{Time.time:F2} s: Player at {player.transform.position}, velocity {player.GetComponent<Rigidbody>().velocity}"));
}
