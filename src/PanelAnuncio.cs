/*
 * Promotional panel whose Start fills its two texts from the language table held by GameManager
 * and wires its buttons: download opens a store page through OpenStore, and close hides
 * mPanelCerrar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PanelAnuncio : MonoBehaviour
{
    public GameManager mGameManager;
    public Text mTextoDescubre;
    public Text mTextoDescarga;
    public GameObject mPanelCerrar;
    public Button mBotonCerrar;
    public Button mBotonDescarga;

    void Start () {
        // Replaces any inspector value with the GameManager singleton, which must already exist
        // when Start runs.
        mGameManager = GameManager.sInstance;
        mTextoDescubre.text = mGameManager.GetIdioma().GetTexto("descubre_juego");
        mTextoDescarga.text= mGameManager.GetIdioma().GetTexto("descarga_juego");
        mBotonDescarga.onClick.AddListener(() => {

            OpenStore();
        });
        mBotonCerrar.onClick.AddListener(() =>
        {
            // Close only deactivates the panel object, so it can be shown again without being
            // recreated.
            mPanelCerrar.SetActive(false);
        });
    }

    //Lanza la tienda de android.
    public void OpenStore()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.mivarix.thelordoftheboxes");
    }

}
