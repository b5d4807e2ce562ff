/*
 * Shows a minigame result and pays it out. OnFinMinijuego sets the total to points times
 * multiplier, fills the labels, may show an interstitial, and shows the double-up button only when
 * the banner manager reports availability. OK pays the total. The double-up button asks the banner
 * manager for a Unity Ads video with HandlePopupJuego as the callback, which pays double when the
 * video finishes and the plain total when it is skipped or fails. Each payout hides the popup and
 * logs an analytics event named after the minigame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class PopupFinMiniJuego : MonoBehaviour {
    public Button mButtonOK;
    public Button mButtonPopup;

    public Text mTextoTitulo;
    public Text mTextoPtos;
    public Text mTextoMultiplicador;
    public Text mTextoTotal;
    public Text mTextoButtonPopup;

    public GameObject mPanelPubli;

    private ulong tTotal;
    public GameManager mGameManager;

    private string mNombreMiniJuego;
    private bool mStart;

    // Use this for initialization
    void Start () {
        // Guarded so that OnFinMinijuego can call Start before Unity does without registering the
        // listeners twice.
        if (!mStart) {
            mGameManager = GameManager.sInstance;

            mButtonOK.onClick.AddListener(() => { OnClickButtonOK(); });
            mButtonPopup.onClick.AddListener(() => { OnClickButtonPopup(); });

            mStart = true;
        }
    }

    public void OnFinMinijuego(int ptos, ulong multiplicador, string nombreMinijuego) {
        this.Start();
        mNombreMiniJuego = nombreMinijuego;
        // For example, 15 points with a multiplier of 500 gives a total of 7500.
        tTotal = multiplicador * (ulong)ptos;

        mTextoTitulo.text = mGameManager.GetIdioma().GetTexto("fin_minijuego");
        mTextoPtos.text = mGameManager.GetIdioma().GetTexto("ptos") + ": " + ptos;
        mTextoMultiplicador.text = mGameManager.GetIdioma().GetTexto("multiplicador") + ": " + mGameManager.GetUIManager().MoneyToString(multiplicador) + " $";
        mTextoTotal.text = mGameManager.GetIdioma().GetTexto("total") + ": " + mGameManager.GetUIManager().MoneyToString(tTotal) + " $";
        mTextoButtonPopup.text = mGameManager.GetIdioma().GetTexto("duplicar_ganancias_minijuego");

        if (AdmobManager.sInstance.IsDisponibleInterstitial()) {
            AdmobManager.sInstance.MostrarInterstitial();
        }

        // Se muestra el boton si esta disponible
        if (mGameManager.GetBannerManager().IsDisponible()) {
            mButtonPopup.gameObject.SetActive(true);
        }
        else {
            mButtonPopup.gameObject.SetActive(false);
        }

    }

    private void OnClickButtonOK() {
        this.gameObject.SetActive(false);
        // Only this path increments mNumMinijuegosJuegados and calls SetAddDateTime; the ad result
        // paths do not.
        GameManager.GetBanco().AddDinero(tTotal);

        mGameManager.googleAnalytics.LogEvent(
            new EventHitBuilder()
                .SetEventCategory("MiniJuego"+mNombreMiniJuego)
                .SetEventAction("OK")
        );

        mGameManager.mSaveDatosExtra.mNumMinijuegosJuegados++;
        mGameManager.mSaveDatosExtra.SetAddDateTime(false);
    }

    private void OnClickButtonPopup() {
        mGameManager.GetBannerManager().MostrarBannerUnityAds(HandlePopupJuego);
    }

    public void HandlePopupJuego(ShowResult result)
    {
        // Finished pays twice the total. Skipped and Failed pay the plain total and differ only in
        // the logged action.
        switch (result)
        {
            case ShowResult.Finished:
                this.gameObject.SetActive(false);
                GameManager.GetBanco().AddDinero(tTotal*2);

                mGameManager.googleAnalytics.LogEvent(
                    new EventHitBuilder()
                        .SetEventCategory("MiniJuego" + mNombreMiniJuego)
                        .SetEventAction("AdsFinished")
                );

                break;
            case ShowResult.Skipped:
                this.gameObject.SetActive(false);
                GameManager.GetBanco().AddDinero(tTotal);

                mGameManager.googleAnalytics.LogEvent(
                    new EventHitBuilder()
                        .SetEventCategory("MiniJuego" + mNombreMiniJuego)
                        .SetEventAction("AdsSkipped")
                );

                break;
            case ShowResult.Failed:
                this.gameObject.SetActive(false);
                GameManager.GetBanco().AddDinero(tTotal);

                mGameManager.googleAnalytics.LogEvent(
                    new EventHitBuilder()
                        .SetEventCategory("MiniJuego" + mNombreMiniJuego)
                        .SetEventAction("AdsFailed")
                );

                break;
        }
    }
}
