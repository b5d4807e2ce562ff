/*
 * Keeps the running game's Banco state in a static field shared by all instances, and ties that
 * state to the rest of the app. It loads the bank from a binary save picked by the active scene
 * name ("Default" or "Hell"). It saves the bank every 90 seconds, on pause and on quit, and
 * creates or finds the language, quotes, notification, banner and UI managers the first time each
 * is asked for. Timed upgrades run as coroutines: one counts down the active upgrade, then another
 * waits 60 to 109 seconds before offering a new one. The pause and focus handlers keep that timer
 * and the offline production consistent while the app is suspended.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Threading;

public class GameManager : MonoBehaviour {

    //Creador de textos flotantes
    public FloatingTextCreator mCreadorTextos;

    //Referencia del banco
    protected static Banco mBanco;

    //Mánager de idiomas
    private static IdiomaManager mIdioma;

    //Mánager de citas
    private static CitasManager mCitas;

    //UIManager
    public static UIManager mUIManager;

    //Mánager de notificaciones
    private static NotificacionesManager mNotificaciones;

    //Mánager de banners
    private static BannerManager mBanner;

    //Analytics
    public GoogleAnalyticsV4 googleAnalytics;

    //Núcleos
    public int mNumNucelos;

    //Materiales de los efectos de billetes
    public Material billetePlataEfecto;
    public Material billeteOroEfecto;
    public Material billeteVioletaEfecto;
    public Material billeteRosaEfecto;

    //La mejora temporal activa
    public MelloraTemporal mMelloraActiva;

    //Corrutina de la cuenta atrás de la mejora temporal activa
    private Coroutine mCuentaAtrasMejora;

    //Variable de salvaguarda
    public SaveDatosExtra mSaveDatosExtra;

    //Última vez que el jugador vio la publi
    public string mUltimaVezPubli;

    //Intancia pop up recompensa juegos
    public GameObject mInstanciaPopUpRecompensaJuegos;

    //Indica que el Start ya se ha ejecutado
    public bool mStarted;

    /// <summary>
    /// Compared with the loaded bank's mCodVersion; any difference, higher or lower, makes the
    /// loaders call Actualizar on the bank.
    /// </summary>
    public readonly int mVersionActual = 9;

    //Singleton GameManager
    public static GameManager Instance;

    /// <summary>
    /// When Instance is null, finds the object named "GameManager", takes its component and clears
    /// the shared bank, so the next GetBanco reloads it from disk. Start assigns this instance, so
    /// the lookup only happens when something asks before Start has run.
    /// </summary>
    public static GameManager sInstance
    {
        get
        {
            if (Instance == null)
            {
                Instance = GameObject.Find("GameManager").GetComponent<GameManager>();
                Instance.ResetBanco();

            }
            return Instance;
        }
        set
        {
            Instance = value;
        }
    }

    /// <summary>
    /// Clears the bank, adds the banner manager and sets up language, analytics, screen and
    /// particle settings. It then starts the logo and autosave coroutines, checks the game rewards
    /// and shows the banner. mStarted is set last, so the focus handler ignores the focus event
    /// that arrives while the app is starting.
    /// </summary>
    void Start () {
        Debug.Log("BUSCA ANALYTICS");
        sInstance = this;

        // Dropping the shared bank makes the first GetBanco after Start load the save of the
        // current scene instead of reusing a bank built for another scene.
        mBanco = null;

        mBanner = gameObject.AddComponent<BannerManager>();

        //El idioma lo pongo en el start, por si el jugador abre el GameManager desde cero
        GetIdioma();

        //Analytics:
        googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();

        googleAnalytics.StartSession();
        // Logs one "Entrar" event for every run of Start.
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Entrar").SetEventAction("Entrar"));

        //Nucleos
        mNumNucelos = SystemInfo.processorCount;

        //Evitar que la UI se apague automáticamente
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Evitar la rotación de la pantalla
        Screen.autorotateToPortraitUpsideDown = false;

        //Efectos de partículas
        billetePlataEfecto = Resources.Load("Effects/Material/ParticleDollarPlata") as Material;
        billeteOroEfecto = Resources.Load("Effects/Material/ParticleDollarOro") as Material;
        billeteVioletaEfecto = Resources.Load("Effects/Material/ParticleDollarVioleta") as Material;
        billeteRosaEfecto = Resources.Load("Effects/Material/ParticleDollarRosa") as Material;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        StartCoroutine(QuitarLogo());

        //Ciclo cada x segundos para guardar los datos
        StartCoroutine(CorrutinaGuardar());

        CheckRecompensas();

       AdmobManager.sInstance.MostrarBanner();

        mStarted = true;        
    }

    void OnApplicationQuit()
    {

        // Also reached from Update when Escape is pressed, so that path saves the same way a
        // normal quit does.
        SaveData();

        //Analytics:
        if(googleAnalytics != null)
        {
            googleAnalytics.StopSession();
        }

    }

    /// <summary>
    /// On pause, saves, stops the upgrade countdown and switches the upgrade off without touching
    /// its stored time, then Recalcular drops its bonus. On resume, the seconds since
    /// mTiempoActivacion are taken off the upgrade's duration. Example: GetTiempo 300, activated
    /// 120 s ago, gives a new countdown of 180 s and the bonus back on.
    /// </summary>
    void OnApplicationPause(bool status)
    {
        if (status == true)
        {
            SaveData();//Guarda los datos al pausar

            if (mMelloraActiva != null)
            {
                if (mCuentaAtrasMejora != null)
                {
                    StopCoroutine(mCuentaAtrasMejora);
                    mCuentaAtrasMejora = null;
                }

                mMelloraActiva.SetEstadoSinCambiarTiempo(false);
                mBanco.Recalcular();
            }
        }
        else
        {
            if (mMelloraActiva != null)
            {
                if (mMelloraActiva.mTiempoActivacion != string.Empty)
                {
                    // Whole seconds only, since the cast drops the fraction; mTiempoActivacion
                    // must hold a date string that DateTime.Parse accepts.
                    int mDif = (int)(System.DateTime.Now.Subtract(System.DateTime.Parse(mMelloraActiva.mTiempoActivacion)).TotalSeconds);

                    if (mMelloraActiva.GetTiempo() > mDif)
					{

                        // Example: a 300 s upgrade activated 310 s ago fails this test and takes
                        // the else path instead.
                        IniciarCuentaAtrasMejoraTemporal(mMelloraActiva.GetTiempo() - mDif, mMelloraActiva);

                        mMelloraActiva.SetEstadoSinCambiarTiempo(true);
                        mBanco.Recalcular();
                    }
					else
					{
						//Acabó mientras estaba en pausa: se termina como al acabar su cuenta atrás
						IniciarCuentaAtrasMejoraTemporal(0, mMelloraActiva);
						// The coroutine's code before its first yield runs at once and sets
						// mMelloraActiva, so this line clears it straight away. The zero-length
						// countdown still ends the upgrade and schedules the next offer on a later
						// frame.
						mMelloraActiva = null;
                    }

                }
            }
        }

        // These logs read mSaveDatosExtra on every pause and resume, so it must already be set by
        // then.
        Debug.Log("mRecompensaLotb " + mSaveDatosExtra.mRecompensaLotb);
        Debug.Log("mRecompensaSoccer " + mSaveDatosExtra.mRecompensaSoccer);

        Debug.Log("mHellComprado "+ mSaveDatosExtra.mHellComprado);
        Debug.Log("mTutorialHellVisto " + mSaveDatosExtra.mTutorialHellVisto);

    }

    void OnApplicationFocus(bool focusStatus)
    {
        //La variable mStarted es para que este método no se llame cuando la aplicación arranca
        //(Al ganar el foco en un principio)
        if (mStarted)
        {
            // Focus = TRUE Significa que el usuario acaba de entrar
            // Focus = FALSE Significa que el usuario ha salido de la aplicación
            if (focusStatus)
            {
                // GetBanco may load the bank here if it is not loaded yet.
                // CalcularProduccionCerrado then accounts for the time spent outside the app, and
                // each temporary upgrade reruns OnAfterDeserialize to restore its state.
                GetBanco().CalcularProduccionCerrado();

                for(int i = 0; i < mBanco.mMellorasTemporales.Count; i++)
                {
                    mBanco.mMellorasTemporales[i].OnAfterDeserialize();
                }

            }
            else
            {
                // Stamps the moment focus was lost in round-trip "o" format, so the saved bank
                // carries the time it was left.
                mBanco.mFechaSerializacion = System.DateTime.Now.ToString("o");
            }
        }

        // Runs on every focus change, even before mStarted is set, so returning from an outside
        // install can show a reward popup.
        CheckRecompensas();
    }

    public void ResetBanco()
    {
        // The next GetBanco call reloads the bank from disk for the active scene.
        mBanco = null;
    }

    // Update is called once per frame
    void Update () {
		// Saves through OnApplicationQuit, then ends the process directly instead of leaving it to
		// the engine's normal shutdown.
		if(Input.GetKeyDown(KeyCode.Escape))
        {
            OnApplicationQuit();

            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
	}

    private IEnumerator QuitarLogo()
    {
        // If no object named "Logo" exists, the coroutine ends at once; otherwise the logo is
        // hidden after 1.5 seconds.
        GameObject logo = GameObject.Find("Logo");

        if (logo != null)
        {
            yield return new WaitForSeconds(1.5f);

            logo.SetActive(false);
        }
    }

    //Emitir particulas de billetes
    public void EmitirBilletes(ParticleSystem p)
    {
        // Caps particles by core count: 1 core gives 2, 2 cores give 8, and more cores keep the
        // system's own limit. The cap is written onto the ParticleSystem, so it stays for later
        // emissions.
        if (mNumNucelos < 2)// Si tiene un solo nucleo
        {
            p.maxParticles = 2;

            p.Play();
        }
        else if (mNumNucelos == 2)// Si tiene dos nucleos
        {
            p.maxParticles = 8;

            p.Play();
        }
        else//Si tiene más de dos nucleos
        {
            p.Play();
        }
    }

    public void EmitirCambioBillete()
    {
        GameObject.Find("ParticulasCambio").GetComponent<ParticleSystem>().Play();
    }

    //getBanco
    public static Banco GetBanco()
    {
        // Loads only for scenes named "Default" or "Hell"; in any other scene mBanco stays null
        // and null is returned. The loaders end by calling GetBanco again, which returns at once
        // because mBanco is already set by then.
        if (mBanco == null)
        {

            Debug.Log("Estamos en : " + SceneManager.GetActiveScene().name);

            // Caches the floating-text creator before loading, because crearTextoFlotante uses it.
            sInstance.mCreadorTextos = GameObject.Find("CreadorTextos").GetComponent<FloatingTextCreator>();

            //BANCO DEFAULT
            if (SceneManager.GetActiveScene().name == "Default")
            {
                LoadData();
            }
            else if (SceneManager.GetActiveScene().name == "Hell")
            {
                LoadDataHell();
            }

        }


        return mBanco;
    }

    //setBanco
    public void SetBanco(Banco banco)
    {
        mBanco = banco;
    }

    //getIdioma
    public IdiomaManager GetIdioma()
    {
        // Created only once, because the field is static. Spanish, Catalan, Basque and Galician
        // system languages give "es" and every other language gives "en"; Galician is matched by
        // the enum's name as text.
        if (mIdioma == null)
        {
            mIdioma = gameObject.AddComponent<IdiomaManager>();

            string mIdiomaJuego;

            if (Application.systemLanguage == SystemLanguage.Spanish ||
                Application.systemLanguage == SystemLanguage.Catalan ||
                Application.systemLanguage == SystemLanguage.Basque ||
                Application.systemLanguage.ToString().Equals("Galician"))
            {
                mIdiomaJuego = "es";
            }
            else
            {
                mIdiomaJuego = "en";
            }

            mIdioma.SetIdioma(mIdiomaJuego);
        }

        return mIdioma;
    }

    // Getter de citas
    public CitasManager GetCitas()
    {
        if (mCitas == null)
        {
            // Added to this object the first time it is asked for; later calls return the same
            // component.
            mCitas = gameObject.AddComponent<CitasManager>();
        }

        return mCitas;
    }

    // Getter de UIManager
    public UIManager GetUIManager()
    {
        if (mUIManager == null)
        {
            // Found by the object name "PanelUIManager"; SetUIManager can replace it.
            mUIManager = GameObject.Find("PanelUIManager").GetComponent<UIManager>();
        }

        return mUIManager;
    }

    public void SetUIManager(UIManager manager)
    {
        mUIManager = manager;
    }

    // Getter de notificaciones
    public NotificacionesManager GetNotificaciones()
    {
        if (mNotificaciones == null)
        {
            mNotificaciones = gameObject.AddComponent<NotificacionesManager>();
        }

        return mNotificaciones;
    }

    //Getter del manager de banners
    public BannerManager GetBannerManager()
    {
        // Created in Start, so this returns null before Start has run.
        return mBanner;
    }

    //Cuenta atrás mejoras temporales
    public void IniciarCuentaAtrasMejoraTemporal(float tiempo, MelloraTemporal m)
    {
        // The coroutine handle is kept so OnApplicationPause can stop the countdown.
        mCuentaAtrasMejora = StartCoroutine(IniciarCuentaAtrasMejoraTemporalInvoke(tiempo, m));
    }

    //Temporizador con corrutina
    public IEnumerator IniciarCuentaAtrasMejoraTemporalInvoke(float tiempo, MelloraTemporal m)
    {
        // Runs at once when the coroutine starts, before any waiting, so mMelloraActiva is set as
        // soon as the countdown begins.
        mMelloraActiva = m;

        yield return new WaitForSeconds(tiempo);

        mMelloraActiva = null;

        // After the upgrade ends, the bank is told, then a new offer is scheduled. Next(60, 110)
        // returns 60 to 109 seconds.
        GetBanco().OnFinMelloraTemporal(m);

        System.Random mRandom = new System.Random();

        IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal(mRandom.Next(60, 110));
    }

    //Inicia una cuenta atrás para mostrar el botón de una nueva mejora temporal
    public void IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal(int tiempo)
    {
        StartCoroutine(IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporalInvoke(tiempo));
    }

    //Temporizador con corrutina para una nueva mejora temporal
    public IEnumerator IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporalInvoke(int tiempo)
    {
        // When no banner is available, the check repeats every 60 seconds until one is. Next(1,
        // 10) returns 1 to 9: values 4 to 9 (six of nine) show the button with mActivadaEleccion
        // false, and values 1 to 3 show it with mActivadaEleccion true.
        yield return new WaitForSeconds(tiempo);

        //Admob
        if (GetBannerManager().IsDisponible())
        {
            System.Random mRand = new System.Random();

            if (mRand.Next(1, 10) > 3)
            {
                GetUIManager().mActivadaEleccion = false;

                GetUIManager().MostrarBotonNuevaMelloraTemporal();
            }
            else
            {
                GetUIManager().mActivadaEleccion = true;

                GetUIManager().MostrarBotonNuevaMelloraTemporal();
            }
        }
        else
        {
            IniciarCuentaAtrasMostrarBotonNuevaMejoraTemporal(60);
        }
    }

    /// <summary>
    /// Called by name through InvokeRepeating in StartCronjobs, so renaming it breaks the timer
    /// without a compile error.
    /// </summary>
    private void Cronjobs1Segundo()
    {

        GetUIManager().ActualizarUIPorSegundo();
    }

    private void Cronjobs10Segundos()
    {

        GetUIManager().ActualizarUIPor10Segundos();
    }

    //Static Load Data
    public static void LoadData()
    {
        // Order matters. Achievements are loaded before the flags array is sized to mLogros.Count,
        // and setGameManager and OnAfterDeserialize run before Actualizar and before the
        // background thread. Recalcular and CalcularProduccionCerrado come before the tutorial
        // coroutines that show the state.
        if (File.Exists(Application.persistentDataPath + "/savegame.dat"))
        {
            //Cargar el BancoSave
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savegame.dat", FileMode.Open);

            // The stream holds a serialized Banco; if the stored data is not a Banco, the cast
            // throws.
            mBanco = (Banco)bf.Deserialize(file);
            file.Close();

            mBanco.CargaLogros();

            if (mBanco.mLogrosConseguidos == null)
            {
                mBanco.mLogrosConseguidos = new bool[mBanco.mLogros.Count];
            }

            mBanco.setGameManager();

            //Set año pasado activo
            if (mBanco.mMellorasTemporales != null)
            {
                for (int i = 0; i < mBanco.mMellorasTemporales.Count; i++)
                {
                    mBanco.mMellorasTemporales[i].OnAfterDeserialize();
                }
            }


            if (mBanco.mCodVersion != sInstance.mVersionActual)
            {
                mBanco.Actualizar();
            }

            //Hilo creación de Elecciones (lee mGameManager, que setGameManager acaba de poner, y las
            //mejoras temporales que Actualizar pudo cambiar)
            new Thread(mBanco.CargaEleccions).Start();

            //Recalcular
            mBanco.Recalcular();

            mBanco.CalcularProduccionCerrado();

            //COMPROBAR TUTOS
            if (mBanco.mPrimeraVezCheque)
            {
                sInstance.StartCoroutine(sInstance.GetUIManager().MostrarTutoCheque());
            }

            if (mBanco.mPrimeraVezMelloras)
            {
                sInstance.StartCoroutine(sInstance.GetUIManager().MostrarTutoMelloras());
            }
        }
        else
        {
            // No save file: DefaultData supplies the starting bank, every achievement starts
            // unearned, and the first tutorial is shown.
            mBanco = new Banco();

            mBanco = mBanco.DefaultData();

            mBanco.CargaLogros();
            mBanco.mLogrosConseguidos = new bool[mBanco.mLogros.Count];

            sInstance.GetUIManager().MostrarTutoBillete(sInstance);

        }


        //Cargamos la variable extra
        sInstance.mSaveDatosExtra = new SaveDatosExtra();

        // When there is no extra save, a fresh SaveDatosExtra with its default values is used.
        if (File.Exists(Application.persistentDataPath + "/saveextra.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/saveextra.dat", FileMode.Open);

            sInstance.mSaveDatosExtra= (SaveDatosExtra)bf.Deserialize(file);

            file.Close();
        }

        if (sInstance.mSaveDatosExtra.mPrimeraVezTutoMinijuegos)
        {
            sInstance.StartCoroutine(sInstance.GetUIManager().MostrarTutoMinijuegos());
        }

        // GetBanco returns mBanco as it stands here, with no second load.
        GetBanco().SetTiempoTemporal(0.0f);
        
    }

    //Static Load Data
    public static void LoadDataHell()
    {
        // Follows the same steps as LoadData, but uses BancoHell and the "Hell" save files. When
        // an extra save exists, MarcarTutosRealizados treats every tutorial as already done.
        if (File.Exists(Application.persistentDataPath + "/savegameHell.dat"))
        {
            //Cargar el BancoSave
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savegameHell.dat", FileMode.Open);

            mBanco = (Assets.Scripts.Hell.BancoHell)bf.Deserialize(file);
            file.Close();

            mBanco.CargaLogros();

            if (mBanco.mLogrosConseguidos == null)
            {
                mBanco.mLogrosConseguidos = new bool[mBanco.mLogros.Count];
            }

            mBanco.setGameManager();

            //Set año pasado activo
            if (mBanco.mMellorasTemporales != null)
            {
                for (int i = 0; i < mBanco.mMellorasTemporales.Count; i++)
                {
                    mBanco.mMellorasTemporales[i].OnAfterDeserialize();
                }
            }


            if (mBanco.mCodVersion != sInstance.mVersionActual)
            {
                mBanco.Actualizar();
            }

            //Hilo creación de Elecciones (lee mGameManager, que setGameManager acaba de poner, y las
            //mejoras temporales que Actualizar pudo cambiar)
            new Thread(mBanco.CargaEleccions).Start();

            //Recalcular
            mBanco.Recalcular();
            
            mBanco.CalcularProduccionCerrado();

            //COMPROBAR TUTOS
            if (mBanco.mPrimeraVezCheque)
            {
                sInstance.StartCoroutine(sInstance.GetUIManager().MostrarTutoCheque());
            }

            if (mBanco.mPrimeraVezMelloras)
            {
                sInstance.StartCoroutine(sInstance.GetUIManager().MostrarTutoMelloras());
            }

        }
        else
        {
            // A new Hell bank starts with only the cheque tutorial pending.
            mBanco = new Assets.Scripts.Hell.BancoHell();

            mBanco = mBanco.DefaultData();
            mBanco.CargaLogros();
            mBanco.mLogrosConseguidos = new bool[mBanco.mLogros.Count];

            /*----TUTORIAL----*/
            sInstance.mSaveDatosExtra.mPrimeraVezTutoMinijuegos = true;

            mBanco.mPrimeraVezCheque = true;
            mBanco.mPrimeraVezEspecial = false;
            mBanco.mPrimeraVezMelloras = false;
            mBanco.mPrimeraVezRecolectar = false;

            sInstance.mSaveDatosExtra.mTutorialHellVisto = true;

        }


        //Cargamos la variable extra
        sInstance.mSaveDatosExtra = new SaveDatosExtra();

        if (File.Exists(Application.persistentDataPath + "/saveextraHell.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/saveextraHell.dat", FileMode.Open);

            sInstance.mSaveDatosExtra = (SaveDatosExtra)bf.Deserialize(file);

            file.Close();

            // An existing extra save is taken as proof the player has already played this scene,
            // so all tutorial flags are cleared.
            MarcarTutosRealizados();
        }

        if (sInstance.mSaveDatosExtra.mPrimeraVezTutoMinijuegos)
        {
            sInstance.StartCoroutine(sInstance.GetUIManager().MostrarTutoMinijuegos());
        }

        GetBanco().SetTiempoTemporal(0.0f);

    }

    /// <summary>
    /// GetBanco returns the bank that has just been loaded, so these flags change the live bank.
    /// </summary>
    public static void MarcarTutosRealizados()
    {
        sInstance.mSaveDatosExtra.mPrimeraVezTutoMinijuegos = false;
        sInstance.mSaveDatosExtra.mTutorialHellVisto = true;

        GetBanco().mPrimeraVezCheque = false;
        GetBanco().mPrimeraVezEspecial = false;
        GetBanco().mPrimeraVezMelloras = false;
        GetBanco().mPrimeraVezRecolectar = false;
    }

    /// <summary>
    /// InvokeRepeating calls the methods by name: first call after 1 s, then every 1.1 s, and the
    /// other first after 10 s, then every 10 s.
    /// </summary>
    public void StartCronjobs()
    {
        //Cronjobs

        //1 segundo
        InvokeRepeating("Cronjobs1Segundo", 1f, 1.1f);

        //10 segundos
        InvokeRepeating("Cronjobs10Segundos", 10f, 10f);
    }
    //Static Save Data
    public static void SaveData()
    {
        //Para calcular el tiempo al que se guardan los datos
        GetBanco().UpdateTiempoDeJuego();

        // Stamped before serializing, so each save records when it was written.
        GetBanco().mFechaSerializacion = System.DateTime.Now.ToString("o");

        //Guardar en el BancoSave
        BinaryFormatter bf = new BinaryFormatter();

        // The active scene picks the file pair; in any other scene nothing is written.
        if (SceneManager.GetActiveScene().name == "Default")
        {
            FileStream file = File.Open(Application.persistentDataPath + "/savegame.dat", FileMode.OpenOrCreate);

            bf.Serialize(file, mBanco);
            file.Close();

            BinaryFormatter bf1 = new BinaryFormatter();
            FileStream file1 = File.Open(Application.persistentDataPath + "/saveextra.dat", FileMode.OpenOrCreate);

            bf1.Serialize(file1, sInstance.mSaveDatosExtra);
            file1.Close();
        } else if (SceneManager.GetActiveScene().name == "Hell")
        {
            FileStream file = File.Open(Application.persistentDataPath + "/savegameHell.dat", FileMode.OpenOrCreate);

            // The shared field is typed as Banco, so the Hell bank is cast back to BancoHell
            // before it is serialized.
            Assets.Scripts.Hell.BancoHell b = mBanco as Assets.Scripts.Hell.BancoHell;

            bf.Serialize(file, b);
            Debug.Log("Elem " + b.mElementos.Count);

            Debug.Log("Elem " + b.GetDineroBanco());

            mBanco = b;
            file.Close();


            BinaryFormatter bf1 = new BinaryFormatter();
            FileStream file1 = File.Open(Application.persistentDataPath + "/saveextraHell.dat", FileMode.OpenOrCreate);

            bf1.Serialize(file1, sInstance.mSaveDatosExtra);
            file1.Close();
        }

    }

    //Esta función guardará los datos cada x segundos
    public IEnumerator CorrutinaGuardar()
    {
        // Loops for the life of this object and saves every 90 seconds of scaled time.
        while(true)
        {
            yield return new WaitForSeconds(90.0f);

            SaveData();
        }
    }

    //Getter tiempo app
    public float GetTiempoDesdeInicioApp()
    {
        // Time.time counts seconds of scaled game time since the game started.
        return Time.time;
    }

    public void crearTextoFlotante(ulong cantidad)
    {
        // The amount is formatted by the UI manager's MoneyToString before the floating text is
        // created.
        mCreadorTextos.Create(GetUIManager().MoneyToString(cantidad), false);
    }

    public void capturarPantalla(GameObject g)
    {
        StartCoroutine(grabTexture(g));   
    }
    /// <summary>
    /// Waits for the end of the frame so the frame is fully drawn before ReadPixels copies it. The
    /// capture rectangle is centred on the object's screen point and sized from its rect times its
    /// lossy scale. The pixels become an RGB24 texture, then a JPG in persistentDataPath that is
    /// shared, and the texture is destroyed afterwards to free it.
    /// </summary>
    public IEnumerator grabTexture(GameObject g)
    {
        yield return new WaitForEndOfFrame();
        Transform pos = g.GetComponent<Transform>();
        RectTransform rt = g.GetComponent<RectTransform>();

        Rect r = new Rect(new Vector2(RectTransformUtility.WorldToScreenPoint(null, pos.position).x - rt.rect.height * rt.lossyScale.x / 2, RectTransformUtility.WorldToScreenPoint(null, pos.position).y - rt.rect.width * rt.lossyScale.y / 2),
            new Vector2(rt.rect.height * rt.lossyScale.y, rt.rect.width * rt.lossyScale.x));

        Texture2D tex = new Texture2D((int)r.width, (int)r.height, TextureFormat.RGB24, false);
        tex.ReadPixels(r, 0, 0);
        tex.Apply();

        var bytes = tex.EncodeToJPG();
        var path = Application.persistentDataPath + "/SavedScreen.jpg";
        File.WriteAllBytes(path, bytes);

        new NativeShare().AddFile(path, "image/*")
            .SetSubject("CorruptMayorClicker").SetText("#CorruptMayorClicker Download in: http://download.example/corruptmayorclicker").Share();
        
        Destroy(tex);
    }

    /// <summary>
    /// A popup is created only when mInstanciaPopUpRecompensaJuegos is null, so at most one reward
    /// popup exists at a time, and soccer is checked before Lotb. Whenever a branch's test fails
    /// and no popup is open, its mDescargado flag is cleared, even when the reward was already
    /// granted.
    /// </summary>
    private void CheckRecompensas()
    {
        //Generar y analizar recompensa juegos
        if(!mSaveDatosExtra.mRecompensaSoccer && mSaveDatosExtra.mDescargadoSoccer && mInstanciaPopUpRecompensaJuegos == null)
        {
            if(isInstaladaApp("soccermanagerclicker"))
            {
                //Se mostrará
                mInstanciaPopUpRecompensaJuegos = Instantiate(mUIManager.mPanelSoccerDescargado);
            }
        } else if (mInstanciaPopUpRecompensaJuegos == null)
        {
            mSaveDatosExtra.mDescargadoSoccer = false;
        }

        if (!mSaveDatosExtra.mRecompensaLotb && mSaveDatosExtra.mDescargadoLotb && mInstanciaPopUpRecompensaJuegos == null)
        {
            if (isInstaladaApp("thelordoftheboxes"))
            {
                //Se mostrará
                mInstanciaPopUpRecompensaJuegos = Instantiate(mUIManager.mPanelLotbDescargado);
            }
        }
        else if (mInstanciaPopUpRecompensaJuegos == null)
        {
            mSaveDatosExtra.mDescargadoLotb = false;
        }
    }

    public bool isInstaladaApp(string packageName)
    {
        // Swaps the app's own package name in persistentDataPath for the given one and reports
        // whether that directory exists.
        string path = Application.persistentDataPath.Replace("corruptmayorclicker", packageName);
        if (!Directory.Exists(path))
        {
            return false;
        }

        return true;
        
    }
}
