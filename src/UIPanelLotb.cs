/*
 * Fills a popup's title, description and button labels from the language texts and wires its two
 * buttons. Accepting sets mDescargadoLotb in the extra save data, opens an external address and
 * then closes the popup. Closing destroys the popup's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelLotb : MonoBehaviour {

    public Text mTitulo;
    public Text mDescripcion;
    public Text mTextoBotonAceptar;
    public Text mTextoBotonCerrar;
    public Button mButtonCerrar;
    public Button mButtonAceptar;

	// Use this for initialization
	void Start () {
        mTitulo.text = GameManager.sInstance.GetIdioma().GetTexto("popup_lotb_titulo");
        mDescripcion.text = GameManager.sInstance.GetIdioma().GetTexto("popup_lotb_descripcion");
        mTextoBotonAceptar.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_descargar");
        mTextoBotonCerrar.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_cerrar");
        mButtonAceptar.onClick.AddListener(()=> { OnClickDescargar(); });
        mButtonCerrar.onClick.AddListener(() => { OnClickCerrar(); });


    }

    private void OnClickDescargar() {
        GameManager.sInstance.mSaveDatosExtra.mDescargadoLotb = true;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mivarix.thelordoftheboxes");
        OnClickCerrar();
    }

    private void OnClickCerrar() {
        // The popup is destroyed rather than hidden, so it must be instantiated again to reappear.
        Destroy(gameObject);
    }
}
