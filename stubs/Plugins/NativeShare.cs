// Stand-in del plug-in NativeShare (la hoja de compartir del dispositivo): escribe en el log lo
// que compartiría.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    private List<string> mFicheros = new List<string>();
    private string mAsunto = string.Empty;
    private string mTexto = string.Empty;

    public NativeShare AddFile(string ruta, string tipo)
    {
        mFicheros.Add(ruta + " (" + tipo + ")");
        return this;
    }

    public NativeShare SetSubject(string asunto)
    {
        mAsunto = asunto;
        return this;
    }

    public NativeShare SetText(string texto)
    {
        mTexto = texto;
        return this;
    }

    public void Share()
    {
        Debug.Log("Compartir: " + string.Join(", ", mFicheros) + " | " + mAsunto + " | " + mTexto);
    }
}
