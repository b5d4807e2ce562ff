/*
 * Landscape share screen that shows the bank balance as a cheque. Start forces landscape, finds
 * its children by object name, localizes labels, formats the balance, and fills in the saved user
 * name and share phrase. Pressing share spawns an alert if the name is empty; otherwise it records
 * the name and asks GameManager to capture the tagged cheque area. Closing returns to portrait and
 * shows the banner again.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class UICompatir : MonoBehaviour {

    GameManager mGameManager;
    Button mButtonCompartir;
    Button mButtonCerrar;
    Text mTextTotal;
    Text mTextFrase;
    Text mTextNVips;
    InputField mInputFieldNombre;
    Image mImagenExtracto;

    // Use this for initialization
    void Start () {
        mGameManager = GameManager.sInstance;

        Screen.orientation=ScreenOrientation.LandscapeLeft;

        Text[] AllText = GetComponentsInChildren<Text>();
        foreach (Text t in AllText)
        {
            if (t.name == "TextTotal")
            {
                mTextTotal = t;
            }
            else if (t.name == "TextFrase")
            {
                mTextFrase = t;
            }
            else if (t.name == "TextNVips")
            {
                mTextNVips = t;
            }
        }
        Button[] AllButton = GetComponentsInChildren<Button>();
        foreach (Button b in AllButton)
        {

            if (b.name == "ButtonCompartir")
            {
                mButtonCompartir = b;
                mButtonCompartir.onClick.AddListener(() => {

                    OnButtonCompartir();

                });
                mButtonCompartir.GetComponentInChildren<Text>().text= mGameManager.GetIdioma().GetTexto("compartir");
            }
            else if (b.name == "ButtonCerrar")
            {
                mButtonCerrar = b;
                mButtonCerrar.onClick.AddListener(() => {

                    OnButtonCerrar();

                });
            }

        }

        Image[] AllImage = GetComponentsInChildren<Image>();
        foreach (Image i in AllImage)
        {
            if (i.name == "ImageExtracto")
            {
                mImagenExtracto = i;
                // Players above level 1 get the alternate cheque sprite loaded from Resources;
                // otherwise the scene's sprite stays.
                if (GameManager.GetBanco().mNivel > 1)
                {
                    mImagenExtracto.sprite = Resources.Load("UI/Sprites/Extracto_2", typeof(Sprite)) as Sprite;
                }
            }
        }
        mInputFieldNombre = GetComponentInChildren<InputField>();
        mInputFieldNombre.GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("destinatario");
        //Le damos formato al numero
        string textoTotal = string.Empty;
        ulong valor = GameManager.GetBanco().GetDineroBanco();
        // ngrupo counts the digits left before the next comma, starting with the size of the
        // leading group; a length that is a multiple of 3 starts a full group of 3.
        int ngrupo = valor.ToString().Length % 3;
        if (ngrupo == 0)
        {
            ngrupo = 3;
        }
        // Example: 1234567 has 7 digits, so ngrupo starts at 1; after '1' it reaches 0, so '2' is
        // written with a comma and the count resets, giving 1,234,567. A balance of 0 gives 0.
        for (int i = 0; i < valor.ToString().Length; i++)
        {
            if (ngrupo == 0)
            {
                textoTotal += "," + valor.ToString()[i];
                // Resets to 2, not 3, because the digit just written is the first of its group.
                ngrupo = 2;
            }
            else
            {
                textoTotal += valor.ToString()[i];
                ngrupo--;
            }
        }
        textoTotal += " $";
        mTextTotal.text = textoTotal;
        if (GameManager.GetBanco().mNombreUsuario != null && GameManager.GetBanco().mNombreUsuario!=string.Empty)
        {
            mInputFieldNombre.text = GameManager.GetBanco().mNombreUsuario;
        }
        // The phrase is picked only when none is stored, and it is saved in quotes on the bank
        // object, so reopening the screen shows the same phrase.
        if (GameManager.GetBanco().mFraseCompartir == null || GameManager.GetBanco().mFraseCompartir.Equals(string.Empty))
        {

            GameManager.GetBanco().mFraseCompartir = "\"" + GameManager.GetBanco().getFraseAleatoria() + "\"";
        }
        mTextFrase.text = GameManager.GetBanco().mFraseCompartir;
        // The number shown is the level minus one.
        mTextNVips.text = (GameManager.GetBanco().mNivel - 1).ToString();
    }

    void OnButtonCompartir()
    {
        //Compartir con imagen y tal
        if (mInputFieldNombre.text.Length < 1)
        {
            GameObject alert = Resources.Load("UI/AlertUI", typeof(GameObject)) as GameObject;
            alert = Instantiate(alert);
            UIAlert uiAlert = alert.GetComponentInChildren<UIAlert>();
            // Start is called by hand because the new instance has not run it yet; without it
            // SetTexto would see tStatus false and drop the message.
            uiAlert.Start();
            uiAlert.SetTexto(mGameManager.GetIdioma().GetTexto("error_nombre_cheque"));


        }
        else
        {

            Debug.Log("Se comparteeeeeeeeeeeeeeeeeeeeeeeeeeeeeee");
            mGameManager.googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Compartir").SetEventAction("ClickCompartir").SetEventLabel(mInputFieldNombre.text));
            // The name is stored on the bank object so the next opening of this screen prefills
            // the input field.
            GameManager.GetBanco().mNombreUsuario = mInputFieldNombre.text;
            mGameManager.capturarPantalla(GameObject.FindGameObjectWithTag("ContentImagenExtracto"));
        }

        


    }

    void OnButtonCerrar()
    {
        Screen.orientation = ScreenOrientation.Portrait;



        // Upside-down autorotation is also switched off along with the return to portrait.
        Screen.autorotateToPortraitUpsideDown=false;
        AdmobManager.sInstance.MostrarBanner();
        Destroy(this.gameObject);
    }
	
}
