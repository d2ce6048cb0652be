/*
 * Runs the game at the console. It registers and loads the menu and runs one frame so the menu
 * gets built, then handles one line at a time until input ends or Application.Quit sets
 * Engine.Ended. "toque x y [n]" holds one finger with tilt (x, y) for n frames, "solta [n]" lifts
 * it, and "botao Nome" taps a button. A bad or missing argument prints "não entendi" instead.
 * Commands write the static Input fields that the scripts read during Engine.Frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's host part: loads the scenes, feeds the device's touch, tilt and button taps from
// standard input, one command a line, and prints what the screen shows after each.
public static class Exemplo
{
    public static void Main()
    {
        Cenas.Registrar();
        SceneManager.LoadScene("Main");
        // LoadScene only sets the pending name, so the menu exists once this frame ends.
        Quadros(1);
        string linha;
        while (!Engine.Ended && (linha = Console.ReadLine()) != null)
        {
            // An empty line yields no fields, so FirstOrDefault gives null and falls to the
            // default branch.
            var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (p.FirstOrDefault())
                {
                    case "toque":
                        Input.touchCount = 1;
                        Input.acceleration = new Vector3(Numero(p[1]), Numero(p[2]), 0);
                        // For example "toque 1 -0.5 30" sets acceleration (1, -0.5, 0) and runs 30
                        // frames; the finger stays down after the line until "solta".
                        Quadros(p.Length > 3 ? int.Parse(p[3]) : 1);
                        break;
                    case "solta":
                        Input.touchCount = 0;
                        Quadros(p.Length > 1 ? int.Parse(p[1]) : 1);
                        break;
                    case "botao":
                        Botao(p[1]);
                        break;
                    default:
                        Console.WriteLine("não entendi: " + linha);
                        break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("não entendi: " + linha);
            }
            Console.WriteLine(Tela());
        }
    }

    static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

    static void Quadros(int n)
    {
        // Stops early once Ended is set, so no frame runs after Quit.
        for (var i = 0; i < n && !Engine.Ended; i++) Engine.Frame();
    }

    // Taps the on-screen button whose handler is the public method of that name of a script in the scene.
    static void Botao(string nome)
    {
        // Takes the first active object in Objects order, then in component order, whose script
        // has a public parameterless method of that name; the script itself may be disabled.
        var (alvo, metodo) = Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Select(b => (b, b.GetType().GetMethod(nome, Type.EmptyTypes))).FirstOrDefault(x => x.Item2 != null);
        if (metodo == null)
        {
            Console.WriteLine("nenhum botão " + nome + " nesta cena");
            return;
        }
        metodo.Invoke(alvo, null);
        Quadros(2);
    }

    static string Tela()
    {
        var tela = Engine.SceneName;
        foreach (var o in Engine.Objects.Where(o => o.activeSelf))
        {
            if (o.GetComponent<Renderer>()?.enabled == true)
            {
                var p = o.transform.position;
                tela += string.Format(CultureInfo.InvariantCulture, " | {0} ({1:0.##}, {2:0.##})", o.name, p.x, p.y);
                var som = o.GetComponent<AudioSource>();
                if (som != null && som.playing && !som.paused) tela += " (som)";
            }
            var texto = o.GetComponent<Text>();
            if (texto?.enabled == true) tela += " | \"" + texto.text + "\"";
        }
        return tela;
    }
}
