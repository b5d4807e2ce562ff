using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Reward popup for having downloaded the soccer game; pressing OK grants money once and records
/// that the reward was given.
/// </summary>
public class UIPanelSoccerDescargado : MonoBehaviour
{
    public Text mTitulo;
    public Text mDescripcion;
    public Button mOk;

    // Use this for initialization
    void Start ()
    {
        this.mTitulo.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_titulo");
        this.mDescripcion.text = GameManager.sInstance.GetIdioma().GetTexto("popup_soccer_descargado");

        this.mOk.onClick.AddListener(() => {

            OnClickOk();
        });

    }

    void OnClickOk()
    {
        Debug.Log("Ulong max = " + ulong.MaxValue.ToString().Length +" aca "+ GameManager.GetBanco().GetDineroBanco().ToString().Length);
        // Compares decimal digit counts: if the balance has at most 19 digits it gets nine times
        // itself added (10x total), otherwise it is raised to 1000 below ulong.MaxValue. Example:
        // a balance of 500 has 500*9 = 4500 added.
        if(ulong.MaxValue.ToString().Length - 1 >= GameManager.GetBanco().GetDineroBanco().ToString().Length)
        {
            GameManager.GetBanco().AddDinero(GameManager.GetBanco().GetDineroBanco()*9);
        }
        else
        {
            GameManager.GetBanco().AddDinero(ulong.MaxValue - GameManager.GetBanco().GetDineroBanco()-1000);
        }
        
        GameManager.sInstance.mSaveDatosExtra.mRecompensaSoccer = true;
        Destroy(this.gameObject);
    }
	
	
}
