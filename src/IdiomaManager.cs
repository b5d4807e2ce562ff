/*
 * Loads a language table from a JSON text resource and translates keys through it, falling back to
 * the key itself when there is no match.
 */
using UnityEngine;
using Boomlagoon.JSON;



public class IdiomaManager : MonoBehaviour {

    private GameManager mGameManager;
    public string mIdioma;
    private JSONObject mJson;


    public void SetIdioma(string idioma)
    {
        mGameManager = GameManager.sInstance;

        
       
        // An empty code leaves both the language code and the loaded table unchanged. The resource
        // Idiomas/<code> must exist, or Resources.Load returns null and reading ta.text throws.
        if (idioma.Length > 0)
        {
            mIdioma = idioma;
            TextAsset ta = (TextAsset)Resources.Load("Idiomas/" + idioma, typeof(TextAsset));
            mJson = JSONObject.Parse(ta.text);

         
        }
    }

    public string GetTexto(string texto)
    {
        if (mJson != null)
        {
            if (mJson.ContainsKey(texto))
            {

                return mJson.GetString(texto);
            }
        }

        // Unknown keys, or a table that was never loaded, give back the key unchanged, so callers
        // can pass ready-made text through this method.
        return texto;
    }

    public void AbrirSelectorIdioma()
    {
        // Only the code changes here; the loaded table stays as it was until SetIdioma runs again.
        mIdioma = "es";
    }

    public void setGameManager()
    {
        mGameManager = GameManager.sInstance;
    }
}
