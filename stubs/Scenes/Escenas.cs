// Stand-in de las escenas y prefabs del editor de Unity (sus ficheros no están en el
// repositorio): construye en código solo los objetos, nombres, etiquetas, componentes y campos
// cableados que buscan los scripts, y los registra en el stand-in del motor. Arte en blanco.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Escenas
{
    /// <summary>
    /// Peaje fijo de la entrada al modo infierno.
    /// </summary>
    public const ulong CosteEntradaInferno = 100000;

    public static void Registrar()
    {
        // El id del paquete que GameManager.isInstaladaApp espera en persistentDataPath.
        Application.identifier = "com.example.corruptmayorclicker";

        // Unity has no SceneManager.Registrar or Resources.Registrar. In Unity, scenes come from
        // the build settings and Resources.Load reads asset files. Here each name is bound to a
        // method that builds the objects in code.
        SceneManager.Registrar("Logo", Logo);
        SceneManager.Registrar("Default", () => Juego(false));
        SceneManager.Registrar("Hell", () => Juego(true));

        foreach (string m in new[] { "ParticleDollarPlata", "ParticleDollarOro", "ParticleDollarVioleta", "ParticleDollarRosa" })
        {
            Resources.Registrar("Effects/Material/" + m, () => new Material { name = m });
        }
        Resources.Registrar("UI/ElementoTienda", ElementoTienda);
        Resources.Registrar("UI/PopupEleccion", PopupEleccion);
        Resources.Registrar("UI/PopupMelloraTemporal", PopupMelloraTemporal);
        Resources.Registrar("UI/AlertUI", () => Alerta("AlertUI"));
        Resources.Registrar("UI/AlertUI2", () => Alerta("AlertUI2"));
        Resources.Registrar("UI/PopupCompartir", () => PopupCompartir("PopupCompartir"));
        Resources.Registrar("UI/PopupCompartirHell", () => PopupCompartir("PopupCompartirHell"));
        Resources.Registrar("UI/PopupEquivalencias", PopupEquivalencias);
        Resources.Registrar("Minijuegos/BilletePila", BilletePila);
    }

    private static GameObject Obj(string nombre, GameObject padre = null, bool activo = true)
    {
        GameObject g = new GameObject(nombre);
        if (padre != null)
        {
            g.transform.SetParent(padre.transform);
        }
        g.SetActive(activo);
        return g;
    }

    private static Text Texto(string nombre, GameObject padre)
    {
        return Obj(nombre, padre).AddComponent<Text>();
    }

    private static Button Boton(string nombre, GameObject padre, bool conTexto = true)
    {
        GameObject g = Obj(nombre, padre);
        g.AddComponent<Image>();
        Button b = g.AddComponent<Button>();
        if (conTexto)
        {
            Texto("Text", g);
        }
        return b;
    }

    private static Sprite Blanco(string nombre)
    {
        return new Sprite { name = nombre };
    }

    private static void Logo()
    {
        GameObject g = Obj("EscenaLogo");
        g.AddComponent<EscenaIntermediaLogo>().mTextoPorcentaje = Texto("TextPorcentaje", g);
    }

    private static void Juego(bool infierno)
    {
        GameObject g = Obj("GameManager");
        GameManager gm = g.AddComponent<GameManager>();
        gm.mSaveDatosExtra = new SaveDatosExtra();
        Obj("GAv4").AddComponent<GoogleAnalyticsV4>();
        AdmobManager admob = Obj("AdmobManager").AddComponent<AdmobManager>();
        admob.mIdBanner = "banner";
        admob.mIdInterstitial = "interstitial";
        FloatingTextCreator creador = Obj("CreadorTextos").AddComponent<FloatingTextCreator>();
        creador.textPrefab = Host.ComoAsset(() =>
        {
            GameObject t = Obj("TextoFlotante");
            t.AddComponent<Text>();
            return t;
        });
        Obj("Logo").AddComponent<Image>();
        GameObject particulas = Obj("ParticulasCambio");
        particulas.AddComponent<ParticleSystem>();
        particulas.AddComponent<Renderer>();

        GameObject panel = Obj("PanelUIManager");
        UIManager ui = infierno ? panel.AddComponent<UIManagerHell>() : panel.AddComponent<UIManager>();
        panel.AddComponent<AudioSource>();
        Texto("TextDinero", panel);
        Boton("ButtonContratacion", panel);
        Boton("ButtonMelloras", panel);
        Boton("ButtonLogros", panel);
        Boton("ButtonCompartir", panel, false);
        Boton("ButtonEquivalencias", panel, false);
        Button click = Boton("ButtonClick", panel, false);
        click.gameObject.AddComponent<ParticleSystem>();
        click.gameObject.AddComponent<Renderer>();
        click.gameObject.AddComponent<Animator>().mAmplitud = 0.1f;
        ui.mButtonMelloraTemporal = Boton("ButtonMelloraTemporal", panel, false);
        ui.mButtonMelloraTemporal.gameObject.AddComponent<ParticleSystem>();
        ui.mButtonMelloraTemporal.gameObject.AddComponent<Renderer>();
        ui.mTextoSegundos = Texto("TextoSegundos", ui.mButtonMelloraTemporal.gameObject);
        ui.mAvisoRecoleccion = Obj("AvisoRecoleccion", panel, false);
        Texto("TextoAviso", ui.mAvisoRecoleccion);
        Obj("Scrollbar", panel).AddComponent<Scrollbar>();
        GameObject vista = Obj("ScrollView", panel);
        vista.AddComponent<ScrollRect>();
        Obj("Content", vista).tag = "ContentView";

        ui.mSpriteIzquierdaNormal = Blanco("IzquierdaNormal");
        ui.mSpriteIzquierdaSelec = Blanco("IzquierdaSelec");
        ui.mSpriteDerechaNormal = Blanco("DerechaNormal");
        ui.mSpriteDerechaSelec = Blanco("DerechaSelec");
        ui.mSpriteNormalNormal = Blanco("NormalNormal");
        ui.mSpriteNormalSelec = Blanco("NormalSelec");
        ui.mBilletes = new Sprite[19];
        for (int i = 0; i < ui.mBilletes.Length; i++)
        {
            ui.mBilletes[i] = Blanco("Billete" + i);
        }
        ui.mEfectosBillete = new Material[5];
        for (int i = 0; i < ui.mEfectosBillete.Length; i++)
        {
            ui.mEfectosBillete[i] = new Material { name = "Efecto" + i };
        }

        ui.mPanelInferno = PanelInferno(panel);
        ui.mTutoriales = Tutoriales(panel, ui.mPanelInferno);
        ui.mOpciones = Opciones(panel);
        ui.mMiniJuegoWC = MiniJuegoWC(panel);
        ui.mMiniJuegoApilado = MiniJuegoApilado(panel);
        ui.mPopupFinMiniJuego = PopupFinMiniJuego(panel, gm);

        Button inferno = Boton("ButtonInferno", panel, false);
        inferno.gameObject.SetActive(false);
        if (infierno)
        {
            LoadNormal l = inferno.gameObject.AddComponent<LoadNormal>();
            l.mButtonLoadNomral = inferno;
            l.mGameManager = gm;
        }
        else
        {
            LoadHell l = inferno.gameObject.AddComponent<LoadHell>();
            l.mButtonLoadHell = inferno;
            l.mGameManager = gm;
        }
        ui.mButtonInferno = inferno.gameObject;

        ui.mPanelSoccer = PanelPromocion(panel, "PanelSoccer", true);
        ui.mPanelLotb = PanelPromocion(panel, "PanelLotb", false);
        ui.mPanelSoccerDescargado = Host.ComoAsset(() => PanelDescargado("PanelSoccerDescargado", true));
        ui.mPanelLotbDescargado = Host.ComoAsset(() => PanelDescargado("PanelLotbDescargado", false));

        GameObject anuncio = Obj("PanelAnuncio", panel, false);
        PanelAnuncio pa = anuncio.AddComponent<PanelAnuncio>();
        pa.mGameManager = gm;
        pa.mTextoDescubre = Texto("TextDescubre", anuncio);
        pa.mBotonDescarga = Boton("ButtonDescarga", anuncio);
        pa.mTextoDescarga = Etiqueta(pa.mBotonDescarga);
        pa.mBotonCerrar = Boton("ButtonCerrar", anuncio, false);
        pa.mPanelCerrar = anuncio;
    }

    private static GameObject PanelInferno(GameObject padre)
    {
        GameObject g = Obj("PanelInferno", padre, false);
        UIPanelEntradaHell p = g.AddComponent<UIPanelEntradaHell>();
        p.mTextoTitulo = Texto("TextTitulo", g);
        p.mTextoDescripcion = Texto("TextDescripcion", g);
        p.mBotonEntrar = Boton("ButtonEntrar", g);
        p.mTextoBoton = Etiqueta(p.mBotonEntrar);
        p.mBotonCerrar = Boton("ButtonCerrar", g, false);
        p.mCosteEntrada = CosteEntradaInferno;
        return g;
    }

    private static Text Etiqueta(Button b)
    {
        return b.transform.GetChild(0).GetComponent<Text>();
    }

    private static List<Tutorial> Tutoriales(GameObject padre, GameObject entradaInferno)
    {
        List<Tutorial> lista = new List<Tutorial>();
        for (int i = 0; i < 9; i++)
        {
            GameObject g = Obj("Tutorial" + i, padre, false);
            if (i == 6)
            {
                lista.Add(g.AddComponent<Tutorial>());
                Certificado c = g.AddComponent<Certificado>();
                c.mTitulo = Texto("TextTitulo", g);
                c.mNombre = Texto("TextNombre", g);
                c.mDescipcion = Texto("TextDescripcion", g);
                c.mBotonCerrar = Boton("ButtonCerrar", g, false);
            }
            else if (i == 8)
            {
                TutorialInferno t = g.AddComponent<TutorialInferno>();
                t.mTitulo = Texto("TextTitulo", g);
                t.mDescripcion = Texto("TextDescripcion", g);
                t.mBoton = Etiqueta(Boton("ButtonTutorial", g));
                t.mEntradaInferno = entradaInferno;
                lista.Add(t);
            }
            else
            {
                lista.Add(g.AddComponent<Tutorial>());
                Texto("TextTutorial", g);
                Etiqueta(Boton("ButtonTutorial", g)).text = "OK";
            }
        }
        return lista;
    }

    private static GameObject Opciones(GameObject padre)
    {
        GameObject g = Obj("Opciones", padre, false);
        UIOpciones o = g.AddComponent<UIOpciones>();
        o.mButtonSonidoActivado = Blanco("SonidoActivado");
        o.mButtonSonidoDesActivado = Blanco("SonidoDesactivado");
        Boton("ButtonExtracto", g);
        Boton("ButtonMinijuegoWc", g);
        Boton("ButtonMinijuegoApilar", g);
        Boton("ButtonSonido", g, false);
        Boton("ButtonCerrar", g, false);
        GameObject espera = Obj("PanelEspera", g);
        espera.AddComponent<Image>();
        Texto("TextPanelEsperaSiguienteEn", espera);
        Texto("TextPanelEsperaSiguienteCantidad", espera);
        Boton("ButtonPanelEsperaVideo", espera, false);
        return g;
    }

    private static GameObject MiniJuegoWC(GameObject padre)
    {
        GameObject g = Obj("MiniJuegoWC", padre, false);
        RolloPapel r = Obj("JuegoWC", g).AddComponent<RolloPapel>();
        r.textoGanado = Texto("TextoGanado", g);
        r.textoTiempo = Texto("TextoTiempo", g);
        r.textoRecord = Texto("TextoRecord", g);
        r.mButtonCerrar = Boton("ButtonCerrar", g, false);
        r.mPanelPadre = g;
        return g;
    }

    private static GameObject MiniJuegoApilado(GameObject padre)
    {
        GameObject g = Obj("MiniJuegoApilado", padre, false);
        GameObject juego = Obj("JuegoApilar", g);
        ApilaTorre a = juego.AddComponent<ApilaTorre>();
        // Hijo 0: el billete base; 1: el origen de la pila; 2: el Animator que mueve el billete.
        GameObject base0 = Obj("BilleteBase", juego);
        base0.AddComponent<SpriteRenderer>();
        base0.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.8f);
        base0.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Obj("Origen", juego).transform.localPosition = new Vector3(0, -3, 0);
        Obj("Animador", juego).AddComponent<Animator>();
        // Hijo 3: el trigger de caída, ancho y unas unidades por debajo de la base.
        GameObject caida = Obj("TriggerCaida", juego);
        caida.transform.localPosition = new Vector3(0, -7, 0);
        caida.AddComponent<TriggerCaida>();
        BoxCollider2D trigger = caida.AddComponent<BoxCollider2D>();
        trigger.size = new Vector2(40, 1);
        trigger.isTrigger = true;
        a.ultimoColocado = base0;
        a.textoGanado = Texto("TextoGanado", g);
        a.textoMulti = Texto("TextoMulti", g);
        a.textoPerfecto = Texto("TextoPerfecto", g);
        a.textoRecord = Texto("TextoRecord", g);
        a.mButtonCerrar = Boton("ButtonCerrar", g, false);
        a.mPanelPadre = g;
        return g;
    }

    private static GameObject PopupFinMiniJuego(GameObject padre, GameManager gm)
    {
        GameObject g = Obj("PopupFinMiniJuego", padre, false);
        PopupFinMiniJuego p = g.AddComponent<PopupFinMiniJuego>();
        p.mTextoTitulo = Texto("TextTitulo", g);
        p.mTextoPtos = Texto("TextPtos", g);
        p.mTextoMultiplicador = Texto("TextMultiplicador", g);
        p.mTextoTotal = Texto("TextTotal", g);
        p.mButtonOK = Boton("ButtonOK", g);
        Etiqueta(p.mButtonOK).text = "OK";
        p.mButtonPopup = Boton("ButtonPopup", g);
        p.mTextoButtonPopup = Etiqueta(p.mButtonPopup);
        p.mPanelPubli = p.mButtonPopup.gameObject;
        p.mGameManager = gm;
        return g;
    }

    private static GameObject PanelPromocion(GameObject padre, string nombre, bool soccer)
    {
        GameObject g = Obj(nombre, padre, false);
        Text titulo = Texto("TextTitulo", g);
        Text descripcion = Texto("TextDescripcion", g);
        Button aceptar = Boton("ButtonAceptar", g);
        Button cerrar = Boton("ButtonCerrar", g);
        if (soccer)
        {
            UIPanelSoccer p = g.AddComponent<UIPanelSoccer>();
            p.mTitulo = titulo;
            p.mDescripcion = descripcion;
            p.mButtonAceptar = aceptar;
            p.mTextoBotonAceptar = Etiqueta(aceptar);
            p.mButtonCerrar = cerrar;
            p.mTextoBotonCerrar = Etiqueta(cerrar);
        }
        else
        {
            UIPanelLotb p = g.AddComponent<UIPanelLotb>();
            p.mTitulo = titulo;
            p.mDescripcion = descripcion;
            p.mButtonAceptar = aceptar;
            p.mTextoBotonAceptar = Etiqueta(aceptar);
            p.mButtonCerrar = cerrar;
            p.mTextoBotonCerrar = Etiqueta(cerrar);
        }
        return g;
    }

    private static GameObject PanelDescargado(string nombre, bool soccer)
    {
        GameObject g = Obj(nombre);
        Text titulo = Texto("TextTitulo", g);
        Text descripcion = Texto("TextDescripcion", g);
        Button ok = Boton("ButtonOK", g);
        Etiqueta(ok).text = "OK";
        if (soccer)
        {
            UIPanelSoccerDescargado p = g.AddComponent<UIPanelSoccerDescargado>();
            p.mTitulo = titulo;
            p.mDescripcion = descripcion;
            p.mOk = ok;
        }
        else
        {
            UIPanelLotbDescargado p = g.AddComponent<UIPanelLotbDescargado>();
            p.mTitulo = titulo;
            p.mDescripcion = descripcion;
            p.mOk = ok;
        }
        return g;
    }

    private static GameObject ElementoTienda()
    {
        GameObject g = Obj("ElementoTienda");
        g.AddComponent<Image>();
        UITabElemento e = g.AddComponent<UITabElemento>();
        e.mTitulo = Texto("TextTitulo", g);
        e.mDescripcion = Texto("TextDescripcion", g);
        e.mCantidad = Texto("TextCantidad", g);
        e.mPorSegundo = Texto("TextPorSegundo", g);
        Boton("ButtonElemAmpliar", g);
        Boton("ButtonImage", g, false);
        Boton("ButtonBoteLleno", g);
        GameObject slider = Obj("Slider", g);
        slider.AddComponent<Slider>();
        Obj("Background", slider).AddComponent<Image>();
        Texto("TextSlider", slider);
        GameObject particulas = Obj("Particulas", g);
        e.mParticles = particulas.AddComponent<ParticleSystem>();
        particulas.AddComponent<Renderer>();
        e.mSpriteTransparente = Blanco("Transparente");
        e.mSpriteElemento = Blanco("Elemento");
        e.mSpriteButtonEnabled = Blanco("ButtonEnabled");
        e.mSpriteButtonDisabled = Blanco("ButtonDisabled");
        return g;
    }

    private static GameObject PopupEleccion()
    {
        GameObject g = Obj("PopupEleccion");
        g.AddComponent<UIPopupEleccion>();
        Texto("TextDescripcion", g);
        Boton("Button1", g);
        Boton("Button2", g);
        return g;
    }

    private static GameObject PopupMelloraTemporal()
    {
        GameObject g = Obj("PopupMelloraTemporal");
        g.AddComponent<UIPopupMelloras>();
        Texto("TextTitulo", g);
        Texto("TextDescripcion", g);
        Texto("TextClick", g);
        Boton("ButtonOK", g, false);
        Boton("ButtonFalse", g, false);
        return g;
    }

    private static GameObject Alerta(string nombre)
    {
        GameObject g = Obj(nombre);
        g.AddComponent<UIAlert>();
        Texto("TextTitulo", g);
        Boton("ButtonCerrar", g, false);
        return g;
    }

    private static GameObject PopupCompartir(string nombre)
    {
        GameObject g = Obj(nombre);
        g.AddComponent<UICompatir>();
        GameObject imagen = Obj("ImageExtracto", g);
        imagen.tag = "ContentImagenExtracto";
        imagen.AddComponent<Image>();
        ((RectTransform)imagen.transform).sizeDelta = new Vector2(400, 200);
        Texto("TextTotal", imagen);
        Texto("TextFrase", imagen);
        Texto("TextNVips", imagen);
        GameObject campo = Obj("InputField", imagen);
        campo.AddComponent<InputField>();
        Texto("Placeholder", campo);
        Boton("ButtonCompartir", g);
        Boton("ButtonCerrar", g, false);
        return g;
    }

    private static GameObject PopupEquivalencias()
    {
        GameObject g = Obj("PopupEquivalencias");
        g.AddComponent<UIEquivalencias>();
        Texto("TextAutorecolectado", g);
        Texto("TextPorSegundo", g);
        Texto("TextCapacidad", g);
        Texto("TextPorClick", g);
        Boton("ButtonCerrar", g, false);
        return g;
    }

    private static GameObject BilletePila()
    {
        GameObject g = Obj("BilletePila");
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        g.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.8f);
        g.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        g.AddComponent<PilaBilleteColllider>();
        return g;
    }
}
