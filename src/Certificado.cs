/*
 * Fills and closes a certificate panel for one achievement. Rellenar stores the Logro and writes
 * the localized title, name and description, looked up through the GameManager's language object.
 * The close button, wired in Start, hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Boomlagoon;

public class Certificado : MonoBehaviour
{
    public Text mTitulo;
    public Text mNombre;
    public Text mDescipcion;
    public Button mBotonCerrar;
    private GameManager mGameManager;
    private Logro mLogro;

    public Certificado()
    {

    }

    private void Start()
    {
        mBotonCerrar.onClick.AddListener(() =>
        {
            ClickCerrar();
        });
    }

    public void Rellenar(Logro l)
    {
        this.mLogro = l;
        // The GameManager is looked up by object name on each fill, so this throws if no object
        // named GameManager exists.
        this.mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        this.mTitulo.text = this.mGameManager.GetIdioma().GetTexto("titulo_certificado");
        // The achievement's name and description are used as text keys, not shown directly.
        this.mNombre.text = this.mGameManager.GetIdioma().GetTexto(l.GetNombre());
        this.mDescipcion.text = this.mGameManager.GetIdioma().GetTexto(l.GetDescripcion());
    }

    private void ClickCerrar()
    {
        this.gameObject.SetActive(false);
    }
}
