/*
 * Shows a two-option choice popup, then the random outcome of the chosen option, and finally
 * applies that outcome as a temporary upgrade. MostrarMensaje fills the description and button
 * labels, retrying every 0.1 s until Start has found the child controls. A click on either option
 * picks a random Decision from that option's list and rewires both buttons: the first offers a
 * video, the second accepts. Accepting, or any video result, switches the upgrade on, recalculates
 * the bank, starts its countdown and destroys the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UIPopupEleccion : MonoBehaviour
{
    Button mButton1;
    Button mButton2;

    Text mTexto;

    Eleccions mEleccions;
    /// <summary>
    /// Set at the end of Start; until then MostrarMensaje defers itself, because the control
    /// references are still null.
    /// </summary>
    bool mStatus;

    GameManager mGameManager;


    /// <summary>
    /// Starts as an empty Decision and is replaced by the random pick; the OK and video handlers
    /// read its upgrade.
    /// </summary>
    Decision mMelloraElegida;

    public void Start()
    {
        mGameManager = GameManager.sInstance;
        Button[] ListaBotones = GetComponentsInChildren<Button>();
        foreach (var item in ListaBotones)
        {
            if (item.name == "Button1")
            {
                mButton1 = item;
                mButton1.onClick.AddListener(delegate { OnClickButton1(); });
            }
            else if (item.name == "Button2")
            {
                mButton2 = item;
                mButton2.onClick.AddListener(delegate { OnClickButton2(); });
            }
        }
        Text[] ListaTextos = GetComponentsInChildren<Text>();
        foreach (var item in ListaTextos)
        {
            if (item.name == "TextDescripcion")
            {
                mTexto = item;
            }
        }
        mMelloraElegida = new Decision();

        mStatus = true;
        // Stores the current time on the bank in the round-trip ISO 8601 format.
        GameManager.GetBanco().mTimeUltimaMellora = DateTime.Now.ToString("o");
    }


    public void MostrarMensajeInvoke()
    {
        MostrarMensaje(mEleccions);
    }

    public void MostrarMensaje(Eleccions eleccion)
    {
        if (!mStatus)
        {
            // Keeps the argument so the retry shows this same choice.
            mEleccions = eleccion;
            // Retries after 0.1 s through MostrarMensajeInvoke, and keeps retrying until mStatus
            // is true.
            Invoke("MostrarMensajeInvoke", 0.1f);
        }
        else
        {
            mTexto.text = mGameManager.GetIdioma().GetTexto(eleccion.mDescripcion);
            mButton1.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto(eleccion.mTexto1);
            mButton2.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto(eleccion.mTexto2);
            mEleccions = eleccion;
        }
    }

    void MostrarResultado(List<Decision> d)
    {
        System.Random rd = new System.Random();
        // Uniform index over the list: with 3 decisions Next(3) yields 0, 1 or 2. An empty list
        // throws, since Next(0) returns 0 and d[0] is out of range.
        mMelloraElegida = d[rd.Next(d.Count)];

        mTexto.text = mGameManager.GetIdioma().GetTexto(mMelloraElegida.mDescripLarga);
        // The first button's label key depends on whether the picked upgrade is marked good.
        if (mMelloraElegida.mMellora.mBoaMellora)
        {
            mButton1.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("duplicar_por_video");
        }
        else
        {
            mButton1.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("reducir_por_video");
        }
        // Clearing the runtime listeners stops the option handler from firing again and picking a
        // new result; listeners set in the inspector are not removed.
        mButton1.onClick.RemoveAllListeners();
        mButton1.onClick.AddListener(delegate {OnClickButtonVideo(); }) ;
        mButton2.GetComponentInChildren<Text>().text = "OK";
        mButton2.onClick.RemoveAllListeners();
        mButton2.onClick.AddListener(delegate { OnClickButtonOK(); });
    }

    private void OnClickButton1()
    {
        MostrarResultado(mEleccions.mEleccion1);
    }

    private void OnClickButton2()
    {
        MostrarResultado(mEleccions.mEleccion2);
    }

    void OnClickButtonOK()
    {
        mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Eleccion").SetEventAction("ButtonOK").SetEventLabel(mMelloraElegida.mDescripLarga));
        // Switches the upgrade on before Recalcular so the bank totals include it.
        mMelloraElegida.mMellora.SetEstado(true);
        GameManager.GetBanco().Recalcular();
        mGameManager.GetUIManager().MostrarBotonActualMelloraTemporal(mMelloraElegida.mMellora);
        mGameManager.IniciarCuentaAtrasMejoraTemporal(mMelloraElegida.mMellora.GetTiempo(), mMelloraElegida.mMellora);
        mGameManager.GetUIManager().CheckMostrarMelloraTemporal();
        // Destroy takes effect at the end of the frame, so the popup goes away after this handler
        // returns.
        Destroy(this.gameObject);
    }
  
    void OnClickButtonVideo()
    {
        mGameManager.GetBannerManager().MostrarBannerUnityAds(HandlePopup);
    }

    public void HandlePopup(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Eleccion").SetEventAction("AdsFinished").SetEventLabel(mMelloraElegida.mDescripLarga));
                // Marked as doubled before activation and recalculation so both see the flag.
                mMelloraElegida.mMellora.mDuplicada = true;
                mMelloraElegida.mMellora.SetEstado(true);
                GameManager.GetBanco().Recalcular();
                mGameManager.IniciarCuentaAtrasMejoraTemporal(mMelloraElegida.mMellora.GetTiempo(), mMelloraElegida.mMellora);
                mGameManager.GetUIManager().MostrarBotonActualMelloraTemporal(mMelloraElegida.mMellora);
                Destroy(this.gameObject);
                break;
            case ShowResult.Skipped:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Eleccion").SetEventAction("AdsSkipped").SetEventLabel(mMelloraElegida.mDescripLarga));
                // A skipped or failed video still applies the upgrade, just without doubling, and
                // hides the temporary-upgrade button instead of showing it.
                mMelloraElegida.mMellora.SetEstado(true);
                GameManager.GetBanco().Recalcular();
                mGameManager.IniciarCuentaAtrasMejoraTemporal(mMelloraElegida.mMellora.GetTiempo(), mMelloraElegida.mMellora);
                mGameManager.GetUIManager().OcultarBotonMelloraTemporal();
                Destroy(this.gameObject);
                break;
            case ShowResult.Failed:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Eleccion").SetEventAction("AdsFailed").SetEventLabel(mMelloraElegida.mDescripLarga));
                mMelloraElegida.mMellora.SetEstado(true);
                GameManager.GetBanco().Recalcular();
                mGameManager.IniciarCuentaAtrasMejoraTemporal(mMelloraElegida.mMellora.GetTiempo(), mMelloraElegida.mMellora);
                mGameManager.GetUIManager().OcultarBotonMelloraTemporal();
                Destroy(this.gameObject);
                break;
        }
        // Runs for every result; Destroy above is deferred to the end of the frame, so the fields
        // used here are still valid.
        mGameManager.GetUIManager().CheckMostrarMelloraTemporal();
    }
}
