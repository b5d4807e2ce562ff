/*
 * Waits two seconds, then loads the "Default" scene asynchronously. Each frame until loading
 * finishes, it shows the progress as a percentage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EscenaIntermediaLogo : MonoBehaviour
{
    public Text mTextoPorcentaje;

    public EscenaIntermediaLogo() { }
    void Start()
    {
        StartCoroutine(LoadNewScene());
    }

    void Update()
    {

    }

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(2);

        AsyncOperation async = SceneManager.LoadSceneAsync("Default");

        while (!async.isDone)
        {
            // Progress runs from 0 to 1, so 0.5 shows as "50%".
            mTextoPorcentaje.text = (async.progress * 100).ToString() + "%";
            yield return null;
        }
    }
}
