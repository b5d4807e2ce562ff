/*
 * Wires a button that saves the game and then switches to the Default scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadNormal : MonoBehaviour
{
    public Button mButtonLoadNomral;
    public GameManager mGameManager;


    // Use this for initialization
    void Start()
    {

        mButtonLoadNomral.onClick.AddListener(delegate { OpenNormal(); });

        if (mGameManager == null)
        {
            mGameManager = GameManager.sInstance;
        }
    }




    void OpenNormal()
    {
        // Saving comes first because LoadScene replaces the current scene and its objects.
        GameManager.SaveData();
        SceneManager.LoadScene("Default");
    }
}
