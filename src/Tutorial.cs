/*
 * Tutorial popup base class: Start hides the ad banner and hooks the first child Button to
 * ClickTuto, which hides the popup and shows the banner again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Tutorial : MonoBehaviour
{
    public int mClaseTuto = 0;
	// Use this for initialization
	protected virtual void Start ()
    {
        Button boton = GetComponentInChildren<Button>();
        boton.onClick.AddListener(() => {

            ClickTuto();
        });
        AdmobManager.sInstance.OcultarBanner();
    }

    protected virtual void ClickTuto()
    {
        gameObject.SetActive(false);
        AdmobManager.sInstance.MostrarBanner();
    }
    
}
