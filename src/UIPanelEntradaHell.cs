/*
 * Entry panel for hell mode. If the mode is already bought, the button saves and loads the Hell
 * scene; otherwise the panel shows the fee and tries to charge it first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Boomlagoon.JSON;

public class UIPanelEntradaHell : MonoBehaviour {

    public Button mBotonCerrar;
    public Button mBotonEntrar;
    public Text mTextoTitulo;
    public Text mTextoDescripcion;
    public Text mTextoBoton;
    public ulong mCosteEntrada;



    // Use this for initialization
    void Start () {

        mBotonCerrar.onClick.AddListener(delegate { this.gameObject.SetActive(false); });
        mTextoTitulo.text = GameManager.sInstance.GetIdioma().GetTexto("d_modo_inferno");
        // The button's action is chosen once, in Start, and does not change if mHellComprado
        // changes while the panel exists.
        if (GameManager.sInstance.mSaveDatosExtra.mHellComprado)
        {
            mTextoDescripcion.text = string.Empty;
            mTextoBoton.text = GameManager.sInstance.GetIdioma().GetTexto("d_boton_inferno");
            mBotonEntrar.onClick.AddListener(delegate { OpenHell(); });
        }
        else {
            mTextoDescripcion.text = GameManager.sInstance.GetIdioma().GetTexto("d_peaje_inferno");
            // The formatted amount goes through GetTexto, which returns it unchanged unless it
            // matches a key.
            mTextoBoton.text = GameManager.sInstance.GetIdioma().GetTexto(GameManager.sInstance.GetUIManager().MoneyToString(mCosteEntrada));
            mBotonEntrar.onClick.AddListener(delegate { ComprarEntrada(); });
        }
    }

    void OpenHell()
    {
   
        GameManager.SaveData();
        SceneManager.LoadScene("Hell");
    }

    void ComprarEntrada()
    {

        // When RestarDinero returns false nothing happens and the panel stays open. On success the
        // flag is set before OpenHell, so it is already set when SaveData runs.
        if (GameManager.GetBanco().RestarDinero(mCosteEntrada))
        {
            GameManager.sInstance.mSaveDatosExtra.mHellComprado = true;
            OpenHell();
        }
 
    }
}
