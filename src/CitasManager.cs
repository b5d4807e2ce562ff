/*
 * Loads the "citas" array from a per-language JSON file under the data folder and returns a random
 * entry from it. GetFraseAleatoria yields an empty string until SetIdioma has loaded a non-empty
 * array.
 */
using System;
using System.IO;
using UnityEngine;
using Boomlagoon.JSON;

public class CitasManager : MonoBehaviour
{
    private GameManager mGameManager;
    private string mIdioma;
    private JSONArray mJson;

    public CitasManager() { }

    public void SetIdioma(string idioma) 
    {
        this.mGameManager = GameManager.sInstance;

        // An empty code keeps the previous language and array. For example, "es" reads
        // Idiomas/es.json.
        if (idioma.Length > 0)
        {
            mIdioma = idioma;
            mJson = JSONObject.Parse(File.ReadAllText(Application.dataPath + "/Idiomas/" + idioma +".json")).GetArray("citas");
        }

    }

    public String GetFraseAleatoria()
    {
        if (mJson != null && mJson.Length > 0)
        {
            System.Random rnd = new System.Random();
            // Next's upper bound is exclusive, so the index stays within 0 to Length - 1.
            int index = rnd.Next(0, mJson.Length);
            return mJson[index].Str;
        }

        return string.Empty;
    }

    public void AbrirSelectorIdioma()
    {
        // This only stores the code and does not reload anything, so quotes still come from the
        // last SetIdioma call.
        this.mIdioma = "es";
    }

    public void setGameManager()
    {
        mGameManager = GameManager.sInstance;
    }
}
