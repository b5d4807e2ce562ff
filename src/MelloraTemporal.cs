/*
 * Holds one timed bonus. While mEstado is on, the click, per-second, storage and auto-collect
 * getters return the bonus values, and otherwise they return false or 0. SetEstado stamps the
 * activation time. After loading, OnAfterDeserialize compares that time with the clock: if time
 * remains, it restarts the game manager's countdown for the remaining seconds and shows the bonus
 * button, and otherwise it switches the bonus off. mDuplicada changes the duration when mTiempo is
 * over 2 and the bank factor when mTiempo is 2 or less.
 */
using System;
using UnityEngine;

[Serializable]
public class MelloraTemporal
{
    [NonSerialized]
    private GameManager mGameManager;
    public int mId;

    public string mNombre;
    public bool mIncrementoClick;
    public double mIncrementoPorSegundo;
    public double mIncrementoMaxAlmacen;
    public bool mAutoRecoletado;
    public float mTiempo;
    public string mTiempoActivacion;
    public bool mEstado;
    public string mImagen;
    public float mIncrementoBanco;
    public bool mBoaMellora;
    public bool mXaSumado;
    public bool mDuplicada;

    public MelloraTemporal(int id, string nombre, string imagen, bool incrClick, double incrPorSegundo, double increAlmacen, bool autoRecoletado, float tiempo, float incrementoBanco, bool boaMellora ) {
        mId = id;
        this.mNombre = nombre;
        this.mImagen = imagen;
        this.mIncrementoClick = incrClick;
        this.mIncrementoPorSegundo = incrPorSegundo;
        this.mAutoRecoletado = autoRecoletado;
        this.mEstado = false;
        this.mTiempo = tiempo;
        this.mIncrementoMaxAlmacen = increAlmacen;
        this.mGameManager = GameManager.sInstance;
        this.mIncrementoBanco = incrementoBanco;
        this.mBoaMellora = boaMellora;
    }

    public void SetEstado(bool estado ) {
        mEstado = estado;
        if (estado)
        {
            // Stored in the round-trip (ISO 8601) format, which DateTime.Parse reads back the
            // same in any culture, so changing the device locale keeps the time.
            mTiempoActivacion = System.DateTime.Now.ToString("o");
        }
    }

    /// <summary>
    /// Changes the state without touching mTiempoActivacion, so any stored start time stays.
    /// </summary>
    public void SetEstadoSinCambiarTiempo(bool estado) {
        mEstado = estado;
        
    }

    public bool GetIncrementoClick() {
        if (mEstado) {
            return mIncrementoClick;
        }
        return false;
    }

    public double GetIncrementoPorSegundo() {
        if (mEstado) {
            return mIncrementoPorSegundo;
        }
        return 0;
    }

    public float GetTiempo() {

        // A doubled bonus lasting over 2 runs twice as long if mBoaMellora and half as long
        // otherwise, so 60 becomes 120 or 30.
        if (mDuplicada && mTiempo > 2)
        {
            if (mBoaMellora)
            {
                return mTiempo * 2f;
            }
            else {
                return  (mTiempo / 2f);
            }
    }
        
        return mTiempo;
    }

    public double GetIncrementoMaxSaco() {
        if (mEstado) {
            return mIncrementoMaxAlmacen;
        }
        return 0;
    }

    public double GetIncrementoBanco() {
        // A doubled bonus lasting 2 or less changes the bank factor. Above 1 the factor grows by
        // half, so 2 gives 3; at or below 1 it moves halfway to 1, so 0.5 gives 0.75.
        if (mDuplicada && mTiempo <= 2)
        {
            if (mIncrementoBanco > 1)
            {
                return (mIncrementoBanco * 1.5);
            }
            else {
                return (mIncrementoBanco + ((1 - mIncrementoBanco) / 2f));
            }
        }

        return mIncrementoBanco;
    }

    public bool IsAutoRecolectado() {
        if (mEstado) {
            return mAutoRecoletado;
        }
        return false;
    }

    public void setGameManager() {
        mGameManager = GameManager.sInstance;
    }

    /// <summary>
    /// Returns true only when a saved active bonus still has time left.
    /// </summary>
    public bool OnAfterDeserialize()
    {
        if (mEstado && mTiempoActivacion != null)
        {
            // Se comprueba si el temporizador ha finalizado.
            int tEncendidoDesdeApertura = (int)System.DateTime.Now.Subtract(System.DateTime.Parse(mTiempoActivacion)).TotalSeconds;
            // Elapsed seconds are truncated to int. For example, a bonus activated 40 s ago with a
            // 60 s duration restarts with 20 s left.
            if (tEncendidoDesdeApertura < GetTiempo())
            {
                // Aun no se ha finalizado, el juego se ha cerrado y se ha vuelto a entrar sigue activo el efecto
                mGameManager.IniciarCuentaAtrasMejoraTemporal(GetTiempo() - tEncendidoDesdeApertura, this);
                mGameManager.GetUIManager().MostrarBotonActualMelloraTemporal(this);
                return true;
            }
            else {
                // On expiry the bonus turns off and its summed and doubled flags reset.
                mEstado = false;
                mXaSumado = false;
                mDuplicada = false;
                return false;
            }
        }

        return false;
    }

    

}
