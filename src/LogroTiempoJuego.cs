/*
 * Unlocks an achievement once the bank's play time, cast to ulong, reaches the amount given at
 * construction. UpdateInicial restores the achievement from the bank's saved flag for its id.
 */
using System;

[Serializable]
public class LogroTiempoJuego : Logro
{
    public LogroTiempoJuego(int id, String nombre, String descripcion, string imagen, ulong tiempo) {
        mId = id;
        mGameManager = GameManager.sInstance;
        mNombre = nombre;
        mDescripcion = descripcion;
        mImagen = imagen;
        mCantidad = tiempo;
    }

    public override void OnUpdateCada10Segundos()
    {
        // Checked only until unlocked; an amount of 0 never unlocks.
        if (!mConseguido && mCantidad > 0 && (ulong)GameManager.GetBanco().GetTiempoDeJuego() >= mCantidad) {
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
