/*
 * Unlocks an achievement once the bank reports its accumulated total as greater than the amount
 * given at construction, checked on the periodic update. UpdateInicial restores the achievement
 * from the bank's saved flag for its id.
 */
using System;

[Serializable]
public class LogroDineroAcumulado : Logro
{
    public LogroDineroAcumulado(int id, String nombre, String descripcion, string imagen, ulong dinero) {
        mId = id;
        mGameManager = GameManager.sInstance;
        mNombre = nombre;
        mDescripcion = descripcion;
        mImagen = imagen;
        mCantidad = dinero;
    }

    public override void OnUpdateCada10Segundos() {
        // An amount of 0 never unlocks, and the comparison receives the amount as a decimal
        // string.
        if (!mConseguido && mCantidad > 0 && GameManager.GetBanco().EsBoteAcumuladoMayorQueCantidad(mCantidad.ToString())) {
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
