/*
 * Download invitation popup: Start localizes its title, description and both button labels.
 * Accepting sets the mDescargadoSoccer flag on GameManager's extra save data, opens the store page
 * and closes the popup. The close button is optional and is wired only when assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIPanelSoccer : MonoBehaviour {
    public Text mTitulo;
    public Text mDescripcion;
    public Text mTextoBotonAceptar;
    public Text mTextoBotonCerrar;
    public Button mButtonCerrar;
    public Button mButtonAceptar;

	// Use this for initialization
	void Start () {
        this.mTitulo.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_titulo");
        this.mDescripcion.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_descripcion");
        this.mTextoBotonAceptar.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_descargar");
        this.mTextoBotonCerrar.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_cerrar");

        mButtonAceptar.onClick.AddListener(() =>
        {
            OnClickDescargar();
        });

        // Some popup variants have no close button, so the reference is checked before adding the
        // listener.
        if (mButtonCerrar != null)
        {
            mButtonCerrar.onClick.AddListener(() => {
                OnClickCerrar();
            });
        }
    }
	
	void OnClickDescargar()
    {
        // The flag is set before the store opens, so it records the click, not a finished install.
        GameManager.sInstance.mSaveDatosExtra.mDescargadoSoccer = true;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mivarix.soccermanagerclicker");
        // Accepting reuses the close path, so the popup is destroyed either way.
        OnClickCerrar();
    }

    void OnClickCerrar()
    {

        Destroy(this.gameObject);
    }
}
