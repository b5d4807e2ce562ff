/*
 * Drives the main game screen. On start it registers with the shared GameManager, finds its
 * buttons and texts by object name, builds three scrollable tabs of shop rows (contracts,
 * upgrades, achievements) from the Banco lists, and starts the achievement and timed-upgrade
 * checks. Public update methods redraw the balance and rows and advance the Banco, and other
 * public methods show or hide the timed-upgrade button and the tutorial notes. mListaElemView is
 * the shared state: each tab click replaces it with the visible tab's rows, so per-second updates
 * and Recalcular only touch that tab. mMelloraTemporalActiva holds the running timed upgrade, and
 * while it is set the button counts down.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour{
	/// <summary>
	/// Set in Start from GameManager.sInstance. It supplies language texts, saved extra data and
	/// analytics, so it is null until Start has run.
	/// </summary>
	protected GameManager mGameManager; 
    protected Button mButtonContratacion, mButtonMelloras, mButtonLogros, mButtonCompartir, mButtonClick, mButtonEquivalencias;
	public Button mButtonMelloraTemporal;
    protected Text mTextDinero;
	protected Scrollbar mScrollbar;
	protected ScrollRect mScrollrect;
    /// <summary>
    /// Holds the rows of the tab on screen. Start fills it from the template scroll view, and each
    /// tab click then replaces it with that tab's rows.
    /// </summary>
    protected UITabElemento[] mListaElemView;
    public Sprite mSpriteIzquierdaNormal, mSpriteIzquierdaSelec, mSpriteDerechaNormal, mSpriteDerechaSelec;
    public Sprite mSpriteNormalNormal, mSpriteNormalSelec;
    /// <summary>
    /// CambiarBilletePrincipal indexes these up to 18, so this array needs at least 19 sprites. It
    /// reads mEfectosBillete at indices 1 to 4.
    /// </summary>
    public Sprite[] mBilletes;
    public Material[] mEfectosBillete;
    protected GameObject mGameObjectScrollView;
    protected ParticleSystem mEmisorBillete;
    protected GameObject mTabContratos, mTabMelloras, mTabLogros;
    /// <summary>
    /// Holds the running timed upgrade, or null when none runs. While it is non-null, the
    /// per-second update counts it down and CheckMostrarMelloraTemporal schedules nothing.
    /// </summary>
    protected MelloraTemporal mMelloraTemporalActiva;
    /// <summary>
    /// When true, the timed-upgrade button opens an election popup through PopEleccion instead of
    /// offering a random timed upgrade.
    /// </summary>
    public bool mActivadaEleccion;

    protected AudioSource mRecolectarSonido;

    public Text mTextoSegundos;
    public GameObject mAvisoRecoleccion;
	/// <summary>
	/// Order matters. Slots 0 to 5 carry the texts tutorial_billete, tutorial_contrato,
	/// tutorial_recolectar, tutorial_cheque, tutorial_especial and tutorial_mejoras. Slot 6 holds
	/// the certificate, 7 the minigames note and 8 the Hell note, so the list needs at least nine
	/// entries.
	/// </summary>
	public List<Tutorial> mTutoriales;

	public GameObject mMiniJuegoWC; 
	public GameObject mMiniJuegoApilado; 
    public GameObject mOpciones;
    public GameObject mPopupFinMiniJuego;
    public GameObject mPanelInferno;
    public GameObject mButtonInferno;

    public GameObject mPanelSoccer;
    public GameObject mPanelSoccerDescargado;
    public GameObject mPanelLotb;
    public GameObject mPanelLotbDescargado;


    // Use this for initialization
    virtual public void Start(){
		// Registers with the GameManager singleton first, so GameManager can reach this UI from
		// then on.
		mGameManager = GameManager.sInstance;
		mGameManager.SetUIManager (this);

		// Children are matched by object name, and a button whose name matches none of these is
		// ignored. The tab methods and the emitter lookup below need all six buttons to exist.
		foreach (Button button in this.GetComponentsInChildren<Button> ()) {
			if (button.name == "ButtonContratacion") {
				mButtonContratacion = button;
				mButtonContratacion.onClick.AddListener(() => OnClickTabContratacion());
				// Each tab caption comes from the language table by key.
				mButtonContratacion.GetComponentInChildren<Text> ().text = mGameManager.GetIdioma().GetTexto ("contratos");
			}
			else if (button.name == "ButtonMelloras") {
				mButtonMelloras = button;
				mButtonMelloras.onClick.AddListener(() => OnClickTabMelloras());
				mButtonMelloras.GetComponentInChildren<Text> ().text = mGameManager.GetIdioma().GetTexto ("mejoras");
			}
			else if (button.name == "ButtonLogros") {
                mButtonLogros = button;
				mButtonLogros.onClick.AddListener(() => OnClickTabLogros());
				mButtonLogros.GetComponentInChildren<Text> ().text = mGameManager.GetIdioma().GetTexto ("logros");
			}else if (button.name == "ButtonCompartir") {
                mButtonCompartir = button;
				// The button named ButtonCompartir opens the options panel.
				mButtonCompartir.onClick.AddListener(() => OnClickButtonOpciones());
			}else if (button.name == "ButtonClick") {
                mButtonClick = button;
                mButtonClick.onClick.AddListener(() => OnClickSaco());
			}
            else if (button.name == "ButtonEquivalencias")
            {
                mButtonEquivalencias = button;
                mButtonEquivalencias.onClick.AddListener(() => OnClickAbrirPanelEquivalencias());
            }
        }

        // mButtonMelloraTemporal is assigned in the Inspector rather than found by name like the
        // others.
        mButtonMelloraTemporal.onClick.AddListener(() => OnClickMelloraTemporal());

        foreach (Text text in this.GetComponentsInChildren<Text> ()) {
			if (text.name == "TextDinero") {
				mTextDinero = text;
			}else if(text.name == "TextoAviso"){
				text.text = mGameManager.GetIdioma ().GetTexto ("contratos_sin_recolectar");
			}
		}
                
		

		mScrollbar = GetComponentInChildren<Scrollbar> ();
		mScrollrect = GetComponentInChildren<ScrollRect> ();
		// The object tagged ContentView is the template that CargarTabs clones. Its own rows form
		// the first mListaElemView until a tab is chosen.
		mGameObjectScrollView = GameObject.FindGameObjectWithTag ("ContentView");
        mListaElemView = mGameObjectScrollView.GetComponentsInChildren<UITabElemento> ();
		Banco banco = GameManager.GetBanco ();
		GameManager.sInstance.StartCronjobs ();
        bool encontradoMelloraTemporalActiva = false;
        // If more than one saved timed upgrade has mEstado true, the last one in the list becomes
        // the active one.
        if (GameManager.GetBanco().mMellorasTemporales != null)
        {
            for (int i = 0; i < GameManager.GetBanco().mMellorasTemporales.Count; i++)
            {
                if (GameManager.GetBanco().mMellorasTemporales[i].mEstado)
                {
                    mMelloraTemporalActiva = GameManager.GetBanco().mMellorasTemporales[i];  
                }
            }
        }
        // This lookup needs ButtonClick to have been found in the loop above.
        mEmisorBillete = mButtonClick.GetComponent<ParticleSystem> ();
        mRecolectarSonido = GetComponent<AudioSource>();

        // Single-core devices skip the note button animation.
        if (SystemInfo.processorCount == 1)
        {
            mButtonClick.GetComponent<Animator>().enabled = false;
        }

        // crear componentes
        CargarTabs();
		// Runs after the active upgrade search, so a new offer is scheduled only when no saved
		// upgrade is running.
		CheckMostrarMelloraTemporal ();
        // Started after CargarTabs because checkLogros reads mTabLogros.
        StartCoroutine(checkLogros());
        Debug.Log("Acumulado " + GameManager.GetBanco().GetBoteAcumulado());
        checkBotonInferno();
    }

    /// <summary>
    /// Until the Hell tutorial is seen, the button appears only when element 24 is unlocked or the
    /// level is above 1, and then the tutorial shows as well. Showing the tutorial marks it seen,
    /// so later calls just show the button. In any other case the button's active state is left
    /// unchanged.
    /// </summary>
    public virtual void checkBotonInferno()
    {
        if (!mGameManager.mSaveDatosExtra.mTutorialHellVisto)
        {
            if (GameManager.GetBanco().mElementos[24].IsDesbloqueado() || GameManager.GetBanco().mNivel > 1)
            {
                MostrarTutoHell();
                mButtonInferno.gameObject.SetActive(true);
            }
        }
        else {
            mButtonInferno.gameObject.SetActive(true);
        }
    }
    
    /// <summary>
    /// After the initial wait, it binds each achievement row to the Banco achievement at the same
    /// index and runs the initial achievement update. It then checks achievement states every 10 s
    /// for as long as the coroutine lives. The list must hold at least as many entries as there are
    /// rows.
    /// </summary>
    public IEnumerator checkLogros()
    {
        // Inicio de comprobación de logros despues de 2 segundos
        yield return new WaitForSeconds(2);
        for (int i = 0; i < mTabLogros.GetComponentsInChildren<UITabElemento>().Length; i++)
        {
            mTabLogros.GetComponentsInChildren<UITabElemento>()[i].SetLogro(this.mGameManager, GameManager.GetBanco().GetLogros()[i]);
        }
        GameManager.GetBanco().OnUpdateInicialLogros();

        while (true)
        {
            yield return new WaitForSeconds(10);
            GameManager.GetBanco().OnComprobarEstadosLogros();
        }
    }

    /// <summary>
    /// Fills the certificate in tutorial slot 6 with the achievement and shows it.
    /// </summary>
    public void MostrarLogro(Logro l)
    {
        mTutoriales[6].GetComponent<Certificado>().Rellenar(l);
        mTutoriales[6].gameObject.SetActive(true);
    }

	// Comprobación de melloras temporales. Al principio se comprobará: aleatorio entre 5 y 10 segundos y luego el resto
	public void CheckMostrarMelloraTemporal() {
		// Only acts when no timed upgrade is running. It hides the button and asks GameManager for
		// a countdown whose length is picked below.
		if (mMelloraTemporalActiva == null) {
			mButtonMelloraTemporal.gameObject.SetActive (false);
            System.Random random = new System.Random();
            // mTimeUltimaMellora is a saved date string read with DateTime.Parse. The elapsed time
            // is measured against local time.
            double numeroDeSegundosDesdeUltimaMejora = (DateTime.Now - DateTime.Parse(GameManager.GetBanco().mTimeUltimaMellora)).TotalSeconds;
            // If more than 140 s have passed, the wait is 5 to 9 s, because Random.Next excludes
            // its upper bound. Otherwise the lower bound shrinks as time passes: 30 s elapsed
            // gives Next(100, 150), so 100 to 149 s.
            if (numeroDeSegundosDesdeUltimaMejora > 140)
            {
                mGameManager.IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal(random.Next(5, 10));
            }
            else {
                mGameManager.IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal(random.Next((int)(130-numeroDeSegundosDesdeUltimaMejora), 150));
            }
		}
	}

    /// <summary>
    /// Uses the GameManager passed in for the text rather than mGameManager.
    /// </summary>
    public void MostrarTutoBillete(GameManager tgame)
    {
        mTutoriales[0].gameObject.SetActive(true);
        mTutoriales[0].GetComponentInChildren<Text>().text = tgame.GetIdioma().GetTexto("tutorial_billete");
    }

    /// <summary>
    /// Hides the note tutorial, because the contract tutorial takes its place.
    /// </summary>
    public void MostrarTutoContrato() {
        mTutoriales[0].gameObject.SetActive(false);
        mTutoriales[1].gameObject.SetActive(true);
        mTutoriales[1].GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("tutorial_contrato");
    }

    /// <summary>
    /// Each round waits 25 s, plus 20 s more while the contract or collect tutorial is open. Once
    /// neither is open, it shows tutorial 7, clears the saved first-time flag and ends.
    /// </summary>
    public IEnumerator MostrarTutoMinijuegos() {
        while (true)
        {
            // Damos 25 segundos para ver si el usuario no tiene otros minijuegos. Si los tiene damos el tutorial de minijuegos desbloqueados. 
            yield return new WaitForSeconds(25);

            if (mTutoriales[1].isActiveAndEnabled || mTutoriales[2].isActiveAndEnabled)
            {
                // Aun NO hemos llegado al final del tutorial de contratos y recolecciones. 
                yield return new WaitForSeconds(20);
            }
            else {
                // Hemos llegado al final del tutorial de contratos y recolecciones. Ya puede ver el tuto de minijuegos
                mTutoriales[7].gameObject.SetActive(true);
                mTutoriales[7].GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("tutorial_minijuegos");
                mGameManager.mSaveDatosExtra.mPrimeraVezTutoMinijuegos = false;
                break;
            }
        }
    }

	/// <summary>
	/// Polls each second while any of tutorials 0 to 3 is open. Once all are closed, it waits 40 s
	/// and shows tutorial 4 without checking the others again, then clears the Banco first-time
	/// flag.
	/// </summary>
	public IEnumerator MostrarTutoEspecial() {
		while (true)
        {
            // Comprobamos que solo mostramos el especial si ese tuto no esta activo 
            if (mTutoriales[0].isActiveAndEnabled || mTutoriales[1].isActiveAndEnabled || mTutoriales[2].isActiveAndEnabled || mTutoriales[3].isActiveAndEnabled)
			{
				yield return new WaitForSeconds(1);
			}
			else
			{
                // Esperamos 40s porque es el consejo mas ultimo
				yield return new WaitForSeconds(40);
				mTutoriales[4].gameObject.SetActive(true);
				mTutoriales[4].GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("tutorial_especial");
				GameManager.GetBanco().mPrimeraVezEspecial = false;
				break;
			}
		}
	}

	/// <summary>
	/// Polls in 1 s steps until tutorials 0, 1, 3 and 4 are all closed. It then shows tutorial 2
	/// and clears its first-time flag.
	/// </summary>
	public IEnumerator MostrarTutoRecolectar(){
		while (true)
		{
			// Comprobamos que solo mostramos el de recoleccion si ese tuto no esta activo 
			if (mTutoriales[0].isActiveAndEnabled || mTutoriales[1].isActiveAndEnabled || mTutoriales[3].isActiveAndEnabled || mTutoriales[4].isActiveAndEnabled)
			{
				yield return new WaitForSeconds(1);
			}
			else
			{
				mTutoriales[2].gameObject.SetActive(true);
				mTutoriales[2].GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("tutorial_recolectar");
				GameManager.GetBanco().mPrimeraVezRecolectar = false;
				break;
			}
		}
	}

	/// <summary>
	/// Uses 10 s steps and waits on tutorials 0, 1, 2 and 4. It also keeps waiting while
	/// mGameManager is null, which holds until Start has run.
	/// </summary>
	public IEnumerator MostrarTutoCheque(){
		while (true)
		{
			// Comprobamos que solo mostramos el del cheque si ese tuto no esta activo 
			if (mTutoriales[0].isActiveAndEnabled || mTutoriales[1].isActiveAndEnabled || mTutoriales[2].isActiveAndEnabled || mTutoriales[4].isActiveAndEnabled)
			{
                yield return new WaitForSeconds(10);
			}
			else
			{
                if (mGameManager != null)
                {
                    mTutoriales[3].gameObject.SetActive(true);
                    mTutoriales[3].GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("tutorial_cheque");
                    GameManager.GetBanco().mPrimeraVezCheque = false;
                    break;
                }
                else {
                    yield return new WaitForSeconds(10);
                }
			}
		}
	}

	/// <summary>
	/// Same pattern as MostrarTutoCheque but for tutorial 5. It waits on tutorials 1 to 4, not on
	/// 0.
	/// </summary>
	public IEnumerator MostrarTutoMelloras(){
		while (true)
		{
			// Comprobamos que solo mostramos el de mejoras si ese tuto no esta activo 
			if (mTutoriales[4].isActiveAndEnabled || mTutoriales[1].isActiveAndEnabled || mTutoriales[3].isActiveAndEnabled || mTutoriales[2].isActiveAndEnabled)
			{
				yield return new WaitForSeconds(10);
			}
			else
			{
                if (mGameManager != null)
                {
                    mTutoriales[5].gameObject.SetActive(true);
                    mTutoriales[5].GetComponentInChildren<Text>().text = mGameManager.GetIdioma().GetTexto("tutorial_mejoras");
                    GameManager.GetBanco().mPrimeraVezMelloras = false;
                    break;
                }
                else
                {
                    yield return new WaitForSeconds(10);
                }
			}
		}
	}

    /// <summary>
    /// Marks the Hell tutorial as seen in the saved extra data as soon as it is shown.
    /// </summary>
    public void MostrarTutoHell()
    {
        mTutoriales[8].gameObject.SetActive(true);
        GameManager.sInstance.mSaveDatosExtra.mTutorialHellVisto = true;
    }

    /// <summary>
    /// Shows the uncollected-contracts notice with its localized text. RecoleccionFinalizada hides
    /// it again.
    /// </summary>
    public void RecoleccionLista() {
		mAvisoRecoleccion.SetActive (true);
		mAvisoRecoleccion.GetComponentInChildren<Text> ().text = mGameManager.GetIdioma ().GetTexto ("contratos_sin_recolectar");
	}

	public void RecoleccionFinalizada() {
		mAvisoRecoleccion.SetActive (false);
	}

	/// <summary>
	/// Writes the bank balance in short form through MoneyToString. It needs mTextDinero to have
	/// been found in Start.
	/// </summary>
	public void MostrarBote() {
        mTextDinero.text = MoneyToString(GameManager.GetBanco ().GetDineroBanco());
	}
	/// <summary>
	/// Each call advances the Banco by one second before redrawing, so this is meant to run once
	/// per second. The contract tutorial check reads the first row of whichever tab is current and
	/// is skipped in the scene named Hell.
	/// </summary>
	public void ActualizarUIPorSegundo() {
		GameManager.GetBanco ().OnUpdatePorSegundo ();
		// Actualizamos el texto del bote 
		MostrarBote ();
		// Actualizamos el tiempo de recoleccion y los precios de los elementos
		if (mListaElemView != null && mListaElemView.Length > 0)
        {
            if(mListaElemView[0].IsMostrarTutoContrato()){
				if (!String.Equals (SceneManager.GetActiveScene ().name, "Hell")) {
					MostrarTutoContrato ();
				}
			}
            for (int i = 0; i < mListaElemView.Length; i++)
            {
                mListaElemView[i].ActualizarSegundo();
            }
        }

		// Actualizamos la mellora temporal
		UpdatePorcentajeBotonMelloraTemporal();
	}
	/// <summary>
	/// Only refreshes element states in the Banco; nothing on screen is redrawn here.
	/// </summary>
	public void ActualizarUIPor10Segundos() {
		GameManager.GetBanco ().OnUpdateComprobarEstadosYBloqueadosNoMejorasNiLogros ();
	}


	/// <summary>
	/// Asks every row of the current tab to recompute. It does nothing while mListaElemView is
	/// null.
	/// </summary>
	public void Recalcular() {
		if (mListaElemView != null)
		{
        	for (int i = 0; i < mListaElemView.Length; i++)
        	{
            	mListaElemView[i].Recalcular();
            }
        }
    }

	public UITabElemento[] getTabElementos() {
		return mListaElemView;
	}

    /// <summary>
    /// Shows the end-of-game alert and then advances the Banco a level. UIAlert.Start is called
    /// directly so its set-up runs before SetTexto, rather than later when Unity would call it. The
    /// close button's listeners are replaced, so closing runs only FinJuegoRecalcular.
    /// </summary>
    public void FinJuego() {
        GameObject prefab = (GameObject)Resources.Load("UI/AlertUI2", typeof(GameObject));
        prefab = Instantiate(prefab);
        UIAlert script = prefab.GetComponentInChildren<UIAlert>();
        script.Start();
        script.SetTexto(mGameManager.GetIdioma().GetTexto("fin_partida"));

        GameManager.GetBanco().AvanzarDeNivel();
        script.mButtonCerrar.onClick.RemoveAllListeners();
        script.mButtonCerrar.onClick.AddListener(() => FinJuegoRecalcular());
    }

    /// <summary>
    /// The first tab click points mListaElemView at the contract rows, which are then locked and
    /// refreshed. The second click reruns the tab set-up with their new state.
    /// </summary>
    public void FinJuegoRecalcular() {
        // Bajar el corcho
        OnClickTabContratacion();

        if (mListaElemView != null)
        {
            for (int i = 0; i < mListaElemView.Length; i++)
            {
                UITabElemento element = mListaElemView[i];
                element.SetEstadoBloqueadoElemento(true);
                element.ActualizarSegundo();
            }
        }

        OnClickTabContratacion();
    }

	public void LanzarContratoTemporal() {
		
	}

    // Creamos los objetos contrato/mellora dentro de la scroll view
    private void CargarTabs()
    {
		// All three copies are cloned from the template before any is parented under it, so each
		// copy holds only the template's own children.
		mTabContratos = Instantiate(mGameObjectScrollView, mGameObjectScrollView.transform.position, mGameObjectScrollView.transform.rotation);
		mTabMelloras = Instantiate(mGameObjectScrollView, mGameObjectScrollView.transform.position, mGameObjectScrollView.transform.rotation);
        mTabLogros = Instantiate(mGameObjectScrollView, mGameObjectScrollView.transform.position, mGameObjectScrollView.transform.rotation);

		mTabContratos.transform.SetParent(mGameObjectScrollView.transform);
		// Scale is reset after SetParent, because reparenting keeps the world scale by default.
		mTabContratos.transform.localScale = new Vector3(1, 1, 1);
		mTabMelloras.transform.SetParent(mGameObjectScrollView.transform);
		mTabMelloras.transform.localScale = new Vector3(1, 1, 1);
        mTabLogros.transform.SetParent(mGameObjectScrollView.transform);
        mTabLogros.transform.localScale = new Vector3(1, 1, 1);

		// Contract rows start at element index 1, so n elements give n-1 rows and a single element
		// gives none.
		if (GameManager.GetBanco().GetElementos() != null && GameManager.GetBanco().GetElementos().Count>1) {
            // Empezamos en i = 1 porque el primero elemento es el billete ($) que no viene en un prefab UI
			for (int i = 1; i < GameManager.GetBanco().GetElementos().Count; i++) {
				GameObject prefab = (GameObject)Resources.Load ("UI/ElementoTienda", typeof(GameObject)); 
				prefab = Instantiate (prefab, mTabContratos.transform.position, mTabContratos.transform.rotation);
				prefab.transform.SetParent (mTabContratos.transform);
				prefab.GetComponent<RectTransform> ().localScale = new Vector3 (0.7636349f, 0.01695131f, 1);
                // Start is called directly so the row's references exist before SetElemento fills
                // it.
                prefab.GetComponent<UITabElemento> ().Start ();
                prefab.GetComponent<UITabElemento> ().SetElemento (GameManager.GetBanco().GetElementos()[i]);
			}
		}
		if (GameManager.GetBanco().GetMelloras() != null && GameManager.GetBanco().GetMelloras().Count>0) {
			for (int i = 0; i < GameManager.GetBanco().GetMelloras().Count; i++) {
				GameObject prefab = (GameObject)Resources.Load ("UI/ElementoTienda", typeof(GameObject)); 
				prefab = Instantiate (prefab, mTabMelloras.transform.position, mTabMelloras.transform.rotation);
				prefab.transform.SetParent (mTabMelloras.transform);
				prefab.GetComponent<RectTransform> ().localScale = new Vector3 (0.7636349f, 0.01695131f, 1);
                prefab.GetComponent<UITabElemento> ().Start ();
                prefab.GetComponent<UITabElemento> ().SetMellora( GameManager.GetBanco().GetMelloras()[i]);
			}
		}
        // Achievement rows follow the Banco order here. checkLogros and the achievements tab later
        // rebind them by index.
        if (GameManager.GetBanco().GetLogros() != null && GameManager.GetBanco().GetLogros().Count > 0)
        {
            for (int i = 0; i < GameManager.GetBanco().GetLogros().Count; i++)
            {
                GameObject prefab = (GameObject)Resources.Load("UI/ElementoTienda", typeof(GameObject));
                prefab = Instantiate(prefab, mTabLogros.transform.position, mTabLogros.transform.rotation);
                prefab.transform.SetParent(mTabLogros.transform);
                prefab.GetComponent<RectTransform>().localScale = new Vector3(0.7636349f, 0.01695131f, 1);
                UITabElemento script = prefab.GetComponent<UITabElemento>();
                script.Start();
                script.SetLogro(this.mGameManager, GameManager.GetBanco().GetLogros()[i]);
            }
        }
        // Leaves the contracts tab selected and mListaElemView set to its rows.
        OnClickTabContratacion();
    }

    /// <summary>
    /// Registers the click in the Banco, emits note particles from the button and redraws the
    /// balance at once instead of waiting for the next per-second update.
    /// </summary>
    private void OnClickSaco() {
		GameManager.GetBanco ().OnClickSaco ();
		mGameManager.EmitirBilletes (mEmisorBillete);
		MostrarBote ();
    }

	/// <summary>
	/// Opens the share popup and logs the screen name Compartir through
	/// mGameManager.googleAnalytics.
	/// </summary>
	public virtual void OnClickCompartir () {
        GameObject prefab = (GameObject)Resources.Load("UI/PopupCompartir", typeof(GameObject));
        prefab = Instantiate(prefab);

        mGameManager.googleAnalytics.LogScreen("Compartir");
    }

    /// <summary>
    /// Init runs every time the panel opens.
    /// </summary>
    public void OnClickButtonOpciones() {
        mOpciones.SetActive(true);
        mOpciones.GetComponent<UIOpciones>().Init();
    }





    private void CrearElementosTab(int cantidad) {
    }

	/// <summary>
	/// Refreshes element states, marks the left tab sprite as selected and shows only the contracts
	/// copy. It points mListaElemView at that copy's rows before Recalcular, so those rows are the
	/// ones recomputed. The y position is written both before and after Recalcular, so it is -4141
	/// when the method returns.
	/// </summary>
	protected virtual void OnClickTabContratacion () {
		// Actualizar elementos en concreto que hacen referencia a los logros, elementos y melloras
		GameManager.GetBanco().OnUpdateComprobarEstadosYBloqueadosNoMejorasNiLogros();

        mButtonContratacion.image.sprite = mSpriteIzquierdaSelec;
        mButtonMelloras.image.sprite = mSpriteNormalNormal;
        mButtonLogros.image.sprite = mSpriteDerechaNormal;
        mTabContratos.gameObject.SetActive (true);
		mTabLogros.gameObject.SetActive (false);
		mTabMelloras.gameObject.SetActive (false);
		mListaElemView = mTabContratos.GetComponentsInChildren<UITabElemento>();

		// Subimos la scroll view
		mGameObjectScrollView.transform.localPosition = new Vector3(mGameObjectScrollView.transform.localPosition.x, -4141, mGameObjectScrollView.transform.localPosition.z);
        // Ponemos la barra arriba del todo
        mScrollbar.value = 1;
        mGameManager.googleAnalytics.LogScreen("Contratos");
        Recalcular ();
		mGameObjectScrollView.transform.localPosition = new Vector3(mGameObjectScrollView.transform.localPosition.x, -4141, mGameObjectScrollView.transform.localPosition.z);

	}

    /// <summary>
    /// Refreshes upgrade states in the Banco first, selects the middle sprite and moves the view to
    /// the upgrades y position. No Recalcular runs for this tab.
    /// </summary>
    private void OnClickTabMelloras() {
		GameManager.GetBanco().OnComprobarEstadosMelloras ();
        mButtonContratacion.image.sprite = mSpriteIzquierdaNormal;
        mButtonMelloras.image.sprite = mSpriteNormalSelec;
        mButtonLogros.image.sprite = mSpriteDerechaNormal;
        mTabContratos.gameObject.SetActive (false);
        mTabLogros.gameObject.SetActive (false);
        mTabMelloras.gameObject.SetActive (true);
		mListaElemView = mTabMelloras.GetComponentsInChildren<UITabElemento>();
		// Scroll a top
		mScrollbar.value = 1;
		// Bajamos la scroll view melloras
		mGameObjectScrollView.transform.localPosition = new Vector3(mGameObjectScrollView.transform.localPosition.x, -4652, mGameObjectScrollView.transform.localPosition.z);
        mGameManager.googleAnalytics.LogScreen("Melloras");
    }

    /// <summary>
    /// Sorts the Banco achievement list with its default comparer. It then rebinds each row to the
    /// entry at the same index, so the rows show the sorted order.
    /// </summary>
    private void OnClickTabLogros(){
        mButtonContratacion.image.sprite = mSpriteIzquierdaNormal;
        mButtonMelloras.image.sprite = mSpriteNormalNormal;
        mButtonLogros.image.sprite = mSpriteDerechaSelec;
        mTabContratos.gameObject.SetActive(false);
		mTabLogros.gameObject.SetActive(true);
		mTabMelloras.gameObject.SetActive(false);
        mListaElemView = mTabLogros.GetComponentsInChildren<UITabElemento>();
		if (GameManager.GetBanco ().GetLogros () != null) {
			GameManager.GetBanco ().GetLogros ().Sort ();
		}
		for (int i = 0; i < mTabLogros.GetComponentsInChildren<UITabElemento>().Length; i++)
		{
			mTabLogros.GetComponentsInChildren<UITabElemento>()[i].SetLogro(this.mGameManager, GameManager.GetBanco().GetLogros()[i]);
		}
		// Scroll a top
		mScrollbar.value = 1;
		// Bajamos la scroll view
		mGameObjectScrollView.transform.localPosition = new Vector3(mGameObjectScrollView.transform.localPosition.x, -7463, mGameObjectScrollView.transform.localPosition.z);
        mGameManager.googleAnalytics.LogScreen("Logros");
    }

    public void setTamanoScroll(int numElementos) {
	}

	/// <summary>
	/// A null mNombre means no election is available, and only a warning is logged. Otherwise the
	/// button component is disabled so it takes no more clicks, and the popup's Start is called
	/// before MostrarMensaje.
	/// </summary>
	public void PopEleccion(){
		Eleccions elegido = GameManager.GetBanco().GetEleccionRandom();
		if (elegido.mNombre != null) {
			// deshabilitar boton UI
			mButtonMelloraTemporal.enabled = false;
			// Lanzar popup UI
			GameObject prefab = (GameObject)Resources.Load("UI/PopupEleccion", typeof(GameObject));
			prefab = Instantiate(prefab);
			UIPopupEleccion script = prefab.GetComponentInChildren<UIPopupEleccion>();
			script.Start ();
			script.MostrarMensaje (elegido);
		} else {
			Debug.LogWarning ("No eleccion");
		}
	}

	/// <summary>
	/// Two modes set by mActivadaEleccion: normally a random timed upgrade is offered in a popup,
	/// otherwise PopEleccion runs. When a choice is shown the button is disabled. When there is
	/// none, only a warning is logged and the button stays usable.
	/// </summary>
	public void OnClickMelloraTemporal() {
		if (!mActivadaEleccion)
		{
			MelloraTemporal elegido = GameManager.GetBanco().GetMelloraTemporalRandom();
			if (elegido != null) {
				// deshabilitar boton UI
				mButtonMelloraTemporal.enabled = false;
				// Lanzar popup UI
				GameObject prefab = (GameObject)Resources.Load("UI/PopupMelloraTemporal", typeof(GameObject));
				prefab = Instantiate(prefab);
				UIPopupMelloras script = prefab.GetComponentInChildren<UIPopupMelloras>();
				script.MostrarMensaje (elegido);

                mGameManager.googleAnalytics.LogScreen("MelloraTemporal");
            }
			else {
				Debug.LogWarning ("No mellora temporal");
			}
		}
		else { //Usamos comunmente la mellora temporal
			PopEleccion ();
		}
	}

	// Al finalizar el tiempo de una mellora temporal se lanzará esta funcion para que el usuario pueda iniciar una nueva mellora temporal
	public void MostrarBotonNuevaMelloraTemporal() {
		// Clearing the active upgrade first stops the countdown in
		// UpdatePorcentajeBotonMelloraTemporal. The button then gets the dice sprite, full fill,
		// empty seconds text and plays its particles.
		mMelloraTemporalActiva = null;
		mButtonMelloraTemporal.gameObject.SetActive (true);
		mButtonMelloraTemporal.enabled = true;
		mButtonMelloraTemporal.image.sprite = (Sprite)Resources.Load("UI/Sprites/icons/Dados_Boton", typeof(Sprite));
		mButtonMelloraTemporal.GetComponent<ParticleSystem>().Play();
		mButtonMelloraTemporal.image.fillAmount = 1;
		mTextoSegundos.text = string.Empty;

		// The special tutorial is queued the first time an offer appears. MostrarTutoEspecial
		// clears the flag when it shows.
		if (GameManager.GetBanco ().mPrimeraVezEspecial) {
			StartCoroutine(MostrarTutoEspecial());

		}
	}
	// Al comenzar la ejecucion del cronometro de una mellora temporal se lanzará esta funcion para que el boton muestre sprite y estado
	public void MostrarBotonActualMelloraTemporal(MelloraTemporal mellora)	{
		// The button stays visible but disabled while the upgrade runs, with its sprite loaded by
		// the upgrade's mImagen name. Storing the upgrade starts the per-second countdown.
		mButtonMelloraTemporal.gameObject.SetActive (true);
		mButtonMelloraTemporal.enabled = false;
		mButtonMelloraTemporal.image.sprite = (Sprite)Resources.Load("UI/Sprites/icons/MellorasTemporales/" + mellora.mImagen, typeof(Sprite));
		mMelloraTemporalActiva = mellora;
        mTextoSegundos.text = string.Empty;
	}
	//Ocultar mellora temporal cuando finalice el timer de activacion
	public void OcultarBotonMelloraTemporal() {
		// After the button is cleared and hidden, the Banco rechecks element states.
		mMelloraTemporalActiva = null;
		mButtonMelloraTemporal.enabled = false;
		mButtonMelloraTemporal.gameObject.SetActive (false);
        mTextoSegundos.text = string.Empty;
		GameManager.GetBanco ().OnUpdateComprobarEstadosYBloqueadosNoMejorasNiLogros ();
	}
	// Cronometro que tiene el boton para que al finalizar el tiempo el boton se transforme de buton mellora temporal en boton de nueva mellora temporal
	public void UpdatePorcentajeBotonMelloraTemporal(){
        // Elapsed seconds are truncated to whole seconds, and the fill falls from 1 to 0 over
        // GetTiempo. A 60 s upgrade started 15 s ago gives fill 0.75 and text 45. At 60 s the
        // remaining count is 0 and the button is hidden.
        if (mMelloraTemporalActiva != null) {
			int timeTranscurrido = (int)(DateTime.Now - DateTime.Parse(mMelloraTemporalActiva.mTiempoActivacion)).TotalSeconds;
			float porcentajeTranscurrido = ((float)timeTranscurrido / mMelloraTemporalActiva.GetTiempo ());
			mButtonMelloraTemporal.image.fillAmount = 1 - porcentajeTranscurrido;
			int numeroDeSegundos = (int)(mMelloraTemporalActiva.GetTiempo () - timeTranscurrido);
            if (numeroDeSegundos > 0)
            {
                mTextoSegundos.text = numeroDeSegundos.ToString();
            }
            else {
				OcultarBotonMelloraTemporal ();
			}
		}
	}

    /// <summary>
    /// Picks the note sprite by strict upper bounds: under 4 gives index 0, under 9 index 1, and so
    /// on up to under 110000000 for index 18. From sprite 4 on, the particle material is also set:
    /// material 1 for sprites 4 to 7, 2 for 8 to 12, 3 for 13 to 16 and 4 for 17 and 18. For
    /// example, 50 gives sprite 4 and material 1. Values of 110000000 or more, or a null
    /// mButtonClick, change nothing.
    /// </summary>
    public void CambiarBilletePrincipal(ulong mellora) {
        if (mButtonClick != null) {
            if (mellora < 4) {
                mButtonClick.image.sprite = mBilletes[0];
            } else if (mellora < 9) {
                mButtonClick.image.sprite = mBilletes[1];
            } else if (mellora < 19) {
                mButtonClick.image.sprite = mBilletes[2];
            }
            else if (mellora < 49)
            {
                mButtonClick.image.sprite = mBilletes[3];
            }
            else if (mellora < 99)
            {
                mButtonClick.image.sprite = mBilletes[4];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[1];
            }
            else if (mellora <199)
            {
                mButtonClick.image.sprite = mBilletes[5];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[1];
            }
            else if (mellora < 499)
            {
                mButtonClick.image.sprite = mBilletes[6];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[1];
            }
            else if (mellora < 999)
            {
                mButtonClick.image.sprite = mBilletes[7];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[1];
            }
            else if (mellora < 4999)
            {
                mButtonClick.image.sprite = mBilletes[8];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[2];
            }
            else if (mellora < 9999)
            {
                mButtonClick.image.sprite = mBilletes[9];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[2];
            }
            else if (mellora < 20000)
            {
                mButtonClick.image.sprite = mBilletes[10];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[2];
            }
            else if (mellora < 60000)
            {
                mButtonClick.image.sprite = mBilletes[11];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[2];
            }
            else if (mellora < 110000)
            {
                mButtonClick.image.sprite = mBilletes[12];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[2];
            }
            else if (mellora < 600000)
            {
                mButtonClick.image.sprite = mBilletes[13];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[3];
            }
            else if (mellora < 1100000)
            {
                mButtonClick.image.sprite = mBilletes[14];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[3];
            }
            else if (mellora < 6000000)
            {
                mButtonClick.image.sprite = mBilletes[15];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[3];
            }
            else if (mellora < 11000000)
            {
                mButtonClick.image.sprite = mBilletes[16];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[3];
            }
            else if (mellora < 60000000)
            {
                mButtonClick.image.sprite = mBilletes[17];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[4];
            }
            else if (mellora < 110000000)
            {
                mButtonClick.image.sprite = mBilletes[18];
                mButtonClick.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = mEfectosBillete[4];
            }
        }
    }
    
    /// <summary>
    /// Hides AdmobManager's banner before the equivalences popup is created.
    /// </summary>
    private void OnClickAbrirPanelEquivalencias() {
        GameObject prefab = (GameObject)Resources.Load("UI/PopupEquivalencias", typeof(GameObject));
        AdmobManager.sInstance.OcultarBanner();
        prefab = Instantiate(prefab);
        
    }

    /// <summary>
    /// Shortens an amount to one decimal plus a suffix, truncating rather than rounding. Amounts up
    /// to 1000 are shown whole, so 1000 stays 1000 while 1001 becomes 1.0K. Each band divides by a
    /// tenth of its unit and splits the result into whole and tenth digits: 12345 / 100 = 123 gives
    /// 12.3K, and 2500000 / 100000 = 25 gives 2.5M.
    /// </summary>
    public string MoneyToString(UInt64 cantidad) {

        StringBuilder builder = new StringBuilder();
        if (cantidad <= 1000)
        {
            return cantidad.ToString();
        }
        else if (cantidad < 1000000)
        {
            UInt64 parteEntera = cantidad / 100;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("K");
            return builder.ToString();
        }
        else if (cantidad < 1000000000)
        {
            UInt64 parteEntera = cantidad / 100000UL;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("M");
            return builder.ToString();
        }
        else if (cantidad < 1000000000000)
        {
            UInt64 parteEntera = cantidad / 100000000UL;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("B");
            return builder.ToString();
        }
        else if (cantidad < 1000000000000000)
        {
            UInt64 parteEntera = cantidad / 100000000000UL;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("T");
            return builder.ToString();
        }
        else if (cantidad < 1000000000000000000)
        {
            UInt64 parteEntera = cantidad / 100000000000000UL;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("Q");
            return builder.ToString();
        }
        else if (cantidad < 18446744073709541615UL)
        {
            // For example, 1000000000000000000 / 100000000000000000 = 10 gives 1.0P.
            UInt64 parteEntera = cantidad / 100000000000000000UL;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("P");
            return builder.ToString();
        }
        else {
            // Amounts at or above the bound above get the fixed text 18.4P, from 184 split into 18
            // and 4.
            UInt64 parteEntera = 184;
            builder.Append(parteEntera / 10);
            builder.Append(".");
            builder.Append(parteEntera % 10);
            builder.Append("P");
            return builder.ToString();
        }
    }

    /// <summary>
    /// Plays the collect sound only when the saved sound option is on.
    /// </summary>
    public void SonidoRecolectar() {
        if (mGameManager.mSaveDatosExtra.mSonido)
        {
            mRecolectarSonido.Play();
        }
    }
}
