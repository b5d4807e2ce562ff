using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A permanent upgrade. Its effects count only once it is bought, and it is unlocked by cumulative
/// earnings. Sorting is by that unlock threshold.
/// </summary>
[Serializable]
public class Mellora : IComparable<Mellora>
{
    /// <summary>
    /// Not serialized; after loading, setGameManager must be called before OnClickMellora uses it.
    /// </summary>
    [NonSerialized]
    private GameManager mGameManager;
    public int mId;

    public string mNombre;          // El nombre de la mellora es el nombre del Economista
    public string mDescripcion;     // La descripcion de la mellora es la descripcion del Economista
    public string mImagen;          // La imagen de la mellora corresponde a la imagen del Economista
    public ulong mPrecio;           // El precio de esta mellora
    public ulong mDineroDesbloqueoEsteNivel;    // El booleano se activara cuando se llegue a este dinero
    public double mIncrementoPorSegundo;        // Los ingresos por segundo del jugador
    public bool mIncrementoClick;               // Si incrementa el click actual esto es true
    public double mIncrementoSaco; //Incrmento al subirle al saco
    public bool mIsUltimoAntesDesbloquear;
    public ulong mCantidadDineroNecesarioAntesDesbloquear;
    [SerializeField]
    private bool mComprado;   //Estado de si ya se ha comprado
    [SerializeField]
    private bool mDisponible; //Se activara cuando se llegue al
    /// <summary>
    /// Not serialized, so after loading no refresh is pending until something sets it.
    /// </summary>
    private bool mForzarActualizacion;

    public Mellora(int id, string nombre, string descripcion, string imagen, double incrementoBote, double incrementoPorSeg, bool incrementoClick, ulong precio, ulong precioDesb) {
        mId = id;
        mNombre = nombre;
        mDescripcion = descripcion;
        mGameManager = GameManager.sInstance;
        mImagen = imagen;
        mPrecio = precio;
        mDineroDesbloqueoEsteNivel = precioDesb;
        mIncrementoSaco = incrementoBote;
        mIncrementoPorSegundo = incrementoPorSeg;
        mIncrementoClick = incrementoClick;
        mComprado = false;
        mDisponible = false;
        mForzarActualizacion = false;
        mIsUltimoAntesDesbloquear = false;
        mCantidadDineroNecesarioAntesDesbloquear = 0;
    }

    public int GetId() {
        return mId;
    }

    public void SetDisponible(bool estado) {
        this.mDisponible = estado;
    }

    public void SetComprado(bool estado) {
        this.mComprado = estado;
    }

    public double GetIncrementoPorSegundo() {
        if (mComprado) {
            return mIncrementoPorSegundo;
        }
        return 0;
    }

    public double GetIncrementoMaxSaco() {
        if (mComprado) {
            return mIncrementoSaco;
        }
        return 0;
    }

    public bool IsIncrementoClick() {
        if (mComprado) {
            return mIncrementoClick;
        }
        return false;
    }

    public void setGameManager() {
        mGameManager = GameManager.sInstance;
    }

    public string GetNombre() {
        return mNombre;
    }

    public string GetDescripcion() {
        return mDescripcion;
    }

    public ulong GetPrecio() {
        return mPrecio;
    }

    public string GetImagen() {
        return mImagen;
    }

    public bool IsComprada() {
        return mComprado;
    }

    public bool IsDisponible() {
        return mDisponible;
    }

    public bool IsForzarActualizacion() {
        return mForzarActualizacion;
    }

    public void SetForzarActualizacion(bool estado) {
        mForzarActualizacion = estado;
    }

    /// <summary>
    /// Runs on the ten-second tick. Once available, it stops checking; buying does not depend on
    /// this.
    /// </summary>
    public void OnUpdateCada10Segundos()
    {
        // Si no esta disponible se comprueba en esta actualizacion 
        if (!mDisponible) {
            // Si estamos por encima del dinero que se debe tener. Para que se active la mellora 
            if (GameManager.GetBanco().EsBoteAcumuladoMayorQueCantidad(mDineroDesbloqueoEsteNivel.ToString())) {
                // Ahora esta disponible y se fuerza la actualizacion 
                if ((GameManager.GetBanco().mMelloras.Count - 1) > mId && GameManager.GetBanco().mMelloras[mId + 1] != null) {
                    // Marks the next upgrade so it starts showing how much money is still needed.
                    // This assumes list index equals mId.
                    GameManager.GetBanco().mMelloras[mId + 1].mIsUltimoAntesDesbloquear = true;
                }
                mDisponible = true;
                mForzarActualizacion = true;
            }
            else if (mIsUltimoAntesDesbloquear) {
                // Only the upgrade right after the latest unlocked one keeps this remaining amount
                // updated.
                mCantidadDineroNecesarioAntesDesbloquear = GameManager.GetBanco().DiferenciaCantidadConBoteAcumulado(mDineroDesbloqueoEsteNivel);
            }
        }
    }

    /// <summary>
    /// Returns true only when the purchase went through. The balance is checked first, and
    /// RestarDinero is still treated as able to fail.
    /// </summary>
    public bool OnClickMellora() {
        // Si la mellora esta disponible la ves y no esta ya comprada y el banco tiene el dinero suficiiente 
        if (mDisponible && !mComprado && GameManager.GetBanco().GetDineroBanco() >= mPrecio) {
            if (GameManager.GetBanco().RestarDinero(mPrecio)) {
                if (mIncrementoClick) {
                    // Emitted before mComprado is set, so anything reacting to it still sees the
                    // upgrade as not bought.
                    mGameManager.EmitirCambioBillete();
                }
                mComprado = true;
                mForzarActualizacion = true;
                // Recalculated after mComprado is set, since the income getters return 0 until
                // then.
                GameManager.GetBanco().Recalcular();
                return true;
            }
            else {
                Debug.LogError("Comprar mellora error restar");
            }
        }
        return false;
    }


    public override string ToString()
    {
        return ("ID: " + this.mId
            + "Nombre: " + this.mNombre
            + " \nDescripcion: " + this.mDescripcion
            + " \nPrecio: " + this.mPrecio
            + " \nDesbloqueo en cantidad: " + this.mDineroDesbloqueoEsteNivel
            + " \nIncremento Segundo: " + this.mIncrementoPorSegundo
            + " \nIncremento SubBote: " + this.mIncrementoSaco);
    }

    /// <summary>
    /// A null sorts first. Equal thresholds compare as equal, so their order is not stable.
    /// </summary>
    public int CompareTo(Mellora comparePart)
    {
       if (comparePart == null) return 1;
 
       else return this.mDineroDesbloqueoEsteNivel.CompareTo(comparePart.mDineroDesbloqueoEsteNivel);
    }

    

}
