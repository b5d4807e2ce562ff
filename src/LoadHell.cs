/*
 * Wires a button to show the hell entry panel owned by the UI manager, falling back to the shared
 * GameManager when none is set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadHell : MonoBehaviour
{
    public Button mButtonLoadHell;
    public GameManager mGameManager;


    // Use this for initialization
    void Start()
    {

        mButtonLoadHell.onClick.AddListener(delegate { OpenHellPanel(); });

        if (mGameManager == null)
        {
            mGameManager = GameManager.sInstance;
        }
    }




    void OpenHellPanel()
    {

        mGameManager.GetUIManager().mPanelInferno.SetActive(true);
    }
}
