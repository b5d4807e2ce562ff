/*
 * End screen of the tower minigame: Start caches two buttons and the description text by child
 * object name, and setRecompensa writes the reward message.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class UIFinMinijuegoTorre : MonoBehaviour
{
    private Button mButton1;
    private Button mButton2;
    private Text mTexto;
    private GameManager mGameManager;

    // Use this for initialization
    void Start ()
    {
        mGameManager = GameManager.sInstance;

        Button[] AllButton = GetComponentsInChildren<Button>();
        foreach (Button b in AllButton)
        {
            if (b.name == "Button1")
            {
                mButton1 = b;
                mButton1.onClick.AddListener(() => {

                    OnClickButton1();
                });
            }
            else if (b.name == "Button2")
            {
                mButton2 = b;
                mButton2.onClick.AddListener(() => {

                    OnClickButton2();
                });
            }
        }

        Text[] AllText = GetComponentsInChildren<Text>();
        foreach (Text t in AllText)
        {
            if (t.name == "TextDescripcion")
            {
                mTexto = t;
            }
        }

    }

    /// <summary>
    /// May run before Start has cached mTexto, so it falls back to the first child Text. Example: 3
    /// notes worth 50 each give a total of 150.
    /// </summary>
    public void setRecompensa(int numbilletes, int valor)
    {
        if(mTexto == null)
        {
            mTexto = GetComponentInChildren<Text>();
        }
        mTexto.text = "Has Ganado " + numbilletes + " billetes! Por valor de " + valor + " has ganada un total de "+ numbilletes*valor;
    }

    void OnClickButton1()
    {
        
    }

    void OnClickButton2()
    {
        
    }
	
	
}
