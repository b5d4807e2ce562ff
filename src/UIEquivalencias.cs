/*
 * Information panel explaining game value equivalences. Start finds the close button and four
 * labels by child object name and fills each label from the language table under its own key.
 * Labels with other names keep their scene text. Closing shows the ad banner again and destroys
 * the panel, so a new instance is needed to show it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIEquivalencias : MonoBehaviour {

    GameManager mGameManager;
    Button mButtonCerrar;
    Text mTextAutorecolectado;
    Text mTextPorSeg;
    Text mTextMaxCap;
    Text mTextClick;


    // Use this for initialization
    void Start () {
        mGameManager = GameManager.sInstance;


        // Only a button named ButtonCerrar is wired; any other buttons in the panel get no handler
        // here.
        Button[] AllButton = GetComponentsInChildren<Button>();
        foreach (Button b in AllButton)
        {

            if (b.name == "ButtonCerrar")
            {
                mButtonCerrar = b;
                mButtonCerrar.onClick.AddListener(() => {

                    OnClickCerrar();

                });
            }
        }
        Text[] AllText = GetComponentsInChildren<Text>();
        foreach (Text t in AllText)
        {
            if (t.name == "TextAutorecolectado")
            {
                mTextAutorecolectado = t;
                mTextAutorecolectado.text = mGameManager.GetIdioma().GetTexto("equivalencia_autorecolectado");
            }
            else if (t.name == "TextPorSegundo")
            {
                mTextPorSeg = t;
                mTextPorSeg.text = mGameManager.GetIdioma().GetTexto("equivalencia_porsegundo");
            }
            else if (t.name == "TextCapacidad")
            {
                mTextMaxCap = t;
                mTextMaxCap.text = mGameManager.GetIdioma().GetTexto("equivalencia_capacidad");
            }
            else if (t.name == "TextPorClick")
            {
                mTextClick = t;
                mTextClick.text = mGameManager.GetIdioma().GetTexto("equivalencia_click");
            }
        } 
            
        


    }

    void OnClickCerrar()
    {
        // The banner is shown again before the panel is destroyed, leaving the ad state as it was
        // before the panel opened.
        AdmobManager.sInstance.MostrarBanner();
        Destroy(this.gameObject);
    }

    
}
