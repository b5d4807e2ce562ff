/*
 * Sets up Unity Ads: Awake records whether the platform supports ads and initializes the service
 * only then. Callers check IsDisponible before showing an ad, and the ad's result is passed to
 * their callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class BannerManager : MonoBehaviour 
{ 
    private bool mIsSupported;
    private bool mTestMode;

    public BannerManager() { }

    private void Awake()
    {
        if(Advertisement.isSupported)
        {
            this.mIsSupported = true;
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", mTestMode);
        }
        else
        {
            this.mIsSupported = false;
        }
    }

    public bool IsDisponible()
    {
        // Both conditions are needed, because on an unsupported platform Initialize is never
        // called.
        return this.mIsSupported && Advertisement.IsReady();
    }

    public void MostrarBannerUnityAds(System.Action<ShowResult> callback)
    {
        if (Advertisement.IsReady())
        {
            ShowOptions showOptions = new ShowOptions();
            showOptions.resultCallback = callback; 
            // A null placement uses the service's default placement. If no ad is ready, nothing is
            // shown and the callback is never invoked.
            Advertisement.Show(null, showOptions);
        }
    }
}
