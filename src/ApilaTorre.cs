/*
 * Runs a stacking minigame. A bill is spawned under an animated object and sways with it until the
 * player taps; the bill then drops under 2D physics onto the stack. A collider script reports the
 * bill's first contact to colocado, which scores the landing, raises the multiplier and spawns the
 * next bill through nuevoBillete. InitJuego must run before play, since it resets the score and
 * spawns the first bill. After Fin, input is blocked and, following a delay, OpenPopupFin saves
 * the best score, opens the end popup and destroys every spawned bill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ApilaTorre : MonoBehaviour {
	public int numBilletes;

	public float mVelocidad;

	public int valorBilletes=10000;
	public int multiplicador;

	/// <summary>
	/// origen is the base position taken from child 1; posActual is where each new bill spawns.
	/// </summary>
	Vector3 origen, posActual;
	GameObject animator, pilaActual, tBilletePila;
	public GameObject ultimoColocado;
	/// <summary>
	/// True while a dropped bill has not been handled yet, so extra taps are ignored.
	/// </summary>
	bool isMoving;
	public UIFinMinijuegoTorre uiAcabado;

	public Text textoGanado;
	public Text textoMulti;

    public Text textoPerfecto;
    public Text textoRecord;

    public Button mButtonCerrar;
    public GameObject mPanelPadre;
    private GameManager mGameManager;

    private bool mFinPartida;
	private int mCont;

    /// <summary>
    /// Every bill spawned this game, kept so all can be destroyed at the end or on close.
    /// </summary>
    private List<GameObject> mListColocados; 

    private bool mStart;
    private Sprite tSpriteBillete;

    // Use this for initialization
    void Start ()
    {
        // Guarded so that InitJuego can call Start before Unity does without adding the close
        // listener twice.
        if (!mStart)
        {
            mGameManager = GameManager.sInstance;
            origen = this.transform.GetChild(1).position;
            animator = this.transform.GetChild(2).gameObject;
            // Keeps the base bill so EliminarElementosColocados can restore ultimoColocado after
            // clearing the stack.
            tBilletePila = ultimoColocado;
            mListColocados = new List<GameObject>();

            mButtonCerrar.onClick.AddListener(() => { OnClickButtonCerrar(); });

            mStart = true;
        }
		
	}

	public void InitJuego(){
        Start();
		mFinPartida=false;
		multiplicador=1;
		numBilletes=0;
		mCont=0;
		animator.GetComponent<Animator>().speed=1;

        // New bills spawn 6 units above the base.
        posActual = origen + new Vector3(0,6,0);
		ultimoColocado.transform.position=origen;
		textoMulti.text=string.Empty;
		textoPerfecto.text=string.Empty;
        textoGanado.text = "0";
        // A record of 0 counts as none yet, so the label is left empty.
        if (mGameManager.mSaveDatosExtra.mRecordMinijuego1 > 0) {
            textoRecord.text = "Record: " + mGameManager.mSaveDatosExtra.mRecordMinijuego1;
        } else {
            textoRecord.text = string.Empty;
        }

        tSpriteBillete = GetCurrentSpriteBillete();

		nuevoBillete();
	}

	// Update is called once per frame
	void Update () {
		// A drop happens on a single touch ending or on a mouse release, only while the game runs
		// and no bill is in flight.
		if((Input.touchCount==1 && Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetMouseButtonUp(0)) && !mFinPartida){
			if(isMoving==false){
				isMoving=true;
				// The sway speeds up 3% per drop, so after 10 drops it is 1.03^10, about 1.34
				// times the start.
				animator.GetComponent<Animator>().speed = animator.GetComponent<Animator>().speed*1.03f;
				mCont++;
				// From the seventh drop on, the whole tower moves down 0.4 per drop so the top
				// stays in view.
				if(mCont>6){
					this.transform.position-=new Vector3(0,0.4f,0);
				}
				// Moving the bill from the animated object to the tower stops it following the
				// sway, and clearing its constraints lets it fall.
				pilaActual.transform.SetParent(this.transform);
				pilaActual.GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.None;
                textoPerfecto.text = string.Empty;
                textoMulti.text = string.Empty;

            }
		}
	}

	public void colocado(GameObject g){
        // Downlevel lo cambio y añado el tamaño positivo supongo que en una version superior no sera necesario corregirlo
        if (g.transform.position.y <= ultimoColocado.transform.position.y + (g.GetComponent<BoxCollider2D>().size.y/2f))
        {
            // A landing is perfect when the current bill's x is within 0.1 of the last placed
            // bill, and it earns double points.
            if (Mathf.Abs(pilaActual.transform.position.x - ultimoColocado.transform.position.x) < 0.1)
            {
				textoPerfecto.text=mGameManager.GetIdioma().GetTexto("perfect");
				Fade(textoPerfecto.gameObject);
				numBilletes+=2*multiplicador;
			}else{
				numBilletes+=multiplicador;
			}
			// Integer division gives, for example, 25 points a multiplier of 25/10+1 = 3; below 10
			// points it stays 1.
			if(numBilletes>=10){
				multiplicador = numBilletes/10+1;
				textoMulti.text= "X " + multiplicador;
			}

			textoGanado.text=numBilletes.ToString(); 
			// The landed bill becomes the reference for the next height and alignment check.
			ultimoColocado=pilaActual;
			isMoving=false;
		}

		// A new bill spawns whether or not the landing counted; nuevoBillete also clears isMoving.
		nuevoBillete();
	}
		
	public void nuevoBillete(){
		print("nuevo billete");
		isMoving=false;
		
		pilaActual=Instantiate(Resources.Load("Minijuegos/BilletePila"),posActual,Quaternion.identity) as GameObject;
        pilaActual.GetComponent<SpriteRenderer>().sprite = GetCurrentSpriteBillete();
        pilaActual.transform.SetParent(animator.transform);
		// Centred on the animated object in x and z, so the bill sways with the animation.
		pilaActual.transform.localPosition=new Vector3(0,pilaActual.transform.localPosition.y,0);
        mListColocados.Add(pilaActual);
	}

	public void Fin(){
		pilaActual.gameObject.SetActive(false);
		this.transform.position=Vector3.zero;
        mFinPartida = true;

		// The popup delay grows with drops: under 10 waits 1 second, 10 to 19 waits 2, and 20 or
		// more waits 3.
		if(mCont<10){
			Invoke("OpenPopupFin",1f);
		}else if(mCont<20){
			Invoke("OpenPopupFin",2f);
		}else{
			Invoke("OpenPopupFin",3f);
		}

	}

    private void OpenPopupFin(){
        if (mGameManager.mSaveDatosExtra.mRecordMinijuego1 < numBilletes) {
            mGameManager.mSaveDatosExtra.mRecordMinijuego1 = numBilletes;
        }

        mPanelPadre.gameObject.SetActive(false);
        mGameManager.GetUIManager().mPopupFinMiniJuego.gameObject.SetActive(true);
        // The popup's multiplier is the current per-click bill value times 10.
        mGameManager.GetUIManager().mPopupFinMiniJuego.GetComponent<PopupFinMiniJuego>().OnFinMinijuego(numBilletes,GameManager.GetBanco().GetBilleteActualClick()*10, "PILA");
        EliminarElementosColocados();
    }

    public IEnumerator Fade(GameObject g){
		yield return new WaitForSeconds(1.5f);
		Destroy(g);
	}

    /// <summary>
    /// Closing skips the record update and the end popup.
    /// </summary>
    private void OnClickButtonCerrar() {
        this.transform.position=Vector3.zero;
        EliminarElementosColocados();
        mPanelPadre.gameObject.SetActive(false);
    }

    private void EliminarElementosColocados() {
        // The null check covers a call before Start has created the list.
        if (mListColocados != null)
        {
            foreach (GameObject obj in mListColocados) {
                Destroy(obj);
            }
            mListColocados.Clear();
            ultimoColocado = tBilletePila;
        }
    }

    private Sprite GetCurrentSpriteBillete() {
        ulong tClick = GameManager.GetBanco().GetBilleteActualClick();
        // Picks the stack sprite by per-click value; for example, 600 is over 500 and at most
        // 100000, so Fajo_Billete3 loads.
        if (tClick <= 50)
        {
            return (Sprite)Resources.Load("UI/Sprites/Minijuegos/Fajo_Billete1", typeof(Sprite));
        }
        else if (tClick <= 500)
        {
            return (Sprite)Resources.Load("UI/Sprites/Minijuegos/Fajo_Billete2", typeof(Sprite));
        }
        else if (tClick <= 100000)
        {
            return (Sprite)Resources.Load("UI/Sprites/Minijuegos/Fajo_Billete3", typeof(Sprite));
        }
        else if (tClick <= 10000000)
        {
            return (Sprite)Resources.Load("UI/Sprites/Minijuegos/Fajo_Billete4", typeof(Sprite));
        }
        else {
            return (Sprite)Resources.Load("UI/Sprites/Minijuegos/Fajo_Billete5", typeof(Sprite));
        }
    }
}
