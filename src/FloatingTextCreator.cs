/*
 * Spawns a floating amount label. Create instantiates the prefab at this object's position as its
 * child, prefixes a plus or minus sign and fades the text out over 1.5 seconds. A coroutine then
 * destroys the label once that time has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FloatingTextCreator : MonoBehaviour
{
    public GameObject textPrefab;

    public FloatingTextCreator() { }

    void Start()
    {
    }

    public void Create(string cantidad, bool isNegativo = false)
    {
        var go = Instantiate(textPrefab, transform.position, transform.rotation);
        go.transform.SetParent(this.transform);
        // Reparenting keeps the world scale and can alter the local one, so the scale is reset to
        // 1 afterwards.
        go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        if (!isNegativo)
        {
            go.GetComponent<Text>().text = "+" + cantidad;
        }
        else
        {
            go.GetComponent<Text>().text = "-" + cantidad;
        }
        // Both the fade and Fade's wait follow Time.timeScale, so they pause together.
        go.GetComponent<Text>().CrossFadeAlpha(0f, 1.5f, false);
        StartCoroutine(Fade(go));

    }

    public IEnumerator Fade(GameObject g)
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(g);
    }

}
