/*
 * Alert dialog that finds its title Text and close Button by child object name in Start; close
 * destroys the whole alert object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIAlert : MonoBehaviour
{
    Text mTexto;
    public Button mButtonCerrar;
    /// <summary>
    /// Set only at the end of Start, so SetTexto ignores calls made before Start has found mTexto.
    /// </summary>
    bool tStatus;
   
    public void Start()
    {
        
        Text[] AllText = GetComponentsInChildren<Text>();
        foreach (Text t in AllText)
        {
            if (t.name == "TextTitulo")
            {
                mTexto = t;
            }
        }
        Button[] AllButton = GetComponentsInChildren<Button>();
        foreach (Button b in AllButton)
        {

            if (b.name == "ButtonCerrar")
            {
                mButtonCerrar = b;
                mButtonCerrar.onClick.AddListener(() => {

                    OnClickButtonCerrar();

                });
            }

        }
        // Marks setup done; from here SetTexto writes to the title.
        tStatus = true;

    }

    public void SetTexto(string texto)
    {
        if (tStatus)
        {
            mTexto.text = texto;
        }
    }

    void OnClickButtonCerrar()
    {
        Destroy(gameObject);
    }



}
