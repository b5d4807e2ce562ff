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
        // If ten times the balance fits in a ulong it gets nine times itself added (10x total),
        // otherwise it is raised to 1000 below ulong.MaxValue. Example: a balance of 500 has
        // 500*9 = 4500 added.
        if(GameManager.GetBanco().GetDineroBanco() <= ulong.MaxValue / 10)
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
