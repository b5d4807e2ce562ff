/*
 * Unlocks an achievement once the bank's current balance reaches the amount given at construction,
 * checked on the periodic update. UpdateInicial restores the achievement from the bank's saved
 * flag for its id.
 */
using System;

[Serializable]
public class LogroDineroActual : Logro
{
    public LogroDineroActual(int id, String nombre, String descripcion, string imagen, ulong dinero) {
        mId = id;
        mGameManager = GameManager.sInstance;
        mNombre = nombre;
        mDescripcion = descripcion;
        mImagen = imagen;
        mCantidad = dinero;
    }

    public override void OnUpdateCada10Segundos()
    {
        // An amount of 0 never unlocks.
        if (!mConseguido && mCantidad > 0 && GameManager.GetBanco().GetDineroBanco() >= mCantidad) {
            mConseguido = true;
            mForzarActualizacion = true;
            MostrarLogro();
        }
    }

    public override void UpdateInicial()
    {
        if (GameManager.GetBanco().mLogrosConseguidos[mId]) {
            mConseguido = true;
            mForzarActualizacion = true;
        }
    }
}
