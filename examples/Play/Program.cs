// El host: arranca la escena "Logo" en el stand-in del motor y convierte cada línea de la entrada
// estándar en un toque, una espera o un mensaje de la aplicación. No tiene lógica del juego.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;

public static class Program
{
    public static void Main(string[] args)
    {
        // The loop stops one short of the end so that "--data" always has a value after it. A
        // trailing "--data" with nothing after it is ignored, and if the flag is given twice the
        // last value wins.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
            {
                Application.mRaizDatos = args[i + 1];
            }
        }
        // Registration has to come first: it binds the "Logo" name that the next call starts, and
        // Motor.CargarEscenaAhora throws for a scene name that was never registered.
        Escenas.Registrar();
        Host.Iniciar("Logo");
        Console.WriteLine("Escena Logo. Órdenes: wait S, tap NOMBRE [N], touch, type NOMBRE TEXTO, open NOMBRE, call OBJETO METODO, ads RESULTADO, key TECLA, pause, resume, quit, show [NOMBRE]");
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            // The line is split into at most three parts, so the third part keeps its spaces. For
            // example, "type Campo hola mundo" gives ["type", "Campo", "hola mundo"] and "tap
            // Boton 3" gives a count of 3.
            string[] p = linea.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0)
            {
                continue;
            }
            // Commands that return nothing always report ok. Only the commands that return a bool,
            // and unknown commands, can report no.
            bool hecho = true;
            switch (p[0])
            {
                case "wait":
                    // The number is parsed with the invariant culture, so "0.5" reads the same
                    // under any locale. A missing or malformed number throws, and nothing in Main
                    // catches it.
                    Host.Correr(float.Parse(p[1], CultureInfo.InvariantCulture));
                    break;
                case "tap":
                    hecho = Host.Tocar(p[1], p.Length > 2 ? int.Parse(p[2]) : 1);
                    break;
                case "touch":
                    Host.TocarPantalla();
                    break;
                case "type":
                    hecho = Host.Escribir(p[1], p.Length > 2 ? p[2] : string.Empty);
                    break;
                case "open":
                    hecho = Host.Abrir(p[1]);
                    break;
                case "call":
                    hecho = Host.Llamar(p[1], p[2]);
                    break;
                case "ads":
                    // The name is parsed ignoring case, so "ads finished" gives
                    // ShowResult.Finished.
                    Host.ResultadoAnuncio = (ShowResult)Enum.Parse(typeof(ShowResult), p[1], true);
                    break;
                case "key":
                    Host.PulsarTecla((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true));
                    break;
                case "pause":
                    Host.Pausar();
                    break;
                case "resume":
                    Host.Reanudar();
                    break;
                case "quit":
                    Host.Salir();
                    // This returns before the ok line, so quit prints nothing. Reaching the end of
                    // input leaves the loop without calling Host.Salir.
                    return;
                case "show":
                    // Without a name, show always succeeds and passes null to Pantalla. With a
                    // name, it prints only if Host.Buscar finds the object, and otherwise prints
                    // only the "no:" line.
                    hecho = p.Length == 1 || Host.Buscar(p[1]) != null;
                    foreach (string l in hecho ? Host.Pantalla(p.Length > 1 ? p[1] : null) : new List<string>())
                    {
                        Console.WriteLine(l);
                    }
                    break;
                default:
                    hecho = false;
                    break;
            }
            // The echo uses the line exactly as it was read, before trimming.
            Console.WriteLine(hecho ? "ok" : "no: " + linea);
        }
    }
}
