using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// El motor y el juego guardan estado estático: los tests van de uno en uno.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base de los tests: cada uno juega en su propia carpeta de datos, arranca la escena como el
/// host y termina sin excepciones en el motor.
/// </summary>
public abstract class Juego : IDisposable
{
    protected readonly string mDatos;

    protected Juego()
    {
        mDatos = Path.Combine(Path.GetTempPath(), "pruebas-" + Guid.NewGuid().ToString("N"));
        Application.mRaizDatos = mDatos;
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Escenas.Registrar();
    }

    /// <summary>
    /// Logo y, a los dos segundos, la escena Default.
    /// </summary>
    protected static void Arrancar()
    {
        Host.Iniciar("Logo");
        Host.Correr(2.5f);
        Assert.Equal("Default", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    protected static Banco Banco
    {
        get { return GameManager.GetBanco(); }
    }

    protected static GameManager Gm
    {
        get { return GameManager.sInstance; }
    }

    protected static string Texto(string nombre, int n = 1)
    {
        return Host.Buscar(nombre, n).GetComponent<Text>().text;
    }

    protected static bool Activo(string nombre)
    {
        GameObject g = Host.Buscar(nombre);
        return g != null && g.activeInHierarchy;
    }

    /// <summary>
    /// Lo que el juego y los stand-ins escriben en el log mientras corre la acción.
    /// </summary>
    protected static string ConLog(Action accion)
    {
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            accion();
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString();
    }

    public void Dispose()
    {
        string[] errores = Host.Errores.ToArray();
        Host.Errores.Clear();
        try
        {
            Directory.Delete(mDatos, true);
        }
        catch (IOException)
        {
        }
        Assert.Empty(errores);
    }
}
