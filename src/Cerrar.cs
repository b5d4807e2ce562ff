using UnityEngine;
using UnityEngine.UI;
using Boomlagoon;

public class Cerrar : MonoBehaviour
{
    public GameObject mObjetoCerrar;
    public Button mBotonCerrar;

    public Cerrar() { }

    /// <summary>
    /// The button is taken from this object, replacing the Inspector value; a click hides
    /// mObjetoCerrar.
    /// </summary>
    private void Start()
    {
        mBotonCerrar = this.GetComponent<Button>();

        mBotonCerrar.onClick.AddListener(() => { 
            mObjetoCerrar.SetActive(false);
        }); 
    }

}
