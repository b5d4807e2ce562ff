/*
 * Base achievement record holding a name, description, image, threshold mCantidad and element
 * index. Completion is kept both in mConseguido and in the bank's mLogrosConseguidos array,
 * indexed by mId. Subclasses override OnUpdateCada10Segundos to test their condition and
 * UpdateInicial to restore state; on success they set mForzarActualizacion and call MostrarLogro,
 * which shows the UI once. CompareTo sets the display order.
 */
using UnityEngine;

[System.Serializable]
public class Logro : System.IComparable<Logro>
{
    /// <summary>
    /// Not saved, so after loading it stays null until SetGameManager is called; the parameterless
    /// constructor does not set it.
    /// </summary>
    [System.NonSerialized]
    public GameManager mGameManager;
    public string mNombre;
    public string mDescripcion;
    public string mImagen;
    public bool mConseguido;
  
    public ulong mCantidad;
    public int mIdElemento;
    public int mId;
    public bool mForzarActualizacion;

    public Logro()
    {
        mConseguido = false;
        mForzarActualizacion = false;
        mCantidad = 0;
        mIdElemento = 0;
    }
    public Logro(int id, string nombre, string descripcion, string imagen)
    {
        mId = id;
        mGameManager = GameManager.sInstance;
        mNombre = nombre;
        mDescripcion = descripcion;
        mImagen = imagen;
        mConseguido = false;
        mForzarActualizacion = false;
        mCantidad = 0;
        mIdElemento = 0;


    }
    public string GetNombre()
    {
        return mNombre;
    }

    public string GetDescripcion()
    {
        return mDescripcion;
    }

    public string GetImagen()
    {
        return mImagen;
    }

    public bool IsConsequido()
    {
        return mConseguido;
    }

    public bool IsForzarActualizacion()
    {
        return mForzarActualizacion;
    }

    public void SetForzarActualizacion(bool estado) { 
        mForzarActualizacion = estado;
    }

    public GameManager GetGameManager() { 
        return this.mGameManager;
    }

    public void SetGameManager()
    {
        this.mGameManager = GameManager.sInstance;
    }

    public virtual void OnUpdateCada10Segundos()
    {
     }

    public virtual void UpdateInicial()
    {
    }

    public void MostrarLogro()
    {
        // The bank's array, not mConseguido, guards the popup, so the UI is shown only the first
        // time an id is reached, even if the achievement objects are rebuilt.
        if (GameManager.GetBanco().mLogrosConseguidos[mId] == false)
        {
            GameManager.GetBanco().mLogrosConseguidos[mId] = true;

            this.mGameManager.GetUIManager().MostrarLogro(this);
        }

    }


    /// <summary>
    /// Sort order: achieved entries first, then type names in reverse alphabetical order, then
    /// ascending mCantidad. For example, with this entry achieved and the other not,
    /// true.CompareTo(false) is 1, so this returns -1 and the achieved entry sorts first.
    /// </summary>
    public int CompareTo(Logro comparePart)
    {
        if (comparePart == null)
        {
            return 1;
        }
        int order = this.mConseguido.CompareTo(comparePart.mConseguido);
        if (order < 0)
        {
            return 1;
        }
        if (order > 0)
        {
            return -1;
        }

        order = this.GetType().Name.CompareTo(comparePart.GetType().Name);
        if (order < 0)
        {
            return 1;
        }
        if (order > 0)
        {
            return -1;
        }

        return this.mCantidad.CompareTo(comparePart.mCantidad);
    }


    public override string ToString()
    {
        return "Logro: " + this.mNombre +" mCantidad: " + this.mCantidad +" \n";
    }
}

[System.Serializable]
public class LogroCantidadElementos : Logro
{

    public LogroCantidadElementos(int id, GameManager manager, string nombre, string descripcion, string imagen,int idElemento, ulong cantidad)
    {
        mId = id;
        SetGameManager();
        mNombre = nombre;
        mDescripcion = descripcion;
        mImagen = imagen;
        
        mIdElemento = idElemento;
        mCantidad = cantidad;
    }

    public override void OnUpdateCada10Segundos()
    {

        // Each test guards the next one: an mCantidad of 0 never counts, and an index at or past
        // the end of the element list is skipped instead of throwing.
        if (mConseguido == false && mCantidad > 0 && mIdElemento < GameManager.GetBanco().GetElementos().Count && GameManager.GetBanco().GetElementos()[mIdElemento].GetCantidad() >= mCantidad)
        {
            mConseguido = true;
            this.mForzarActualizacion = true;
            MostrarLogro();
        }
    }

    public override void UpdateInicial()
    {

        // Restores completion from the bank without calling MostrarLogro, so achievements already
        // earned raise no popup.
        if (GameManager.GetBanco().mLogrosConseguidos[mId])
        {
            this.mConseguido = true;
            mForzarActualizacion = true;
        }
    }

}
