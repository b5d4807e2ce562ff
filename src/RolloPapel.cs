using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Minijuego del WC: cada toque en la pantalla tira del rollo y suma un punto durante un tiempo
/// fijo. Al acabar (por tiempo o con el botón de cerrar) paga con el mismo popup que la pila.
/// </summary>
public class RolloPapel : MonoBehaviour {
	public int numTirones;

	public float mTiempoJuego = 10;

	public Text textoGanado;
	public Text textoTiempo;
	public Text textoRecord;

	public Button mButtonCerrar;
	public GameObject mPanelPadre;
	private GameManager mGameManager;

	private bool mFinPartida;
	private int mTiempoRestante;
	private Coroutine mCuentaAtras;

	private bool mStart;

	// Use this for initialization
	void Start ()
	{
		// Como en ApilaTorre, InitJuego también lo llama, así que el cierre se añade una sola vez.
		if (!mStart)
		{
			mGameManager = GameManager.sInstance;

			mButtonCerrar.onClick.AddListener(() => { Fin(); });

			mStart = true;
		}
	}

	public void InitJuego(){
		Start();
		mFinPartida = false;
		numTirones = 0;
		mTiempoRestante = (int)mTiempoJuego;

		textoGanado.text = "0";
		textoTiempo.text = mTiempoRestante + "s";
		if (mGameManager.mSaveDatosExtra.mRecordMinijuego2 > 0) {
			textoRecord.text = "Record: " + mGameManager.mSaveDatosExtra.mRecordMinijuego2;
		} else {
			textoRecord.text = string.Empty;
		}

		mCuentaAtras = StartCoroutine(CuentaAtras());
	}

	// Update is called once per frame
	void Update () {
		if((Input.touchCount==1 && Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetMouseButtonUp(0)) && !mFinPartida){
			numTirones++;
			textoGanado.text = numTirones.ToString();
		}
	}

	private IEnumerator CuentaAtras(){
		while (mTiempoRestante > 0) {
			yield return new WaitForSeconds(1);
			mTiempoRestante--;
			textoTiempo.text = mTiempoRestante + "s";
		}
		Fin();
	}

	public void Fin(){
		if (mFinPartida) {
			return;
		}
		mFinPartida = true;
		StopCoroutine(mCuentaAtras);

		if (mGameManager.mSaveDatosExtra.mRecordMinijuego2 < numTirones) {
			mGameManager.mSaveDatosExtra.mRecordMinijuego2 = numTirones;
		}

		mPanelPadre.gameObject.SetActive(false);
		mGameManager.GetUIManager().mPopupFinMiniJuego.gameObject.SetActive(true);
		// Igual que la pila: puntos por el billete del click por 10.
		mGameManager.GetUIManager().mPopupFinMiniJuego.GetComponent<PopupFinMiniJuego>().OnFinMinijuego(numTirones, GameManager.GetBanco().GetBilleteActualClick()*10, "WC");
	}
}
