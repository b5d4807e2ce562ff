using System.Collections.Generic;

/// <summary>
/// Una elección con dos opciones. Cada opción es una lista de decisiones de la que se saca una al
/// azar. Es un struct: GetEleccionRandom devuelve default(Eleccions), con mNombre a null, cuando no
/// hay elecciones.
/// </summary>
public struct Eleccions
{
    public string mNombre;
    public string mDescripcion;
    public string mTexto1;
    public string mTexto2;
    public List<Decision> mEleccion1;
    public List<Decision> mEleccion2;

    public Eleccions(string nombre, string descripcion, string texto1, string texto2)
    {
        mNombre = nombre;
        mDescripcion = descripcion;
        mTexto1 = texto1;
        mTexto2 = texto2;
        mEleccion1 = new List<Decision>();
        mEleccion2 = new List<Decision>();
    }
}
