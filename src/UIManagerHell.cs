/*
 * Hell-mode variant of the UI manager: it always shows the hell button, loads the hell share
 * popup, and opens the contracts tab at a fixed scroll position.
 */
using Assets.Scripts.Hell;
using UnityEngine;
using UnityEngine.UI;

public class UIManagerHell : UIManager
{
    public UIManagerHell() : base()
    {
    }

    public override void checkBotonInferno()
    {


        mButtonInferno.gameObject.SetActive(true);

    }

    protected override void OnClickTabContratacion()
    {
        // Element states are refreshed before the tab is shown, so its rows read current values.
        GameManager.GetBanco().OnUpdateComprobarEstadosYBloqueadosNoMejorasNiLogros();

        mButtonContratacion.image.sprite = mSpriteIzquierdaSelec;
        mButtonMelloras.image.sprite = mSpriteNormalNormal;
        mButtonLogros.image.sprite = mSpriteDerechaNormal;

        mTabContratos.gameObject.SetActive(true);
        mTabLogros.gameObject.SetActive(false);
        mTabMelloras.gameObject.SetActive(false);
        mListaElemView = mTabContratos.GetComponentsInChildren<UITabElemento>();
        mGameObjectScrollView.transform.localPosition = new Vector3(mGameObjectScrollView.transform.localPosition.x, -1700, mGameObjectScrollView.transform.localPosition.z);
        mScrollbar.value = 1;
        mGameManager.googleAnalytics.LogScreen("Contratos");
        Recalcular();
        // The position is set again after Recalcular, so the scroll view ends at -1700 whatever
        // Recalcular did to it.
        mGameObjectScrollView.transform.localPosition = new Vector3(mGameObjectScrollView.transform.localPosition.x, -1700, mGameObjectScrollView.transform.localPosition.z);

    }

    public override void OnClickCompartir()
    {
        GameObject prefab = (GameObject)Resources.Load("UI/PopupCompartirHell", typeof(GameObject));

        // A new popup is instantiated on every click; nothing here keeps a reference to it or
        // destroys it.
        prefab = Instantiate(prefab);
        mGameManager.googleAnalytics.LogScreen("Compartir");
    }
}
