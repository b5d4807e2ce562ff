/*
 * Hell-mode tutorial: after the base setup it localizes its title, description and button text,
 * and on click it also opens the mode's entry object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TutorialInferno : Tutorial
{
    public GameObject mEntradaInferno;
    public Text mTitulo;
    public Text mDescripcion;
    public Text mBoton;

    protected override void Start()
    {
        // Runs first so the button listener is hooked and the banner hidden before the texts are
        // filled.
        base.Start();
        mTitulo.text = GameManager.sInstance.GetIdioma().GetTexto("d_modo_inferno");
        mDescripcion.text = GameManager.sInstance.GetIdioma().GetTexto("d_desc_inferno");
        mBoton.text = GameManager.sInstance.GetIdioma().GetTexto("d_boton_inferno");
    }
    /// <summary>
    /// Does not call the base method but repeats its two steps, then activates mEntradaInferno.
    /// </summary>
    protected override void ClickTuto()
    {
        AdmobManager.sInstance.MostrarBanner();
        gameObject.SetActive(false);
        mEntradaInferno.SetActive(true);

    }
    
}
