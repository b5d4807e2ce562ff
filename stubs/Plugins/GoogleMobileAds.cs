// Stand-in del plug-in GoogleMobileAds (servicio de anuncios, no reconstruido): banners e
// intersticiales solo escriben en el log; un intersticial cargado está listo hasta que se muestra.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class BannerView
    {
        private string mId;

        public BannerView(string id, AdSize tamano, AdPosition posicion)
        {
            mId = id;
        }

        public void LoadAd(AdRequest peticion)
        {
            Debug.Log("Admob: banner " + mId + " cargado");
        }

        public void Show()
        {
            Debug.Log("Admob: banner visible");
        }

        public void Hide()
        {
            Debug.Log("Admob: banner oculto");
        }
    }

    public class InterstitialAd
    {
        private string mId;
        private bool mCargado;

        public InterstitialAd(string id)
        {
            mId = id;
        }

        public void LoadAd(AdRequest peticion)
        {
            // Loading finishes at once, with no request and no loaded or failed events. In the
            // real SDK, loading is asynchronous and IsLoaded stays false until it completes.
            mCargado = true;
        }

        public bool IsLoaded()
        {
            return mCargado;
        }

        public void Show()
        {
            Debug.Log("Admob: intersticial " + mId + " mostrado");
            mCargado = false;
        }
    }
}
