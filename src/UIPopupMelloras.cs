/*
 * Offers a temporary upgrade that is unlocked only by watching a video ad. MostrarMensaje stores
 * the upgrade and fills the texts, retrying every 0.1 s until Start has found the controls.
 * Accepting shows the ad: only a finished video activates the upgrade and starts its countdown,
 * while a skip, a failure or a refusal just hides the upgrade button and closes the popup.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UIPopupMelloras : MonoBehaviour
{
    Button mButtonOK;
    Button mButtonFalse; 

    Text mTexto;
    Text mTextoTitulo;
    Text mTextoClick;

    MelloraTemporal mMelloraTemporal;
    bool mStatus;

    GameManager mGameManager;

    private void Start()
    {
        mGameManager = GameManager.sInstance;
        Button[] ListaBotones = GetComponentsInChildren<Button>();
        foreach (var item in ListaBotones)
        {
            if (item.name == "ButtonOK")
            {
                mButtonOK = item;
                mButtonOK.onClick.AddListener(delegate { OnClickButtonOK(); });
            }
            else if(item.name == "ButtonFalse")
            {
                mButtonFalse = item;
                mButtonFalse.onClick.AddListener(delegate { OnClickButtonFalse(); });
            }
        }
        Text[] ListaTextos = GetComponentsInChildren<Text>();
        foreach (var item in ListaTextos)
        {
            if (item.name == "TextDescripcion")
            {
                mTexto = item;
            }
            else if(item.name == "TextTitulo")
            {
                mTextoTitulo = item;
            }
            else if(item.name == "TextClick")
            {
                mTextoClick = item;
            }
        }
        // Marks the controls as found; MostrarMensaje waits on this flag.
        mStatus = true;
        GameManager.GetBanco().mTimeUltimaMellora = DateTime.Now.ToString("o");
    }


    public void MostrarMensajeInvoke()
    {
        MostrarMensaje(mMelloraTemporal);
    }

    public void MostrarMensaje(MelloraTemporal mellora)
    {
        // Stored before the status check so the deferred retry shows the same upgrade.
        mMelloraTemporal = mellora;
        if (!mStatus)
        {
            Invoke("MostrarMensajeInvoke", 0.1f);
        }
        else
        {
            mTextoTitulo.text = mGameManager.GetIdioma().GetTexto("mellora_titulo");
            mTextoClick.text = mGameManager.GetIdioma().GetTexto("mellora_click");
            mTexto.text = mGameManager.GetIdioma().GetTexto(mMelloraTemporal.mNombre);
        }
    }

    void OnClickButtonOK()
    {
        mGameManager.GetBannerManager().MostrarBannerUnityAds(HandlePopup);
    }
    void OnClickButtonFalse()
	{
        mGameManager.GetUIManager().OcultarBotonMelloraTemporal();
        // Schedules the button to reappear after a countdown of 40, in whatever unit
        // IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal uses.
        mGameManager.IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal(40);
        mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MelloraTemporal").SetEventAction("ClickBotonFalse"));
        Destroy(this.gameObject);
	}
	public void HandlePopup(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MelloraTemporal").SetEventAction("AdsFinished"));
                // Activates the upgrade before Recalcular so the bank totals include it, then
                // starts its countdown with its GetTiempo value.
                mMelloraTemporal.SetEstado(true);
                GameManager.GetBanco().Recalcular();
                mGameManager.IniciarCuentaAtrasMejoraTemporal(mMelloraTemporal.GetTiempo(), mMelloraTemporal);
                mGameManager.GetUIManager().MostrarBotonActualMelloraTemporal(mMelloraTemporal);
                Destroy(this.gameObject);
                break;
            case ShowResult.Skipped:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MelloraTemporal").SetEventAction("AdsSkipped"));
                // Unlike the choice popup, a skipped or failed video grants nothing here.
                mGameManager.GetUIManager().OcultarBotonMelloraTemporal();
                Destroy(this.gameObject);
                break;
            case ShowResult.Failed:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MelloraTemporal").SetEventAction("AdsFailed"));
                mGameManager.GetUIManager().OcultarBotonMelloraTemporal();
                Destroy(this.gameObject);
                break;
        }
        // Runs after every result; the Destroy calls above take effect only at the end of the
        // frame.
        mGameManager.GetUIManager().CheckMostrarMelloraTemporal();
    }
}
