/*
 * Drives an options panel: it finds its child buttons, texts and the wait panel by object name,
 * fills labels from the language table and wires each button to a handler. Init runs the one-time
 * lookup if Unity's Start has not yet, then shows the wait panel with a per-second countdown
 * whenever the saved data reports time left. The countdown field is shared by three parts: the
 * repeating tick lowers it, the video-ad callback zeroes it, and the close handler stops the tick.
 * The sound button keeps the saved sound flag and its sprite in step.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UIOpciones : MonoBehaviour
{
    GameManager mGameManager;
    Button mButtonExtracto;
    Button mButtonMinijuegoWC;
    Button mButtonMinijuegoApilar;
    Button mButtonSonido;
    Button mButtonCerrar;
    /// <summary>
    /// Sprites put on the sound button for the on and off states of the saved sound flag.
    /// </summary>
    public Sprite mButtonSonidoActivado;
    public Sprite mButtonSonidoDesActivado;
    Image mPanelEsperaImagen; 
    Text mPanelEsperaTexto1;
    Text mPanelEsperaTexto2;
    Button mPanelEsperaVideo; 
    /// <summary>
    /// Seconds still to wait, as shown in the wait panel; lowered by onUpdateCuentaAtras and zeroed
    /// when a video finishes.
    /// </summary>
    int mTiempoEspera;
    /// <summary>
    /// Guards Start so the name lookups and listener registration happen once even though Init also
    /// calls Start; a second run would add every listener twice.
    /// </summary>
    bool mStart = false;

    private void Start()
    {
        if (!mStart)
        {
            mGameManager = GameManager.sInstance;
            // GetComponentsInChildren skips inactive objects by default, so only buttons active at
            // this point are found; a name with no match leaves its field null.
            Button[] ListaBotones = GetComponentsInChildren<Button>();
            foreach (var item in ListaBotones)
            {
                if (item.name == "ButtonExtracto")
                {
                    mButtonExtracto = item;
                    mButtonExtracto.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("extracto");
                    mButtonExtracto.onClick.AddListener(delegate { OnClickExtracto(); });
                }
                else if (item.name == "ButtonMinijuegoWc")
                {
                    mButtonMinijuegoWC = item;
                    mButtonMinijuegoWC.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("minijuego_wc");
                    mButtonMinijuegoWC.onClick.AddListener(delegate { OnClickMinijuegoWC(); });
                }
                else if (item.name == "ButtonMinijuegoApilar")
                {
                    mButtonMinijuegoApilar = item;
                    mButtonMinijuegoApilar.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("minijuego_apilar");
                    mButtonMinijuegoApilar.onClick.AddListener(delegate { OnClickMinijuegoApilar(); });
                }
                else if (item.name == "ButtonCerrar")
                {
                    mButtonCerrar = item;
                    mButtonCerrar.onClick.AddListener(delegate { OnClickCerrar(); });
                }
                else if (item.name == "ButtonSonido")
                {
                    mButtonSonido = item;
                    mButtonSonido.onClick.AddListener(delegate { OnClickSonido(); });
                    //Sonido
                    if (mGameManager.mSaveDatosExtra.mSonido)
                    {
                        mButtonSonido.image.sprite = mButtonSonidoActivado;
                    }
                    else
                    {
                        mButtonSonido.image.sprite = mButtonSonidoDesActivado;
                    }
                }
                else if (item.name == "ButtonPanelEsperaVideo")
                {
                    mPanelEsperaVideo = item;
                    mPanelEsperaVideo.onClick.AddListener(delegate { OnClickButtonPopup(); });
                }
            }
            // TextPanelEsperaSiguienteCantidad gets no fixed text here; Init and the countdown
            // write the remaining seconds into it.
            Text[] ListaTextos = GetComponentsInChildren<Text>();
            foreach (var item in ListaTextos)
            {
                if (item.name == "TextPanelEsperaSiguienteEn")
                {
                    mPanelEsperaTexto1 = item;
                    mPanelEsperaTexto1.text = mGameManager.GetIdioma().GetTexto("siguiente_minijuego");
                }
                else if (item.name == "TextPanelEsperaSiguienteCantidad")
                {
                    mPanelEsperaTexto2 = item;
                }
            }
            Image[] ListaImagen = GetComponentsInChildren<Image>();
            foreach (var item in ListaImagen)
            {
                if (item.name == "PanelEspera")
                {
                    mPanelEsperaImagen = item;
                }
            }
            mStart = true;
        }
    }

    public void Init()
    {
        // Makes sure the references exist when Init runs before Unity's own Start; the mStart flag
        // turns a repeated call into a no-op.
        Start();
        //Minijuego espera
        if (mGameManager.mSaveDatosExtra.IntegerDateTimeSubtract() > 0)
        {
            // Read again and narrowed to int for the countdown, e.g. 30 shows 30s and then ticks
            // down once per second.
            mTiempoEspera =(int) mGameManager.mSaveDatosExtra.IntegerDateTimeSubtract();
            mPanelEsperaTexto2.text = mTiempoEspera.ToString() + "s";
            mPanelEsperaImagen.gameObject.SetActive(true);
            // First tick after one second, then every second.
            InvokeRepeating("onUpdateCuentaAtras", 1f, 1f);
            // The video button shows only while the ads manager has a video ready.
            if(!mGameManager.GetBannerManager().IsDisponible())
            {
                mPanelEsperaVideo.gameObject.SetActive(false);
            }
            else
            {
                mPanelEsperaVideo.gameObject.SetActive(true);
            }
        }
        else
        {
            mPanelEsperaImagen.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each tick lowers the count and refreshes the label; the tick that finds zero stops the
    /// repetition and hides the panel. With 3 left the label reads 2s, 1s, 0s, and the fourth tick
    /// hides it.
    /// </summary>
    public void onUpdateCuentaAtras()
    {
        if (mTiempoEspera > 0)
        {
            mTiempoEspera--;
            mPanelEsperaTexto2.text = mTiempoEspera.ToString() + "s";
        }
        else
        {
            CancelInvoke("onUpdateCuentaAtras");
            mPanelEsperaImagen.gameObject.SetActive(false);
        }
    }

    private void OnClickExtracto()
    {
        // Starts sharing, hides the banner ad, then closes the panel through the same path as the
        // close button.
        mGameManager.GetUIManager().OnClickCompartir();
        AdmobManager.sInstance.OcultarBanner();
        OnClickCerrar();
    }

    private void OnClickCerrar()
    {
        // Ends the countdown started in Init so it is not left running after the panel closes.
        CancelInvoke("onUpdateCuentaAtras");
        gameObject.SetActive(false);
    }

    private void OnClickSonido()
    {
        // Flips the saved flag and swaps the sprite together, matching the sprite Start chose from
        // the same flag.
        if (mGameManager.mSaveDatosExtra.mSonido)
        {
            mGameManager.mSaveDatosExtra.mSonido = false;
            mButtonSonido.image.sprite = mButtonSonidoDesActivado;
        }
        else
        {
            mGameManager.mSaveDatosExtra.mSonido = true;
            mButtonSonido.image.sprite = mButtonSonidoActivado;
        }
    }

    private void OnClickMinijuegoWC()
    {
        // Activated first because GetComponentInChildren skips inactive objects by default, so on
        // an inactive minigame RolloPapel would not be found.
        mGameManager.GetUIManager().mMiniJuegoWC.SetActive(true);
        mGameManager.GetUIManager().mMiniJuegoWC.GetComponentInChildren<RolloPapel>().InitJuego();
        OnClickCerrar();
    }

    private void OnClickMinijuegoApilar()
    {
        // Same order as the WC minigame: activate, then InitJuego, then close.
        mGameManager.GetUIManager().mMiniJuegoApilado.SetActive(true);
        mGameManager.GetUIManager().mMiniJuegoApilado.GetComponentInChildren<ApilaTorre>().InitJuego();
        OnClickCerrar();
    }

	#region PanelEspera
	void OnClickButtonPopup()
	{
		// Shows a video ad; its outcome arrives in HandlePopupJuego.
		mGameManager.GetBannerManager().MostrarBannerUnityAds(HandlePopupJuego);
	}

	public void HandlePopupJuego(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
                // Zeroing the count makes the next countdown tick cancel itself and hide the wait
                // panel, within about a second.
                mTiempoEspera = 0;
                mGameManager.mSaveDatosExtra.SetAddDateTime(true);
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MiniJuegoPopup").SetEventAction("AdsFinished"));
                break;
			case ShowResult.Skipped:
                // Skipped and failed videos are only logged; the wait and its countdown go on.
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MiniJuegoPopup").SetEventAction("AdsSkipped"));
                break;
			case ShowResult.Failed:
                mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MiniJuegoPopup").SetEventAction("AdsFailed"));
                break;
		}
    }
    #endregion
}
