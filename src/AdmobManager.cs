using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner e intersticial de Admob. El banner se carga en Awake; el intersticial se vuelve a cargar
/// después de cada vez que se muestra.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    public static AdmobManager sInstance;

    public string mIdBanner;
    public string mIdInterstitial;

    private BannerView mBanner;
    private InterstitialAd mInterstitial;

    private void Awake()
    {
        sInstance = this;

        mBanner = new BannerView(mIdBanner, AdSize.SmartBanner, AdPosition.Bottom);
        mBanner.LoadAd(new AdRequest.Builder().Build());

        CargarInterstitial();
    }

    public void MostrarBanner()
    {
        mBanner.Show();
    }

    public void OcultarBanner()
    {
        mBanner.Hide();
    }

    public bool IsDisponibleInterstitial()
    {
        return mInterstitial.IsLoaded();
    }

    public void MostrarInterstitial()
    {
        mInterstitial.Show();
        CargarInterstitial();
    }

    private void CargarInterstitial()
    {
        mInterstitial = new InterstitialAd(mIdInterstitial);
        mInterstitial.LoadAd(new AdRequest.Builder().Build());
    }
}
