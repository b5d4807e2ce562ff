using UnityEngine;
using UnityEngine.UI;

public class UIPanelLotbDescargado : MonoBehaviour {

    public Text mTitulo;
    public Text mDescripcion;
    public Button mOk;

    // Use this for initialization
    void Start () {
        mTitulo.text = GameManager.sInstance.GetIdioma().GetTexto("popup_lotb_titulo");
        mDescripcion.text = GameManager.sInstance.GetIdioma().GetTexto("popup_lotb_descargado");
        mOk.onClick.AddListener(() => { OnClickOk(); });


    }

    private void OnClickOk() {
        Debug.Log("Ulong max = " + ulong.MaxValue.ToString().Length+" aca "+ GameManager.GetBanco().GetDineroBanco().ToString().Length);
        // Adding nine times the balance makes ten times the total, e.g. 5 000 becomes 50 000. When
        // ten times the balance does not fit in a ulong, the top-up is capped at 1 000 below
        // ulong.MaxValue.
        if (GameManager.GetBanco().GetDineroBanco() <= ulong.MaxValue / 10)
        {
            GameManager.GetBanco().AddDinero(GameManager.GetBanco().GetDineroBanco() * 9);
        }
        else {
            GameManager.GetBanco().AddDinero(ulong.MaxValue - GameManager.GetBanco().GetDineroBanco() - 1000);
        }

        // Records that the reward was given, so the caller can keep it from being granted twice.
        GameManager.sInstance.mSaveDatosExtra.mRecompensaLotb = true;
        Destroy(gameObject);
    }

    
}
