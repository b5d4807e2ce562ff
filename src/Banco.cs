/*
 * Keeps the game's economic save state: the spendable pot, a lifetime accumulated total held as a
 * decimal string, the level, play time, and the lists of producers, permanent upgrades, timed
 * upgrades, achievements and elections. DefaultData builds a fresh instance with the starting
 * catalogue. Actualizar merges that catalogue into a loaded save, and setGameManager reattaches
 * the game manager to every list item after deserialization. Recalcular turns the combined upgrade
 * results from GetResMellora and GetResMelloraTemporal into the click amount and per-element
 * values. Periodic callers drive income through OnUpdatePorSegundo and state checks through
 * OnUpdateComprobarEstadosYBloqueados. Money enters through AddDinero, which also grows the
 * accumulated total, and leaves through RestarDinero.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Linq;
using Boomlagoon.JSON;

[System.Serializable]
public class Banco
{

    /// <summary>
    /// Not serialized, so it is null after loading until DefaultData or setGameManager assigns it.
    /// Recalcular, AddDinero with a non-zero amount, GetTiempoDeJuego and the list loaders all
    /// dereference it.
    /// </summary>
    [NonSerialized] protected GameManager mGameManager;
    /// <summary>
    /// Starts at 1 and is raised only by AvanzarDeNivel in this class. Recalcular passes it to
    /// every element as a ulong.
    /// </summary>
    [SerializeField] public  int mNivel;
    /// <summary>
    /// Unsigned, so it can never go negative. RestarDinero refuses any deduction larger than the
    /// pot, and AddDinero leaves the pot unchanged when a checked addition would overflow.
    /// </summary>
    [SerializeField] protected ulong mBote;
    /// <summary>
    /// Lifetime earnings for the current level, stored as decimal digits. Every reader parses it
    /// with ulong.Parse or TryParse, and AvanzarDeNivel resets it to "0".
    /// </summary>
    [SerializeField] protected string mBoteAcumulado;
    /// <summary>
    /// A round-trip (ISO 8601) timestamp written by UpdateTiempoDeJuego and cleared once offline
    /// earnings are applied.
    /// </summary>
    public String mFechaSerializacion;
    /// <summary>
    /// Play time folded in up to the last UpdateTiempoDeJuego checkpoint. mTiempoTemporal below
    /// holds the app-relative time of that checkpoint, so the same interval is not counted twice.
    /// </summary>
    [SerializeField] protected float mTiempoDeJuego;
    protected float mTiempoTemporal;
    public string mNombreUsuario;
    [NonSerialized] public string mFraseCompartir;

    /// <summary>
    /// Producers, with the click producer at index 0. The per-second and ten-second loops start at
    /// index 1, while Recalcular covers every index.
    /// </summary>
    public List<Elemento> mElementos;
    public List<Mellora> mMelloras;
    public List<MelloraTemporal> mMellorasTemporales;
    /// <summary>
    /// The achievements and elections are not serialized. They are rebuilt by CargaLogros and
    /// CargaEleccions, or copied from a DefaultData instance in Actualizar, so they stay null until
    /// one of those runs.
    /// </summary>
    [NonSerialized] public List<Logro> mLogros;
    [NonSerialized] public List<Eleccions> mEleccions;
    /// <summary>
    /// Money added per click. Recalcular picks it from a fixed tier table keyed by
    /// mPorcentajeTemporalClick.
    /// </summary>
    [SerializeField] protected ulong mSacoClickBonificador;
    /// <summary>
    /// Click tier index rather than a percentage. Recalcular rebuilds it from 1 on every call, then
    /// adds or subtracts the timed click boost and adds the count of permanent click upgrades.
    /// </summary>
    [SerializeField] protected int mPorcentajeTemporalClick;
    /// <summary>
    /// Product of the per-second factors of all active timed upgrades. The neutral value is 1.
    /// </summary>
    [SerializeField] protected double mPorcentajeTemporalClickPorSegundo;
    /// <summary>
    /// One plus the sum of the storage increments of the active timed upgrades, as returned by
    /// GetResMelloraTemporal.
    /// </summary>
    [SerializeField] protected double mPorcentajeTemporalMaxSaco;
    /// <summary>
    /// Set by Recalcular to true when any active timed upgrade reports auto-collection.
    /// </summary>
    [SerializeField] protected bool mAutorecolectar;
    [SerializeField] protected ulong mTiempoFinAutorecolectar;

	/// <summary>
	/// Stamped with the game manager's version number by DefaultData and by Actualizar.
	/// </summary>
	public int mCodVersion;

	public readonly int mVersionActual =2;

	public bool mPrimeraVezEspecial = true;
	public bool mPrimeraVezCheque = true;
	public bool mPrimeraVezRecolectar = true;
	public bool mPrimeraVezMelloras = true;
	public string mTimeUltimaMellora;
	public string mTimeUltimaMellora2;
	public bool[] mLogrosConseguidos = new bool[52];
	/// <summary>
	/// The click tier last pushed to the UI banknote. Zero, which the constructor and the
	/// ten-second check set, makes the next Recalcular push the banknote again unless the new tier
	/// is also zero.
	/// </summary>
	protected int mTempSacoClick;

    /// <summary>
    /// Sets neutral multipliers of 1, level 1, a zero accumulated total and empty lists. It assigns
    /// neither the game manager nor any catalogue entries; DefaultData adds those.
    /// </summary>
    public Banco()
    {
		mTempSacoClick = 0;
		mNivel = 1;
        mSacoClickBonificador = 1;
        mPorcentajeTemporalClick = 1;
        mPorcentajeTemporalClickPorSegundo = 1;
        mPorcentajeTemporalMaxSaco = 1;
        mAutorecolectar = false;
        mTiempoFinAutorecolectar = 0;
        mBoteAcumulado = "0";
        mElementos = new List<Elemento>();
        mMelloras = new List<Mellora>();
        mMellorasTemporales = new List<MelloraTemporal>();
        mTiempoDeJuego = 0;
        mTiempoTemporal = 0;
		// The last-upgrade times start five minutes in the past and are stored as round-trip
		// (ISO 8601) strings.
		mTimeUltimaMellora = System.DateTime.Now.AddMinutes(-5.0).ToString("o");
		mTimeUltimaMellora2 = System.DateTime.Now.AddMinutes(-5.0).ToString("o");
	}

    /// <summary>
    /// Returns a new Banco filled with the starting catalogue. As a side effect it also sets this
    /// instance's mGameManager. GameManager.sInstance must already exist, because its version and
    /// language are read here and inside the loaders. The elections are built on a separate thread
    /// and the method does not wait for it, so the returned object's mEleccions may still be
    /// filling.
    /// </summary>
    public virtual Banco DefaultData()
    {
        Debug.Log("BANCONOMRAL");
        Banco b = new Banco();
        // Must be assigned before the election thread starts and before CargaLogros runs. Both
        // read b.mGameManager: the thread for the language check, and CargaLogros to hand it to
        // the element-count achievements.
        b.mGameManager = GameManager.sInstance;
        this.mGameManager = GameManager.sInstance;
        b.mNivel = 1;
        b.mBote = 0;
        b.mCodVersion = mGameManager.mVersionActual;
        b.mSacoClickBonificador = 1;
        b.mPorcentajeTemporalClick = 1;
        b.mPorcentajeTemporalClickPorSegundo = 1;
        b.mPorcentajeTemporalMaxSaco = 1;
        b.mAutorecolectar = false;
        b.mTiempoFinAutorecolectar = 0;
        b.mBoteAcumulado = "0";
        b.mTiempoDeJuego = 0;
        b.mTiempoTemporal = 0;

        // The click producer uses the longer constructor and is always placed at index 0, which
        // the loops starting at 1 rely on to skip it.
        b.mElementos.Add(new Elemento(0, "click", "descripcion", "imagen", 1, 1, 0, 1, 0, false, 0));
        // Each id from 1 to 31 equals its list position. Actualizar matches saved producers by
        // GetId, and AvanzarDeNivel flags index 1 directly, so reordering or renumbering these
        // entries changes which saved producer each one updates.
        b.mElementos.Add(new Elemento(1, "n_votos_amanhados", "d_votos_amanhados", "Comprar_Votos", 1));
        b.mElementos.Add(new Elemento(2, "n_militantes", "d_militantes", "Militante_Icon", 2));
        b.mElementos.Add(new Elemento(3, "n_inaguraciones", "d_inaguraciones", "Inaguracions", 5));
        b.mElementos.Add(new Elemento(4, "n_soborno", "d_soborno", "Soborno_Icon", 10));
        b.mElementos.Add(new Elemento(5, "n_enchufados", "d_enchufados", "Enchufe_Icon", 15));
        b.mElementos.Add(new Elemento(6, "n_constructoras", "d_constructoras", "Obras_Icon", 20));
        b.mElementos.Add(new Elemento(7, "n_poli", "d_poli", "Policia_Icon", 30));
        b.mElementos.Add(new Elemento(8, "n_clubs", "d_clubs", "Club_Icon", 40));
        b.mElementos.Add(new Elemento(9, "n_tablets", "d_tablets", "Ipad_Icon", 50));
        b.mElementos.Add(new Elemento(10, "n_ong", "d_ong", "ONG_Icon", 75));
        b.mElementos.Add(new Elemento(11, "n_chantaje", "d_chantaje", "Chantaje_Icon", 100));
        b.mElementos.Add(new Elemento(12, "n_renovables", "d_renovables", "Prohibir_Renovables_Icon", 125));
        b.mElementos.Add(new Elemento(13, "n_impuestos", "d_impuestos", "Impuestos_Icon", 150));
        b.mElementos.Add(new Elemento(14, "n_viviendas", "d_viviendas", "Casa_Icon", 250));
        b.mElementos.Add(new Elemento(15, "n_bonos_basura", "d_bonos_basura", "Bono_Basura_Icon", 400));
        b.mElementos.Add(new Elemento(16, "n_sindicatos", "d_sindicatos", "Sindicato_Icon", 600));
        b.mElementos.Add(new Elemento(17, "n_hospitales", "d_hospitales", "Hospital_Icon", 800));
        b.mElementos.Add(new Elemento(18, "n_reforma_sede", "d_reforma_sede", "Sede_Icon", 1000));
        b.mElementos.Add(new Elemento(19, "n_anbaratas_despidos", "d_anbaratas_despidos", "Abaratar_Despido", 2000));
        b.mElementos.Add(new Elemento(20, "n_bolsa", "d_bolsa", "Bolsa_Icon", 4000));
        b.mElementos.Add(new Elemento(21, "n_black", "d_black", "Black_Icon", 6000));
        b.mElementos.Add(new Elemento(22, "n_seguridad_social", "d_seguridad_social", "Fabrica_Icon", 8000));
        b.mElementos.Add(new Elemento(23, "n_jueces", "d_jueces", "Comprar_Jueces", 10000));
        b.mElementos.Add(new Elemento(24, "n_narcotrafico", "d_narcotrafico", "Coca_Icon", 15000));
        b.mElementos.Add(new Elemento(25, "n_armas", "d_armas", "Balas_Icon", 30000));
        b.mElementos.Add(new Elemento(26, "n_aeropuerto", "d_aeropuerto", "Aeropuerto_Icon", 50000));
        b.mElementos.Add(new Elemento(27, "n_rescate_bancario", "d_rescate_bancario", "Union_Europea_Icon", 100000));
        b.mElementos.Add(new Elemento(28, "n_anexionar_pais", "d_anexionar_pais", "Anexionar_Pais_Icon", 200000));
        b.mElementos.Add(new Elemento(29, "n_urbanizar_luna", "d_urbanizar_luna", "Urbanizar_Luna_Icon", 300000));
        b.mElementos.Add(new Elemento(30, "n_espiar_satelite", "d_espiar_satelite", "Espiar_satelite_Icon", 600000));
        b.mElementos.Add(new Elemento(31, "n_impuesto_sol", "d_impuesto_sol", "Impuesto_sol_Icon", 900000));
        // Flags the first buyable producer as the next one to unlock. AvanzarDeNivel sets the same
        // flag again after a reset.
        b.mElementos[1].mIsUltimoAntesDesbloquear = true;

        // The ids passed in these constructor calls do not last. After the Sort below, each
        // upgrade's mId is overwritten with its sorted position, so the 34 entries end up numbered
        // 0 to 33 in sorted order.
        b.mMelloras.Add(new Mellora(1, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 500, 10000));
        b.mMelloras.Add(new Mellora(2, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 2500, 50000));
        b.mMelloras.Add(new Mellora(3, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 7500, 150000));
        b.mMelloras.Add(new Mellora(4, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 20000, 450000));
        b.mMelloras.Add(new Mellora(5, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 50000, 3000000));
        b.mMelloras.Add(new Mellora(6, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 100000, 10000000));
        b.mMelloras.Add(new Mellora(7, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 500000, 30000000));
        b.mMelloras.Add(new Mellora(8, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 1000000, 50000000));
        b.mMelloras.Add(new Mellora(9, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 5000000, 100000000));
        b.mMelloras.Add(new Mellora(10, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 10000000, 400000000));
        b.mMelloras.Add(new Mellora(11, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 100000000, 800000000));
        b.mMelloras.Add(new Mellora(24, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 1000000000, 1000000000));
        b.mMelloras.Add(new Mellora(25, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 10000000000, 50000000000));
        b.mMelloras.Add(new Mellora(26, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 40000000000, 950000000000));
        b.mMelloras.Add(new Mellora(28, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 90000000000, 2000000000000));
        b.mMelloras.Add(new Mellora(29, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 130000000000, 8000000000000));
        b.mMelloras.Add(new Mellora(30, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0, 0, true, 210000000000, 10000000000000));
        b.mMelloras.Add(new Mellora(12, "n_mellora_almacen_1", "d_mellora_almacen_1", "Incremento_Saco", 0.35f, 0, false, 1000, 20000));
        b.mMelloras.Add(new Mellora(13, "n_mellora_almacen_2", "d_mellora_almacen_2", "Incremento_Saco", 0.8f, 0, false, 20000, 350000));
        b.mMelloras.Add(new Mellora(14, "n_mellora_almacen_3", "d_mellora_almacen_3", "Incremento_Saco", 3.0f, 0, false, 50000, 1100000));
        b.mMelloras.Add(new Mellora(15, "n_mellora_almacen_3", "d_mellora_almacen_4", "Incremento_Saco", 8.0f, 0, false, 1000000, 15000000));
        b.mMelloras.Add(new Mellora(27, "n_mellora_almacen_3", "d_mellora_almacen_5", "Incremento_Saco", 9.0f, 0, false, 7000000, 150000000));
        b.mMelloras.Add(new Mellora(32, "n_mellora_almacen_3", "d_mellora_almacen_6", "Incremento_Saco", 10.0f, 0, false, 110000000000, 9500000000000));
        b.mMelloras.Add(new Mellora(33, "n_mellora_almacen_3", "d_mellora_almacen_6", "Incremento_Saco", 11.0f, 0, false, 230000000000, 16000000000000));
        b.mMelloras.Add(new Mellora(16, "n_mellora_segundo_1", "d_mellora_segundo_1", "Incremento_Segundo", 0, 0.25f, false, 5000, 100000));
        b.mMelloras.Add(new Mellora(17, "n_mellora_segundo_2", "d_mellora_segundo_2", "Incremento_Segundo", 0, 0.3f, false, 100000, 2500000));
        b.mMelloras.Add(new Mellora(18, "n_mellora_segundo_3", "d_mellora_segundo_3", "Incremento_Segundo", 0, 0.5f, false, 500000, 17000000));
        b.mMelloras.Add(new Mellora(19, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0, 0.75f, false, 5000000, 190000000));
        b.mMelloras.Add(new Mellora(20, "n_mellora_segundo_1", "d_mellora_segundo_1", "Incremento_Segundo", 0, 1.5f, false, 50000000, 8900000000));
        b.mMelloras.Add(new Mellora(21, "n_mellora_segundo_2", "d_mellora_segundo_2", "Incremento_Segundo", 0, 1.5f, false, 500000000, 10000000000));
        b.mMelloras.Add(new Mellora(22, "n_mellora_segundo_3", "d_mellora_segundo_3", "Incremento_Segundo", 0, 2.0f, false, 25000000000, 2000000000));
        b.mMelloras.Add(new Mellora(23, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0, 4.0f, false, 40000000000, 1100000000000));
        b.mMelloras.Add(new Mellora(31, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0, 5.0f, false, 210000000000, 12000000000000));
        b.mMelloras.Add(new Mellora(31, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0, 6.0f, false, 400000000000, 22000000000000));

        // The order comes from Mellora's own comparison. The loop then makes each mId equal its
        // index, so ids depend on the sort result rather than on the literals above.
        b.mMelloras.Sort();
        for (int i = 0; i < b.mMelloras.Count; i++)
        {
            b.mMelloras[i].mId = i;
        }

        // After sorting, only the first upgrade starts flagged. CheckMelloraADesbloquear later
        // flags the first upgrade that is not yet available.
        b.mMelloras[0].mIsUltimoAntesDesbloquear = true;



        // Each id from 0 to 19 equals its list position. CargaEleccions, GetMelloraTemporalRandom
        // and activarMelloraTemp find these entries by position or id, so inserting or reordering
        // entries changes which effect every election decision and random pick refers to.
        b.mMellorasTemporales.Add(new MelloraTemporal(0, "mellora_autorecolectado", "Autorecolectado_Boton", false, 1, 0, true, 99, 0, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(1, "mellora_incremento_click", "Incremento_Click_Boton", true, 2, 0, false, 60, 0, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(2, "mellora_incremento_click", "Incremento_Click_Boton", true, 2, 0, false, 60, 0, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(3, "mellora_incremento_seg", "Incremento_Segundo_Boton", false, 4, 0, false, 40, 0, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(4, "d_ganar10", "Incremento_Saco_Boton", false, 1, 0, false, 1.6f, 1.1f, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(5, "d_ganar20", "Incremento_Saco_Boton", false, 1, 0, false, 1.6f, 1.2f, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(6, "d_ganar30", "Incremento_Saco_Boton", false, 1, 0, false, 1.6f, 1.3f, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(7, "d_ganar50", "Incremento_Saco_Boton", false, 1, 0, false, 1.6f, 1.5f, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(8, "d_ganar100", "Incremento_Saco_Boton", false, 1, 0, false, 1.6f, 2, true));
        b.mMellorasTemporales.Add(new MelloraTemporal(9, "menos_por_segundo", "Decremento_Segundo_Boton", true, 0.5, 0, false, 100, 0, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(10, "d_vigilado", "Decremento_Segundo_Boton", false, 0.5, 0, false, 100, 0, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(11, "d_multa10", "Decremento_Saco_Boton", false, 1, 0, false, 1.5f, 0.9f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(12, "d_multa20", "Decremento_Saco_Boton", false, 1, 0, false, 1.5f, 0.8f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(13, "d_multa30", "Decremento_Saco_Boton", false, 1, 0, false, 1.5f, 0.7f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(14, "d_multa40", "Decremento_Saco_Boton", false, 1, 0, false, 1.5f, 0.6f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(15, "d_multa50", "Decremento_Saco_Boton", false, 1, 0, false, 1.6f, 0.5f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(16, "d_multa60", "Decremento_Saco_Boton", false, 1, 0, false, 1.6f, 0.4f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(17, "d_multa80", "Decremento_Saco_Boton", false, 1, 0, false, 1.6f, 0.2f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(18, "d_gana_pasta_perde_prod", "Decremento_Segundo_Boton", false, 0.2, 0, false, 120, 1.2f, false));
        b.mMellorasTemporales.Add(new MelloraTemporal(19, "pasta-10+prod", "Incremento_Segundo_Boton", false, 1.5, 0, false, 60, 0.8f, false));

        // Runs on a plain thread. By this point b.mMellorasTemporales is complete, and every
        // decision indexes into that list up to position 19.
        Thread mHilo = new Thread(b.CargaEleccions);
        mHilo.Start();

        // Runs on the calling thread, so b.mLogros is complete when DefaultData returns, unlike
        // b.mEleccions.
        b.CargaLogros();

		return b;
    }

    /// <summary>
    /// Builds the election list. Each election has two option lists, and each Decision pairs a text
    /// key with one timed upgrade taken by index from mMellorasTemporales, which therefore needs at
    /// least 20 entries. Sixteen elections are added for every language, and seven more only when
    /// the language code is "es". The literal indexes into mEleccions rely on each election being
    /// appended right before its decisions.
    /// </summary>
    public void CargaEleccions()
    {
		this.mEleccions = new List<Eleccions>();
		// The lock is taken on the list object just assigned, so any code that locks the same list
		// waits until the fill is finished.
		lock (this.mEleccions)
		{
            this.mEleccions.Add(new Eleccions("d_titulo_elec1", "d_des_elec1", "d_des_corta1_elec_1", "d_des_corta2_elec_1"));
            this.mEleccions[0].mEleccion1.Add(new Decision("d_des_larga1_1_elec1", this.mMellorasTemporales[19]));
            this.mEleccions[0].mEleccion1.Add(new Decision("d_des_larga1_2_elec1", this.mMellorasTemporales[13]));
            this.mEleccions[0].mEleccion1.Add(new Decision("d_des_larga1_3_elec1", this.mMellorasTemporales[9]));
            this.mEleccions[0].mEleccion1.Add(new Decision("d_des_larga1_3_elec1", this.mMellorasTemporales[9]));
            this.mEleccions[0].mEleccion2.Add(new Decision("d_des_larga2_1_elec1", this.mMellorasTemporales[3]));
            this.mEleccions[0].mEleccion2.Add(new Decision("d_des_larga2_2_elec1", this.mMellorasTemporales[10]));
            this.mEleccions[0].mEleccion2.Add(new Decision("d_des_larga2_3_elec1", this.mMellorasTemporales[5]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec2", "d_des_elec2", "d_des_corta1_elec_2", "d_des_corta2_elec_2"));
            this.mEleccions[1].mEleccion1.Add(new Decision("d_des_larga1_1_elec2", this.mMellorasTemporales[15]));
            this.mEleccions[1].mEleccion1.Add(new Decision("d_des_larga1_2_elec2", this.mMellorasTemporales[6]));
            this.mEleccions[1].mEleccion1.Add(new Decision("d_des_larga1_2_elec2", this.mMellorasTemporales[6]));
            this.mEleccions[1].mEleccion1.Add(new Decision("d_des_larga1_3_elec2", this.mMellorasTemporales[12]));
            this.mEleccions[1].mEleccion2.Add(new Decision("d_des_larga2_1_elec2", this.mMellorasTemporales[7]));
            this.mEleccions[1].mEleccion2.Add(new Decision("d_des_larga2_2_elec2", this.mMellorasTemporales[14]));
            this.mEleccions[1].mEleccion2.Add(new Decision("d_des_larga2_1_elec2", this.mMellorasTemporales[7]));
            this.mEleccions[1].mEleccion2.Add(new Decision("d_des_larga2_3_elec2", this.mMellorasTemporales[3]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec3", "d_des_elec3", "d_des_corta1_elec_3", "d_des_corta2_elec_3"));
            this.mEleccions[2].mEleccion1.Add(new Decision("d_des_larga1_1_elec3", this.mMellorasTemporales[15]));
            this.mEleccions[2].mEleccion1.Add(new Decision("d_des_larga1_2_elec3", this.mMellorasTemporales[1]));
            this.mEleccions[2].mEleccion1.Add(new Decision("d_des_larga1_3_elec3", this.mMellorasTemporales[9]));
            this.mEleccions[2].mEleccion1.Add(new Decision("d_des_larga1_2_elec3", this.mMellorasTemporales[1]));
            this.mEleccions[2].mEleccion2.Add(new Decision("d_des_larga2_1_elec3", this.mMellorasTemporales[12]));
            this.mEleccions[2].mEleccion2.Add(new Decision("d_des_larga2_2_elec3", this.mMellorasTemporales[6]));
            this.mEleccions[2].mEleccion2.Add(new Decision("d_des_larga2_3_elec3", this.mMellorasTemporales[5]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec4", "d_des_elec4", "d_des_corta1_elec_4", "d_des_corta2_elec_4"));
            this.mEleccions[3].mEleccion1.Add(new Decision("d_des_larga1_1_elec4", this.mMellorasTemporales[18]));
            this.mEleccions[3].mEleccion1.Add(new Decision("d_des_larga1_2_elec4", this.mMellorasTemporales[6]));
            this.mEleccions[3].mEleccion1.Add(new Decision("d_des_larga1_3_elec4", this.mMellorasTemporales[13]));
            this.mEleccions[3].mEleccion1.Add(new Decision("d_des_larga1_2_elec4", this.mMellorasTemporales[6]));
            this.mEleccions[3].mEleccion1.Add(new Decision("d_des_larga1_2_elec4", this.mMellorasTemporales[6]));
            this.mEleccions[3].mEleccion2.Add(new Decision("d_des_larga2_1_elec4", this.mMellorasTemporales[0]));
            this.mEleccions[3].mEleccion2.Add(new Decision("d_des_larga2_2_elec4", this.mMellorasTemporales[1]));
            this.mEleccions[3].mEleccion2.Add(new Decision("d_des_larga2_3_elec4", this.mMellorasTemporales[9]));
            this.mEleccions[3].mEleccion2.Add(new Decision("d_des_larga2_1_elec4", this.mMellorasTemporales[0]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec5", "d_des_elec5", "d_des_corta1_elec_5", "d_des_corta2_elec_5"));
            this.mEleccions[4].mEleccion1.Add(new Decision("d_des_larga1_1_elec5", this.mMellorasTemporales[3]));
            this.mEleccions[4].mEleccion1.Add(new Decision("d_des_larga1_2_elec5", this.mMellorasTemporales[15]));
            this.mEleccions[4].mEleccion1.Add(new Decision("d_des_larga1_3_elec5", this.mMellorasTemporales[5]));
            this.mEleccions[4].mEleccion1.Add(new Decision("d_des_larga1_1_elec5", this.mMellorasTemporales[3]));
            this.mEleccions[4].mEleccion2.Add(new Decision("d_des_larga2_1_elec5", this.mMellorasTemporales[3]));
            this.mEleccions[4].mEleccion2.Add(new Decision("d_des_larga2_2_elec5", this.mMellorasTemporales[16]));
            this.mEleccions[4].mEleccion2.Add(new Decision("d_des_larga2_3_elec5", this.mMellorasTemporales[1]));
            this.mEleccions[4].mEleccion2.Add(new Decision("d_des_larga2_1_elec5", this.mMellorasTemporales[3]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec6", "d_des_elec6", "d_des_corta1_elec_6", "d_des_corta2_elec_6"));
            this.mEleccions[5].mEleccion1.Add(new Decision("d_des_larga1_1_elec6", this.mMellorasTemporales[5]));
            this.mEleccions[5].mEleccion1.Add(new Decision("d_des_larga1_2_elec6", this.mMellorasTemporales[6]));
            this.mEleccions[5].mEleccion1.Add(new Decision("d_des_larga1_3_elec6", this.mMellorasTemporales[10]));
            this.mEleccions[5].mEleccion2.Add(new Decision("d_des_larga2_1_elec6", this.mMellorasTemporales[5]));
            this.mEleccions[5].mEleccion2.Add(new Decision("d_des_larga2_2_elec6", this.mMellorasTemporales[14]));
            this.mEleccions[5].mEleccion2.Add(new Decision("d_des_larga2_3_elec6", this.mMellorasTemporales[18]));
            this.mEleccions[5].mEleccion2.Add(new Decision("d_des_larga2_1_elec6", this.mMellorasTemporales[5]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec7", "d_des_elec7", "d_des_corta1_elec_7", "d_des_corta2_elec_7"));
            this.mEleccions[6].mEleccion1.Add(new Decision("d_des_larga1_2_elec7", this.mMellorasTemporales[3]));
            this.mEleccions[6].mEleccion1.Add(new Decision("d_des_larga1_1_elec7", this.mMellorasTemporales[10]));
            this.mEleccions[6].mEleccion1.Add(new Decision("d_des_larga1_2_elec7", this.mMellorasTemporales[3]));
            this.mEleccions[6].mEleccion1.Add(new Decision("d_des_larga1_3_elec7", this.mMellorasTemporales[1]));
            this.mEleccions[6].mEleccion2.Add(new Decision("d_des_larga2_1_elec7", this.mMellorasTemporales[16]));
            this.mEleccions[6].mEleccion2.Add(new Decision("d_des_larga2_2_elec7", this.mMellorasTemporales[3]));
            this.mEleccions[6].mEleccion2.Add(new Decision("d_des_larga2_3_elec7", this.mMellorasTemporales[17]));
            this.mEleccions[6].mEleccion2.Add(new Decision("d_des_larga2_2_elec7", this.mMellorasTemporales[3]));
            this.mEleccions[6].mEleccion2.Add(new Decision("d_des_larga2_2_elec7", this.mMellorasTemporales[3]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec8", "d_des_elec8", "d_des_corta1_elec_8", "d_des_corta2_elec_8"));
            this.mEleccions[7].mEleccion1.Add(new Decision("d_des_larga1_1_elec8", this.mMellorasTemporales[9]));
            this.mEleccions[7].mEleccion1.Add(new Decision("d_des_larga1_2_elec8", this.mMellorasTemporales[3]));
            this.mEleccions[7].mEleccion1.Add(new Decision("d_des_larga1_3_elec8", this.mMellorasTemporales[15]));
            this.mEleccions[7].mEleccion1.Add(new Decision("d_des_larga1_2_elec8", this.mMellorasTemporales[3]));
            this.mEleccions[7].mEleccion2.Add(new Decision("d_des_larga2_1_elec8", this.mMellorasTemporales[6]));
            this.mEleccions[7].mEleccion2.Add(new Decision("d_des_larga2_2_elec8", this.mMellorasTemporales[14]));
            this.mEleccions[7].mEleccion2.Add(new Decision("d_des_larga2_3_elec8", this.mMellorasTemporales[5]));
            this.mEleccions[7].mEleccion2.Add(new Decision("d_des_larga2_1_elec8", this.mMellorasTemporales[6]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec9", "d_des_elec9", "d_des_corta1_elec_9", "d_des_corta2_elec_9"));
            this.mEleccions[8].mEleccion1.Add(new Decision("d_des_larga1_1_elec9", this.mMellorasTemporales[16]));
            this.mEleccions[8].mEleccion1.Add(new Decision("d_des_larga1_2_elec9", this.mMellorasTemporales[5]));
            this.mEleccions[8].mEleccion1.Add(new Decision("d_des_larga1_3_elec9", this.mMellorasTemporales[5]));
            this.mEleccions[8].mEleccion2.Add(new Decision("d_des_larga2_1_elec9", this.mMellorasTemporales[9]));
            this.mEleccions[8].mEleccion2.Add(new Decision("d_des_larga2_2_elec9", this.mMellorasTemporales[3]));
            this.mEleccions[8].mEleccion2.Add(new Decision("d_des_larga2_3_elec9", this.mMellorasTemporales[12]));
            this.mEleccions[8].mEleccion2.Add(new Decision("d_des_larga2_2_elec9", this.mMellorasTemporales[3]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec10", "d_des_elec10", "d_des_corta1_elec_10", "d_des_corta2_elec_10"));
            this.mEleccions[9].mEleccion1.Add(new Decision("d_des_larga1_1_elec10", this.mMellorasTemporales[4]));
            this.mEleccions[9].mEleccion1.Add(new Decision("d_des_larga1_2_elec10", this.mMellorasTemporales[1]));
            this.mEleccions[9].mEleccion1.Add(new Decision("d_des_larga1_3_elec10", this.mMellorasTemporales[15]));
            this.mEleccions[9].mEleccion1.Add(new Decision("d_des_larga1_2_elec10", this.mMellorasTemporales[1]));
            this.mEleccions[9].mEleccion2.Add(new Decision("d_des_larga2_2_elec10", this.mMellorasTemporales[4]));
            this.mEleccions[9].mEleccion2.Add(new Decision("d_des_larga2_1_elec10", this.mMellorasTemporales[13]));
            this.mEleccions[9].mEleccion2.Add(new Decision("d_des_larga2_2_elec10", this.mMellorasTemporales[4]));
            this.mEleccions[9].mEleccion2.Add(new Decision("d_des_larga2_3_elec10", this.mMellorasTemporales[1]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec11", "d_des_elec11", "d_des_corta1_elec_11", "d_des_corta2_elec_11"));
            this.mEleccions[10].mEleccion1.Add(new Decision("d_des_larga1_1_elec11", this.mMellorasTemporales[9]));
            this.mEleccions[10].mEleccion1.Add(new Decision("d_des_larga1_2_elec11", this.mMellorasTemporales[1]));
            this.mEleccions[10].mEleccion1.Add(new Decision("d_des_larga1_3_elec11", this.mMellorasTemporales[14]));
            this.mEleccions[10].mEleccion1.Add(new Decision("d_des_larga1_2_elec11", this.mMellorasTemporales[1]));
            this.mEleccions[10].mEleccion2.Add(new Decision("d_des_larga2_1_elec11", this.mMellorasTemporales[3]));
            this.mEleccions[10].mEleccion2.Add(new Decision("d_des_larga2_2_elec11", this.mMellorasTemporales[10]));
            this.mEleccions[10].mEleccion2.Add(new Decision("d_des_larga2_1_elec11", this.mMellorasTemporales[3]));
            this.mEleccions[10].mEleccion2.Add(new Decision("d_des_larga2_3_elec11", this.mMellorasTemporales[11]));
            this.mEleccions[10].mEleccion2.Add(new Decision("d_des_larga2_1_elec11", this.mMellorasTemporales[3]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec12", "d_des_elec12", "d_des_corta1_elec_12", "d_des_corta2_elec_12"));
            this.mEleccions[11].mEleccion1.Add(new Decision("d_des_larga1_1_elec12", this.mMellorasTemporales[10]));
            this.mEleccions[11].mEleccion1.Add(new Decision("d_des_larga1_2_elec12", this.mMellorasTemporales[3]));
            this.mEleccions[11].mEleccion1.Add(new Decision("d_des_larga1_3_elec12", this.mMellorasTemporales[6]));
            this.mEleccions[11].mEleccion2.Add(new Decision("d_des_larga2_1_elec12", this.mMellorasTemporales[5]));
            this.mEleccions[11].mEleccion2.Add(new Decision("d_des_larga2_2_elec12", this.mMellorasTemporales[9]));
            this.mEleccions[11].mEleccion2.Add(new Decision("d_des_larga2_3_elec12", this.mMellorasTemporales[4]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec13", "d_des_elec13", "d_des_corta1_elec_13", "d_des_corta2_elec_13"));
            this.mEleccions[12].mEleccion1.Add(new Decision("d_des_larga1_1_elec13", this.mMellorasTemporales[10]));
            this.mEleccions[12].mEleccion1.Add(new Decision("d_des_larga1_2_elec13", this.mMellorasTemporales[9]));
            this.mEleccions[12].mEleccion1.Add(new Decision("d_des_larga1_3_elec13", this.mMellorasTemporales[13]));
            this.mEleccions[12].mEleccion1.Add(new Decision("d_des_larga1_2_elec13", this.mMellorasTemporales[9]));
            this.mEleccions[12].mEleccion2.Add(new Decision("d_des_larga2_1_elec13", this.mMellorasTemporales[0]));
            this.mEleccions[12].mEleccion2.Add(new Decision("d_des_larga2_2_elec13", this.mMellorasTemporales[14]));
            this.mEleccions[12].mEleccion2.Add(new Decision("d_des_larga2_3_elec13", this.mMellorasTemporales[6]));
            this.mEleccions[12].mEleccion2.Add(new Decision("d_des_larga2_1_elec13", this.mMellorasTemporales[0]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec14", "d_des_elec14", "d_des_corta1_elec_14", "d_des_corta2_elec_14"));
            this.mEleccions[13].mEleccion1.Add(new Decision("d_des_larga1_1_elec14", this.mMellorasTemporales[3]));
            this.mEleccions[13].mEleccion1.Add(new Decision("d_des_larga1_2_elec14", this.mMellorasTemporales[5]));
            this.mEleccions[13].mEleccion1.Add(new Decision("d_des_larga1_3_elec14", this.mMellorasTemporales[12]));
            this.mEleccions[13].mEleccion2.Add(new Decision("d_des_larga2_1_elec14", this.mMellorasTemporales[4]));
            this.mEleccions[13].mEleccion2.Add(new Decision("d_des_larga2_2_elec14", this.mMellorasTemporales[9]));
            this.mEleccions[13].mEleccion2.Add(new Decision("d_des_larga2_3_elec14", this.mMellorasTemporales[7]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec15", "d_des_elec15", "d_des_corta1_elec_15", "d_des_corta2_elec_15"));
            this.mEleccions[14].mEleccion1.Add(new Decision("d_des_larga1_1_elec15", this.mMellorasTemporales[1]));
            this.mEleccions[14].mEleccion1.Add(new Decision("d_des_larga1_2_elec15", this.mMellorasTemporales[5]));
            this.mEleccions[14].mEleccion1.Add(new Decision("d_des_larga1_3_elec15", this.mMellorasTemporales[12]));
            this.mEleccions[14].mEleccion2.Add(new Decision("d_des_larga2_1_elec15", this.mMellorasTemporales[3]));
            this.mEleccions[14].mEleccion2.Add(new Decision("d_des_larga2_2_elec15", this.mMellorasTemporales[4]));
            this.mEleccions[14].mEleccion2.Add(new Decision("d_des_larga2_3_elec15", this.mMellorasTemporales[12]));
            this.mEleccions.Add(new Eleccions("d_titulo_elec16", "d_des_elec16", "d_des_corta1_elec_16", "d_des_corta2_elec_16"));
            this.mEleccions[15].mEleccion1.Add(new Decision("d_des_larga1_1_elec16", this.mMellorasTemporales[5]));
            this.mEleccions[15].mEleccion1.Add(new Decision("d_des_larga1_2_elec16", this.mMellorasTemporales[0]));
            this.mEleccions[15].mEleccion1.Add(new Decision("d_des_larga1_3_elec16", this.mMellorasTemporales[12]));
            this.mEleccions[15].mEleccion2.Add(new Decision("d_des_larga2_1_elec16", this.mMellorasTemporales[3]));
            this.mEleccions[15].mEleccion2.Add(new Decision("d_des_larga2_2_elec16", this.mMellorasTemporales[3]));
            this.mEleccions[15].mEleccion2.Add(new Decision("d_des_larga2_3_elec16", this.mMellorasTemporales[15]));
            // The language check needs the game manager's language object. The extra elections
            // land at indexes 16 to 22 only because exactly sixteen were added before this point.
            if (string.Equals(this.mGameManager.GetIdioma().mIdioma, "es"))
            {
                this.mEleccions.Add(new Eleccions("d_titulo_elec17", "d_des_elec17", "d_des_corta1_elec_17", "d_des_corta2_elec_17"));
                this.mEleccions[16].mEleccion1.Add(new Decision("d_des_larga1_1_elec17", this.mMellorasTemporales[3]));
                this.mEleccions[16].mEleccion1.Add(new Decision("d_des_larga1_2_elec17", this.mMellorasTemporales[5]));
                this.mEleccions[16].mEleccion1.Add(new Decision("d_des_larga1_3_elec17", this.mMellorasTemporales[13]));
                this.mEleccions[16].mEleccion2.Add(new Decision("d_des_larga2_1_elec17", this.mMellorasTemporales[3]));
                this.mEleccions[16].mEleccion2.Add(new Decision("d_des_larga2_2_elec17", this.mMellorasTemporales[4]));
                this.mEleccions[16].mEleccion2.Add(new Decision("d_des_larga2_3_elec17", this.mMellorasTemporales[13]));
                this.mEleccions.Add(new Eleccions("d_titulo_elec18", "d_des_elec18", "d_des_corta1_elec_18", "d_des_corta2_elec_18"));
                this.mEleccions[17].mEleccion1.Add(new Decision("d_des_larga1_1_elec18", this.mMellorasTemporales[0]));
                this.mEleccions[17].mEleccion1.Add(new Decision("d_des_larga1_2_elec18", this.mMellorasTemporales[4]));
                this.mEleccions[17].mEleccion1.Add(new Decision("d_des_larga1_3_elec18", this.mMellorasTemporales[13]));
                this.mEleccions[17].mEleccion2.Add(new Decision("d_des_larga2_1_elec18", this.mMellorasTemporales[9]));
                this.mEleccions[17].mEleccion2.Add(new Decision("d_des_larga2_2_elec18", this.mMellorasTemporales[5]));
                this.mEleccions[17].mEleccion2.Add(new Decision("d_des_larga2_3_elec18", this.mMellorasTemporales[4]));
                this.mEleccions.Add(new Eleccions("d_titulo_elec19", "d_des_elec19", "d_des_corta1_elec_19", "d_des_corta2_elec_19"));
                this.mEleccions[18].mEleccion1.Add(new Decision("d_des_larga1_1_elec19", this.mMellorasTemporales[5]));
                this.mEleccions[18].mEleccion1.Add(new Decision("d_des_larga1_2_elec19", this.mMellorasTemporales[5]));
                this.mEleccions[18].mEleccion1.Add(new Decision("d_des_larga1_3_elec19", this.mMellorasTemporales[14]));
                this.mEleccions[18].mEleccion2.Add(new Decision("d_des_larga2_1_elec19", this.mMellorasTemporales[16]));
                this.mEleccions[18].mEleccion2.Add(new Decision("d_des_larga2_2_elec19", this.mMellorasTemporales[6]));
                this.mEleccions[18].mEleccion2.Add(new Decision("d_des_larga2_3_elec19", this.mMellorasTemporales[5]));
                this.mEleccions.Add(new Eleccions("d_titulo_elec20", "d_des_elec20", "d_des_corta1_elec_20", "d_des_corta2_elec_20"));
                this.mEleccions[19].mEleccion1.Add(new Decision("d_des_larga1_1_elec20", this.mMellorasTemporales[6]));
                this.mEleccions[19].mEleccion1.Add(new Decision("d_des_larga1_2_elec20", this.mMellorasTemporales[5]));
                this.mEleccions[19].mEleccion1.Add(new Decision("d_des_larga1_3_elec20", this.mMellorasTemporales[13]));
                this.mEleccions[19].mEleccion2.Add(new Decision("d_des_larga2_1_elec20", this.mMellorasTemporales[5]));
                this.mEleccions[19].mEleccion2.Add(new Decision("d_des_larga2_2_elec20", this.mMellorasTemporales[3]));
                this.mEleccions[19].mEleccion2.Add(new Decision("d_des_larga2_3_elec20", this.mMellorasTemporales[9]));
                this.mEleccions.Add(new Eleccions("d_titulo_elec21", "d_des_elec21", "d_des_corta1_elec_21", "d_des_corta2_elec_21"));
                this.mEleccions[20].mEleccion1.Add(new Decision("d_des_larga1_1_elec21", this.mMellorasTemporales[3]));
                this.mEleccions[20].mEleccion1.Add(new Decision("d_des_larga1_2_elec21", this.mMellorasTemporales[6]));
                this.mEleccions[20].mEleccion1.Add(new Decision("d_des_larga1_3_elec21", this.mMellorasTemporales[11]));
                this.mEleccions[20].mEleccion2.Add(new Decision("d_des_larga2_1_elec21", this.mMellorasTemporales[5]));
                this.mEleccions[20].mEleccion2.Add(new Decision("d_des_larga2_2_elec21", this.mMellorasTemporales[15]));
                this.mEleccions[20].mEleccion2.Add(new Decision("d_des_larga2_3_elec21", this.mMellorasTemporales[4]));
                this.mEleccions.Add(new Eleccions("d_titulo_elec22", "d_des_elec22", "d_des_corta1_elec_22", "d_des_corta2_elec_22"));
                this.mEleccions[21].mEleccion1.Add(new Decision("d_des_larga1_1_elec22", this.mMellorasTemporales[9]));
                this.mEleccions[21].mEleccion1.Add(new Decision("d_des_larga1_2_elec22", this.mMellorasTemporales[0]));
                this.mEleccions[21].mEleccion1.Add(new Decision("d_des_larga1_3_elec22", this.mMellorasTemporales[12]));
                this.mEleccions[21].mEleccion2.Add(new Decision("d_des_larga2_1_elec22", this.mMellorasTemporales[5]));
                this.mEleccions[21].mEleccion2.Add(new Decision("d_des_larga2_2_elec22", this.mMellorasTemporales[13]));
                this.mEleccions[21].mEleccion2.Add(new Decision("d_des_larga2_3_elec22", this.mMellorasTemporales[4]));
                this.mEleccions.Add(new Eleccions("d_titulo_elec23", "d_des_elec23", "d_des_corta1_elec_23", "d_des_corta2_elec_23"));
                this.mEleccions[22].mEleccion1.Add(new Decision("d_des_larga1_1_elec23", this.mMellorasTemporales[6]));
                this.mEleccions[22].mEleccion1.Add(new Decision("d_des_larga1_2_elec23", this.mMellorasTemporales[12]));
                this.mEleccions[22].mEleccion1.Add(new Decision("d_des_larga1_3_elec23", this.mMellorasTemporales[4]));
                this.mEleccions[22].mEleccion2.Add(new Decision("d_des_larga2_1_elec23", this.mMellorasTemporales[5]));
                this.mEleccions[22].mEleccion2.Add(new Decision("d_des_larga2_2_elec23", this.mMellorasTemporales[4]));
                this.mEleccions[22].mEleccion2.Add(new Decision("d_des_larga2_3_elec23", this.mMellorasTemporales[13]));
            }
        }
    }

    /// <summary>
    /// Builds 53 achievements with ids 0 to 52, in list order: sixteen play-time ones, thirteen
    /// current-money ones, thirteen accumulated-money ones and eleven element-count ones. The time
    /// thresholds rise from 30 to 2592000, and both money families go up by powers of ten from 100
    /// to 10^14. The element-count achievements receive mGameManager, so it must be set first.
    /// </summary>
    public void CargaLogros()
    {
        this.mLogros = new List<Logro>();
        // Same locking pattern as the election list: the lock is on the freshly created list.
        lock (this.mLogros)
        {
            this.mLogros.Add(new LogroTiempoJuego(0, "n_logro_1", "d_logro_1", "Logro_Tempo", 30ul));
            this.mLogros.Add(new LogroTiempoJuego(1, "n_logro_2", "d_logro_2", "Logro_Tempo", 120ul));
            this.mLogros.Add(new LogroTiempoJuego(2, "n_logro_3", "d_logro_3", "Logro_Tempo", 900ul));
            this.mLogros.Add(new LogroTiempoJuego(3, "n_logro_4", "d_logro_4", "Logro_Tempo", 1800ul));
            this.mLogros.Add(new LogroTiempoJuego(4, "n_logro_5", "d_logro_5", "Logro_Tempo", 3600ul));
            this.mLogros.Add(new LogroTiempoJuego(5, "n_logro_6", "d_logro_6", "Logro_Tempo", 7200ul));
            this.mLogros.Add(new LogroTiempoJuego(6, "n_logro_7", "d_logro_7", "Logro_Tempo", 18000ul));
            this.mLogros.Add(new LogroTiempoJuego(7, "n_logro_8", "d_logro_8", "Logro_Tempo", 36000ul));
            this.mLogros.Add(new LogroTiempoJuego(8, "n_logro_9", "d_logro_9", "Logro_Tempo", 54000ul));
            this.mLogros.Add(new LogroTiempoJuego(9, "n_logro_10", "d_logro_10", "Logro_Tempo", 86400ul));
            this.mLogros.Add(new LogroTiempoJuego(10, "n_logro_11", "d_logro_11", "Logro_Tempo", 172800ul));
            this.mLogros.Add(new LogroTiempoJuego(11, "n_logro_12", "d_logro_12", "Logro_Tempo", 604800ul));
            this.mLogros.Add(new LogroTiempoJuego(12, "n_logro_13", "d_logro_13", "Logro_Tempo", 1209600ul));
            this.mLogros.Add(new LogroTiempoJuego(13, "n_logro_14", "d_logro_14", "Logro_Tempo", 1814400ul));
            this.mLogros.Add(new LogroTiempoJuego(14, "n_logro_15", "d_logro_15", "Logro_Tempo", 2419200ul));
            this.mLogros.Add(new LogroTiempoJuego(15, "n_logro_16", "d_logro_16", "Logro_Tempo", 2592000ul));
            this.mLogros.Add(new LogroDineroActual(16, "n_logro_17", "d_logro_17", "Logro_Dinero_Actual", 100ul));
            this.mLogros.Add(new LogroDineroActual(17, "n_logro_18", "d_logro_18", "Logro_Dinero_Actual", 1000ul));
            this.mLogros.Add(new LogroDineroActual(18, "n_logro_19", "d_logro_19", "Logro_Dinero_Actual", 10000ul));
            this.mLogros.Add(new LogroDineroActual(19, "n_logro_20", "d_logro_20", "Logro_Dinero_Actual", 100000ul));
            this.mLogros.Add(new LogroDineroActual(20, "n_logro_21", "d_logro_21", "Logro_Dinero_Actual", 1000000ul));
            this.mLogros.Add(new LogroDineroActual(21, "n_logro_22", "d_logro_22", "Logro_Dinero_Actual", 10000000ul));
            this.mLogros.Add(new LogroDineroActual(22, "n_logro_23", "d_logro_23", "Logro_Dinero_Actual", 100000000ul));
            this.mLogros.Add(new LogroDineroActual(23, "n_logro_24", "d_logro_24", "Logro_Dinero_Actual", 1000000000ul));
            this.mLogros.Add(new LogroDineroActual(24, "n_logro_25", "d_logro_25", "Logro_Dinero_Actual", 10000000000ul));
            this.mLogros.Add(new LogroDineroActual(25, "n_logro_26", "d_logro_26", "Logro_Dinero_Actual", 100000000000ul));
            this.mLogros.Add(new LogroDineroActual(26, "n_logro_27", "d_logro_27", "Logro_Dinero_Actual", 1000000000000ul));
            this.mLogros.Add(new LogroDineroActual(27, "n_logro_28", "d_logro_28", "Logro_Dinero_Actual", 10000000000000ul));
            this.mLogros.Add(new LogroDineroActual(28, "n_logro_29", "d_logro_29", "Logro_Dinero_Actual", 100000000000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(29, "n_logro_30", "d_logro_30", "Logro_Dinero_Acumulado", 100ul));
            this.mLogros.Add(new LogroDineroAcumulado(30, "n_logro_31", "d_logro_31", "Logro_Dinero_Acumulado", 1000ul));
            this.mLogros.Add(new LogroDineroAcumulado(31, "n_logro_32", "d_logro_32", "Logro_Dinero_Acumulado", 10000ul));
            this.mLogros.Add(new LogroDineroAcumulado(32, "n_logro_33", "d_logro_33", "Logro_Dinero_Acumulado", 100000ul));
            this.mLogros.Add(new LogroDineroAcumulado(33, "n_logro_34", "d_logro_34", "Logro_Dinero_Acumulado", 1000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(34, "n_logro_35", "d_logro_35", "Logro_Dinero_Acumulado", 10000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(35, "n_logro_36", "d_logro_36", "Logro_Dinero_Acumulado", 100000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(36, "n_logro_37", "d_logro_37", "Logro_Dinero_Acumulado", 1000000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(37, "n_logro_38", "d_logro_38", "Logro_Dinero_Acumulado", 10000000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(38, "n_logro_39", "d_logro_39", "Logro_Dinero_Acumulado", 100000000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(39, "n_logro_40", "d_logro_40", "Logro_Dinero_Acumulado", 1000000000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(40, "n_logro_41", "d_logro_41", "Logro_Dinero_Acumulado", 10000000000000ul));
            this.mLogros.Add(new LogroDineroAcumulado(41, "n_logro_42", "d_logro_42", "Logro_Dinero_Acumulado", 100000000000000ul));
            this.mLogros.Add(new LogroCantidadElementos(42, this.mGameManager, "n_logro_43", "d_logro_43", "Logro_Nivel_Contrato", 2, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(43, this.mGameManager, "n_logro_44", "d_logro_44", "Logro_Nivel_Contrato", 3, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(44, this.mGameManager, "n_logro_45", "d_logro_45", "Logro_Nivel_Contrato", 4, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(45, this.mGameManager, "n_logro_46", "d_logro_46", "Logro_Nivel_Contrato", 5, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(46, this.mGameManager, "n_logro_47", "d_logro_47", "Logro_Nivel_Contrato", 9, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(47, this.mGameManager, "n_logro_48", "d_logro_48", "Logro_Nivel_Contrato", 13, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(48, this.mGameManager, "n_logro_49", "d_logro_49", "Logro_Nivel_Contrato", 20, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(49, this.mGameManager, "n_logro_50", "d_logro_50", "Logro_Nivel_Contrato", 22, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(50, this.mGameManager, "n_logro_51", "d_logro_51", "Logro_Nivel_Contrato", 23, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(51, this.mGameManager, "n_logro_52", "d_logro_52", "Logro_Nivel_Contrato", 24, 25ul));
            this.mLogros.Add(new LogroCantidadElementos(52, this.mGameManager, "n_logro_53", "d_logro_53", "Logro_Nivel_Contrato", 26, 25ul));
        }
    }

    /// <summary>
    /// Loads the resource "Idiomas/frases_" plus the current language code as a TextAsset, parses
    /// it as JSON and returns a random entry of its "Frases" array. A missing or empty array
    /// returns the fixed fallback text. A missing resource makes the cast yield null, so reading
    /// .text throws.
    /// </summary>
    public string getFraseAleatoria()
    {

        TextAsset text = Resources.Load("Idiomas/frases_" + this.mGameManager.GetIdioma().mIdioma, typeof(TextAsset)) as TextAsset;
        JSONObject jsonfile = JSONObject.Parse(text.text);
        JSONArray solo3Frases = jsonfile.GetArray("Frases");

        if (solo3Frases != null && solo3Frases.Length > 0)
        {
            System.Random ran = new System.Random();
            // The upper bound of Next is exclusive, so every array index from 0 to Length-1 can be
            // picked.
            int random = ran.Next(0, solo3Frases.Length);
            return solo3Frases[random].Str;
        }

        return "Parece que non hay frases tio";
    }

    /// <summary>
    /// Order matters here. The element pass runs Recalcular first, so upgrades and achievements
    /// then check against freshly recalculated values.
    /// </summary>
    public void OnUpdateComprobarEstadosYBloqueados()
    {
        OnUpdateComprobarEstadosYBloqueadosNoMejorasNiLogros();
        OnComprobarEstadosMelloras();
        OnComprobarEstadosLogros();
    }

    /// <summary>
    /// Null-guarded so it can be called before the lists exist. Each upgrade decides its own state
    /// in OnUpdateCada10Segundos.
    /// </summary>
    public void OnComprobarEstadosMelloras()
    {
        if (this.mMelloras != null)
        {
            for (int i = 0; i < this.mMelloras.Count; i++)
            {
                mMelloras[i].OnUpdateCada10Segundos();
            }
        }
    }

    /// <summary>
    /// mLogros is not serialized and can be null after a load until CargaLogros or Actualizar runs,
    /// hence the guard.
    /// </summary>
    public void OnComprobarEstadosLogros()
    {
        if (this.mLogros != null)
        {
            for (int i = 0; i < this.mLogros.Count; i++)
            {
                mLogros[i].OnUpdateCada10Segundos();
            }
        }
    }

    /// <summary>
    /// Lets each achievement set its initial state once, separately from the periodic check. It
    /// does nothing while the list is null.
    /// </summary>
    public void OnUpdateInicialLogros()
    {
        if (this.mLogros != null)
        {
            for (int i = 0; i < this.mLogros.Count; i++)
            {
                mLogros[i].UpdateInicial();
            }
        }
    }

    /// <summary>
    /// Zeroing mTempSacoClick forces Recalcular to refresh the banknote image. The element loop
    /// then starts at 1, so the click producer gets no ten-second update.
    /// </summary>
    public void OnUpdateComprobarEstadosYBloqueadosNoMejorasNiLogros()
    {
		mTempSacoClick = 0;
        Recalcular();
        if (this.mElementos != null && this.mElementos.Count > 1)
        {
            for (int i = 1; i < this.mElementos.Count; i++)
            {
                mElementos[i].OnUpdateCada10Segundos();
            }
        }
    }

    /// <summary>
    /// Adds up one second of output from every producer except the click one and credits it in a
    /// single AddDinero call, which produces one floating text and one accumulated-total update per
    /// tick. A total of zero credits nothing.
    /// </summary>
    public void OnUpdatePorSegundo()
    {
        ulong cantidad = 0;

        if (this.mElementos != null && this.mElementos.Count > 1)
        {
            for (int i = 1; i < this.mElementos.Count; i++)
            {
                try
                {
                    // The checked addition throws instead of wrapping. The catch then skips only
                    // that producer, and the sum keeps its previous value. For example, with a
                    // running sum of 18446744073709551000 and a producer yielding 1000, that
                    // producer is dropped and the loop goes on.
                    cantidad = checked(cantidad + mElementos[i].OnUpdatePorSegundo());
                }
                catch (OverflowException)
                {
                    continue;
                }
            }
        }

        AddDinero(cantidad);
    }

    /// <summary>
    /// Deactivates a timed upgrade that has run out. Clearing mXaSumado lets its pot multiplier
    /// apply again the next time it is activated. Recalcular and the button hiding run even when m
    /// is null.
    /// </summary>
    public void OnFinMelloraTemporal(MelloraTemporal m)
    {
		if (m != null)
		{
			m.SetEstado(false);
			m.mXaSumado = false;
			m.mDuplicada = false;
		}
        this.Recalcular();
        mGameManager.GetUIManager().OcultarBotonMelloraTemporal();
    }

    /// <summary>
    /// Rebuilds every derived value from scratch: the timed-upgrade factors, the click tier and
    /// per-click amount, and each element's values. Calling it repeatedly does not stack bonuses,
    /// because the tier restarts at 1. One side effect goes through GetResMelloraTemporal, which
    /// can multiply the pot once for each newly active timed upgrade, so a Recalcular call is what
    /// applies those pot changes.
    /// </summary>
    public void Recalcular()
    {
		// When non-zero, this stores the tier from the previous call before it is reset, so the
		// comparison below can detect a change. A zero is kept, which forces the refresh.
		if (mTempSacoClick != 0)
		{
			mTempSacoClick = mPorcentajeTemporalClick;
		}
        mPorcentajeTemporalClick = 1;
        ResMelloraTemporal rm = GetResMelloraTemporal();
        ResMellora rme = GetResMellora();

        mPorcentajeTemporalClickPorSegundo = rm.mSegundo;
        mPorcentajeTemporalMaxSaco = rm.mMaxAlmacen;
        mAutorecolectar = rm.mAutoRecoleccion;

        if (rm.mClick)
        {
            // An active timed click boost raises the tier by one when the combined per-second
            // factor is at least 1, and lowers it by one when the factor is below 1. For example,
            // a factor of 0.5 takes a base tier of 1 down to 0.
            if (rm.mSegundo >= 1)
            {
                mPorcentajeTemporalClick += 1;
            }
            else if (rm.mSegundo < 1)
            {
                mPorcentajeTemporalClick -= 1;
            }
        }


        // Adds one tier for each upgrade that reports IsIncrementoClick. For example, a base of 1,
        // a timed boost of +1 and 3 such upgrades give tier 5, which the table below turns into 50
        // per click.
        mPorcentajeTemporalClick += rme.mClick;



        if (this.mElementos != null)
        {
            for (int i = 0; i < this.mElementos.Count; i++)
            {
                // Every element, including the click producer at index 0, gets the level and both
                // combined results, so element values follow upgrade and level changes.
                this.mElementos[i].Recalcular((ulong)this.mNivel, rme, rm);
            }
        }



        // Maps the tier to the amount per click. A tier of 1 or less, including 0 or a negative
        // tier, gives 1. Tiers 2 to 18 step through 5, 10, 20, 50, 100 and so on up to 50000000,
        // and any tier of 19 or more gives 100000000.
        if (this.mPorcentajeTemporalClick <= 1)
        {
            this.mSacoClickBonificador = 1;
        }
        else if (this.mPorcentajeTemporalClick == 2)
        {
            this.mSacoClickBonificador = 5;
        }
        else if (this.mPorcentajeTemporalClick == 3)
        {
            this.mSacoClickBonificador = 10;
        }
        else if (this.mPorcentajeTemporalClick == 4)
        {
            this.mSacoClickBonificador = 20;
        }
        else if (this.mPorcentajeTemporalClick == 5)
        {
            this.mSacoClickBonificador = 50;
        }
        else if (this.mPorcentajeTemporalClick == 6)
        {
            this.mSacoClickBonificador = 100;
        }
        else if (this.mPorcentajeTemporalClick == 7)
        {
            this.mSacoClickBonificador = 200;
        }
        else if (this.mPorcentajeTemporalClick == 8)
        {
            this.mSacoClickBonificador = 500;
        }
        else if (this.mPorcentajeTemporalClick == 9)
        {
            this.mSacoClickBonificador = 1000;
        }
        else if (this.mPorcentajeTemporalClick == 10)
        {
            this.mSacoClickBonificador = 5000;
        }
        else if (this.mPorcentajeTemporalClick == 11)
        {
            this.mSacoClickBonificador = 10000;
        }
        else if (this.mPorcentajeTemporalClick == 12)
        {
            this.mSacoClickBonificador = 50000;
        }
        else if (this.mPorcentajeTemporalClick == 13)
        {
            this.mSacoClickBonificador = 100000;
        }
        else if (this.mPorcentajeTemporalClick == 14)
        {
            this.mSacoClickBonificador = 500000;
        }
        else if (this.mPorcentajeTemporalClick == 15)
        {
            this.mSacoClickBonificador = 1000000;
        }
        else if (this.mPorcentajeTemporalClick == 16)
        {
            this.mSacoClickBonificador = 5000000;
        }
        else if (this.mPorcentajeTemporalClick == 17)
        {
            this.mSacoClickBonificador = 10000000;
        }
        else if (this.mPorcentajeTemporalClick == 18)
        {
            this.mSacoClickBonificador = 50000000;
        }
        else
        {
            this.mSacoClickBonificador = 100000000;
        }

		// The banknote is only redrawn when the tier differs from the stored one, or after a
		// forced reset to 0. The stored value is then updated so the next call can compare again.
		if (mTempSacoClick != mPorcentajeTemporalClick)
		{
			mGameManager.GetUIManager().CambiarBilletePrincipal(mSacoClickBonificador);
			mTempSacoClick = mPorcentajeTemporalClick;
		}


        mGameManager.GetUIManager().Recalcular();
    }

	/// <summary>
	/// Applies earnings for the time the game was closed. When mFechaSerializacion parses, each
	/// element works out its production since that moment, and one per-second tick follows.
	/// Clearing the timestamp afterwards makes a second call skip this step, because TryParse fails
	/// on an empty string. The game manager must be attached first, since Recalcular and the tick
	/// use it.
	/// </summary>
	public void CalcularProduccionCerrado()
	{
		DateTime result;
		if (DateTime.TryParse(this.mFechaSerializacion, out result))
		{
			foreach (var v in this.mElementos)
			{
				v.calcularProduccionCerrada(result);
			}
			// This tick goes through GameManager.GetBanco() rather than through this instance.
			GameManager.GetBanco().OnUpdatePorSegundo();
		}

		this.Recalcular();
		this.mFechaSerializacion = String.Empty;
	}


    /// <summary>
    /// Credits the current per-click amount, which comes from the last Recalcular. It therefore
    /// also raises the accumulated total and shows floating text.
    /// </summary>
    public void OnClickSaco()
    {
        this.AddDinero(mSacoClickBonificador);
    }

    /// <summary>
    /// Combines all active timed upgrades. The per-second factor starts at 1 and is multiplied, the
    /// storage factor starts at 1 and is added to, and the click and auto-collect flags are set
    /// when any active upgrade reports them. It also changes mBote directly, once per activation,
    /// for upgrades with a positive bank factor.
    /// </summary>
    public ResMelloraTemporal GetResMelloraTemporal()
    {
        ResMelloraTemporal res = new ResMelloraTemporal();

        res.mAutoRecoleccion = false;
        res.mClick = false;
        res.mSegundo = 1;
        res.mMaxAlmacen = 1;

        if (this.mMellorasTemporales != null)
        {
            for (int i = 0; i < this.mMellorasTemporales.Count; i++)
            {
                if (this.mMellorasTemporales[i].mEstado == true)
                {
                    if (this.mMellorasTemporales[i].GetIncrementoClick())
                    {
                        res.mClick = true;
                    }
					// mXaSumado is the once-per-activation guard. Without it, every Recalcular
					// would multiply the pot again. A bank factor of zero or less skips this
					// block.
					if (!this.mMellorasTemporales[i].mXaSumado && this.mMellorasTemporales[i].GetIncrementoBanco() > 0)
                    {
						try
						{
							// A checked conversion of the double product throws when the result
							// falls outside the ulong range. The catch then leaves both the pot
							// and mXaSumado unchanged, so the multiplication is tried again on a
							// later Recalcular.
							ulong aux = checked((ulong)(this.mBote * this.mMellorasTemporales[i].GetIncrementoBanco()));
						
							// Either branch shows the size of the change as floating text, with
							// the flag marking a loss. For example, a pot of 1000 with factor 1.2
							// gives 1200 and shows 200 as a gain, while factor 0.8 gives 800 and
							// shows 200 with the loss flag. A factor of exactly 1 takes the loss
							// branch with a difference of 0.
							if (this.mMellorasTemporales[i].GetIncrementoBanco() > 1)
							{
								mGameManager.mCreadorTextos.Create(this.mGameManager.GetUIManager().MoneyToString(checked(aux - this.mBote)), false);
							}
							else
							{
								mGameManager.mCreadorTextos.Create(this.mGameManager.GetUIManager().MoneyToString(checked(this.mBote - aux)), true);
							}

							this.mBote = aux;

							this.mMellorasTemporales[i].mXaSumado = true;
						}
						catch (OverflowException)
						{
						}
                    }
                    // These factors multiply. For example, two active upgrades with factors 2 and
                    // 0.5 combine to 1, leaving the rate unchanged.
                    res.mSegundo *= this.mMellorasTemporales[i].GetIncrementoPorSegundo();
                    res.mMaxAlmacen += this.mMellorasTemporales[i].GetIncrementoMaxSaco();
                    if (this.mMellorasTemporales[i].IsAutoRecolectado())
                    {
                        res.mAutoRecoleccion = true;
                    }
                }
            }
        }
        return res;
    }

    /// <summary>
    /// Sums permanent upgrade effects starting from zero: the per-second and storage increments are
    /// added, and upgrades reporting a click increment are counted. Whether an unbought upgrade
    /// contributes depends on what each Mellora's methods return.
    /// </summary>
    public ResMellora GetResMellora()
    {
        ResMellora res = new ResMellora();
        res.mClick = 0;
        res.mMaxAlmacen = 0;
        res.mSegundo = 0;

        if (this.mMelloras != null)
        {
            for (int i = 0; i < this.mMelloras.Count; i++)
            {
                if (this.mMelloras[i].IsIncrementoClick() == true)
                {
                    res.mClick += 1;
                }
                res.mSegundo += this.mMelloras[i].GetIncrementoPorSegundo();
                res.mMaxAlmacen += this.mMelloras[i].GetIncrementoMaxSaco();
            }
        }
        return res;
    }

    /// <summary>
    /// A zero amount does nothing at all. Otherwise the pot is raised with a checked addition, and
    /// the floating text and accumulated total follow only when that addition succeeds, so an
    /// overflowing credit changes nothing.
    /// </summary>
    public void AddDinero(ulong cantidad)
    {
        if (cantidad > 0)
        {
            try
            {
                this.mBote = checked(this.mBote + cantidad);
                mGameManager.crearTextoFlotante(cantidad);
                this.AddDineroBancoAcumulado(cantidad);
            }
            catch (OverflowException) // Si el boote ya es el máximo nos quedaremos con el máximo.
            { }
        }
    }

    /// <summary>
    /// Does a linear search by mId, which in the default list equals the position. An id with no
    /// match runs the index past the end, and the list indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public void activarMelloraTemp(int id)
    {
        int i = 0;
        while (id != mMellorasTemporales[i].mId) i++;
        mMellorasTemporales[i].SetEstado(true);
    }

    /// <summary>
    /// Adds to the lifetime total kept as text. A string of at most 20 characters is parsed as a
    /// ulong, the amount is added and the result is written back; for example "950" plus 50 becomes
    /// "1000". Longer strings take the split path below.
    /// </summary>
    public void AddDineroBancoAcumulado(ulong cantidad)
    {
        if (this.mBoteAcumulado.Length <= 20)
        {
            this.mBoteAcumulado = (ulong.Parse(this.mBoteAcumulado) + cantidad).ToString();
            return;
        }
        ulong parteBaja = ulong.Parse(this.mBoteAcumulado.Substring(this.mBoteAcumulado.Length - 20, this.mBoteAcumulado.Length - 1));
        ulong parteAlta = ulong.Parse(this.mBoteAcumulado.Substring(0, this.mBoteAcumulado.Length - 19));

        if ((parteBaja + cantidad) > 9999999999999999999)
        {
            ulong resto = 9999999999999999999 - (parteBaja + cantidad);
            parteAlta++;
            parteBaja = resto;
        }
        else
        {
            parteBaja += cantidad;
        }
        this.mBoteAcumulado = parteAlta.ToString() + parteBaja.ToString();
    }

    /// <summary>
    /// Compares the accumulated total against a decimal string and returns true when the total is
    /// greater than or equal. When either string does not parse as a ulong, it falls back to an
    /// ordinal string comparison, which returns true only for a strictly positive result, so two
    /// equal strings give false on that path.
    /// </summary>
    public bool EsBoteAcumuladoMayorQueCantidad(string cantidad)
    {
        ulong a = 0;
        ulong b = 0;
        if (ulong.TryParse(cantidad, out a) && ulong.TryParse(this.mBoteAcumulado, out b))
        {
            return b >= a;
        }
        return (string.CompareOrdinal(this.mBoteAcumulado, cantidad) >= 1);
    }

    /// <summary>
    /// Plain subtraction from the parsed total, so callers must make sure cantidad does not exceed
    /// it. DiferenciaCantidadConBoteAcumulado is the form clamped at zero.
    /// </summary>
    public ulong DiferenciaConBoteAcumulado(ulong cantidad)
    {
        return ulong.Parse(this.mBoteAcumulado) - cantidad;
    }

    /// <summary>
    /// Returns how much is still missing to reach cantidad. For example, with a total of 700, a
    /// cantidad of 1000 gives 300, and a cantidad of 500 gives 0.
    /// </summary>
    public ulong DiferenciaCantidadConBoteAcumulado(ulong cantidad)
    {
        ulong aux = ulong.Parse(this.mBoteAcumulado);
        if (cantidad <= aux)
        {
            return 0;
        }
        else
        {
            return cantidad - aux;
        }
    }

    /// <summary>
    /// Throws when the stored text is not a valid ulong, as ulong.Parse does.
    /// </summary>
    public ulong GetBoteAcumulado()
    {
        return ulong.Parse(this.mBoteAcumulado);
    }

    /// <summary>
    /// Deducts only when the amount is non-zero and covered by the pot, and reports whether it did.
    /// For example, with a pot of 100, a request of 150 returns false and leaves the pot at 100.
    /// </summary>
    public bool RestarDinero(ulong cantidad)
    {
        if (cantidad > 0 && this.mBote >= cantidad)
        {
            this.mBote = this.mBote - cantidad;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Adds the live interval since the last checkpoint without storing it. For example, 100
    /// stored, a checkpoint at 30 and app time 50 give 120.
    /// </summary>
    public float GetTiempoDeJuego()
    {
        return this.mTiempoDeJuego + this.mGameManager.GetTiempoDesdeInicioApp() - this.mTiempoTemporal;
    }

    /// <summary>
    /// Folds the interval since the last checkpoint into the stored play time and moves the
    /// checkpoint to now. It also stamps the wall-clock time that CalcularProduccionCerrado later
    /// reads to credit offline production.
    /// </summary>
    public void UpdateTiempoDeJuego()
    {
        float aux = this.mGameManager.GetTiempoDesdeInicioApp();
        this.mTiempoDeJuego = this.mTiempoDeJuego + aux - this.mTiempoTemporal;
        this.mTiempoTemporal = aux;
        this.mFechaSerializacion = System.DateTime.Now.ToString("o");
    }

    /// <summary>
    /// Sets the baseline that later play-time sums subtract, so app time before this point is not
    /// counted.
    /// </summary>
    public void SetTiempoTemporal(float tiempo)
    {
        this.mTiempoTemporal = tiempo;
    }

    public ulong GetDineroBanco()
    {
        return this.mBote;
    }

    public List<Elemento> GetElementos()
    {
        return this.mElementos;
    }

    public List<Mellora> GetMelloras()
    {
        return this.mMelloras;
    }

    public List<Logro> GetLogros()
    {
        return this.mLogros;
    }

    /// <summary>
    /// Only the first three timed upgrades can be returned, because the exclusive upper bound of 3
    /// limits the index to 0 through 2. In the default list these are the auto-collect entry and
    /// the two click boosts. An empty or null list returns null.
    /// </summary>
    public MelloraTemporal GetMelloraTemporalRandom()
    {
        if (mMellorasTemporales != null && mMellorasTemporales.Count > 0)
        {
            System.Random ran = new System.Random();
            return mMellorasTemporales[ran.Next(0, 3)];
        }
        return null;
    }

    /// <summary>
    /// Returns the default value when the list is null or empty, which can happen while the
    /// election thread from DefaultData is still running.
    /// </summary>
    public Eleccions GetEleccionRandom()
    {
        if (mEleccions != null && mEleccions.Count > 0)
        {
            System.Random ran = new System.Random();
            return mEleccions[ran.Next(mEleccions.Count)];
        }
        return default(Eleccions);
    }

    /// <summary>
    /// Reattaches the current game manager to this object and to every producer, upgrade, timed
    /// upgrade and achievement, in that order. Because mLogros is not serialized, it must have been
    /// rebuilt before this call, or the last loop throws on a null list.
    /// </summary>
    public void setGameManager()
    {
        this.mGameManager = GameManager.sInstance;
        foreach (var v in mElementos)
        {
            v.setGameManager();
        }

        foreach (var v in this.mMelloras)
        {
            v.setGameManager();
        }

        foreach (var v in this.mMellorasTemporales)
        {
            v.setGameManager();
        }

        foreach(var v in mLogros)
        {
            v.SetGameManager();
        }

    }

    /// <summary>
    /// Merges the current catalogue into a loaded save. Producers and upgrades are matched by
    /// GetId: matches get their name, price and rate values refreshed while their other saved
    /// fields stay as they are, and catalogue entries missing from the save are appended.
    /// Achievements, timed upgrades and elections are swapped for fresh default objects, so any
    /// state saved in those lists is not kept. DefaultData also sets this instance's mGameManager,
    /// which the final Recalcular needs.
    /// </summary>
    public void Actualizar()
    {
        Banco b = this.DefaultData();

        for (int i = 0; i < b.mElementos.Count; i++)
        {
            int j = 0;
            // Linear search for the saved producer with the same id. The check after the loop
            // tells a match apart from having run off the end.
            while ((j < this.mElementos.Count) && (this.mElementos[j].GetId() != b.mElementos[i].GetId()))
            {
                j++;
            }
            if ((j < this.mElementos.Count) && (this.mElementos[j].GetId() == b.mElementos[i].GetId()))
            {
                this.mElementos[j].mNombre = b.mElementos[i].mNombre;
                this.mElementos[j].mPorSegundoInicial = b.mElementos[i].mPorSegundoInicial;
                this.mElementos[j].mMaxBoteInicial = b.mElementos[i].mMaxBoteInicial;
                this.mElementos[j].mDesbloqueoEsteNivel = b.mElementos[i].mDesbloqueoEsteNivel;
                this.mElementos[j].mPrecio = b.mElementos[i].mPrecio;
            }
            else
            {
                this.mElementos.Add(b.mElementos[i]);
            }
        }

        for (int i = 0; i < b.mMelloras.Count; i++)
        {
            int j = 0;
            while ((j < this.mMelloras.Count) && (this.mMelloras[j].GetId() != b.mMelloras[i].GetId()))
            {
                j++;
            }
            if ((j < this.mMelloras.Count) && (this.mMelloras[j].GetId() == b.mMelloras[i].GetId()))
            {
                mMelloras[j].mDineroDesbloqueoEsteNivel = b.mMelloras[i].mDineroDesbloqueoEsteNivel;
                mMelloras[j].mNombre = b.mMelloras[i].mNombre;
                mMelloras[j].mPrecio = b.mMelloras[i].mPrecio;
                mMelloras[j].mDineroDesbloqueoEsteNivel = b.mMelloras[i].mDineroDesbloqueoEsteNivel;
                mMelloras[j].mIncrementoPorSegundo = b.mMelloras[i].mIncrementoPorSegundo;
                mMelloras[j].mIncrementoSaco = b.mMelloras[i].mIncrementoSaco;
                mMelloras[j].mIncrementoClick = b.mMelloras[i].mIncrementoClick;
                mMelloras[j].mDescripcion = b.mMelloras[i].mDescripcion;
            }
            else
            {
                this.mMelloras.Add(b.mMelloras[i]);
            }
        }


		// The timed-upgrade list is taken from the same default instance as the elections. The
		// Decisions built by that instance's CargaEleccions therefore point at the timed-upgrade
		// objects this instance now uses.
		this.mLogros = b.mLogros;
        this.mMellorasTemporales = b.mMellorasTemporales;
        this.mEleccions = b.mEleccions;
        this.mCodVersion = mGameManager.mVersionActual;
        // Recalcular runs after the catalogue values are copied, so element values and the click
        // amount reflect the refreshed prices and rates.
        this.Recalcular();
        CheckMelloraADesbloquear();
    }

    /// <summary>
    /// Walks the upgrades in order and flags the first one whose IsDisponible is false. If every
    /// upgrade is available, nothing is flagged. Flags already set on other upgrades are not
    /// cleared.
    /// </summary>
    public void CheckMelloraADesbloquear()
    {
        int i = 0;
        while ((i < this.mMelloras.Count) && this.mMelloras[i].IsDisponible())
        {
            i++;
        }
        if (i < this.mMelloras.Count)
        {
            this.mMelloras[i].mIsUltimoAntesDesbloquear = true;
        }
    }

    /// <summary>
    /// Starting after the click producer, this flags the first producer whose unlock threshold is
    /// still above the accumulated total. For example, with a total of 500, a producer needing 100
    /// is skipped because its difference is 0, and the next one needing 1000 is flagged because 500
    /// is still missing.
    /// </summary>
    public void CheckElementoADesbloquear()
    {
        ulong aux;
        int i = 1;
        while (i < this.mElementos.Count)
        {
            aux = DiferenciaCantidadConBoteAcumulado(this.mElementos[i].mDesbloqueoEsteNivel);
            if (aux > 0)
            {
                break;
            }
            i++;
        }
        if (i < this.mElementos.Count)
        {
            this.mElementos[i].mIsUltimoAntesDesbloquear = true;
        }
    }

    /// <summary>
    /// Picks a random election. It requires mEleccions to be non-null and non-empty;
    /// GetEleccionRandom is the guarded variant.
    /// </summary>
    public Eleccions getDecision()
    {
        System.Random ran = new System.Random();
        return this.mEleccions[ran.Next(0, this.mEleccions.Count)];
    }

    /// <summary>
    /// Starts the next level. The pot and accumulated total go to zero, the level rises so the next
    /// Recalcular scales elements by it, and every producer loses its quantity and unlocked state.
    /// Upgrades are left untouched, Recalcular is not called here, and index 1 is flagged again as
    /// the next producer to unlock.
    /// </summary>
    public void AvanzarDeNivel()
    {
        this.mBote = 0;
        this.mBoteAcumulado = "0";
        this.mNivel++;
        for (int i = 0; i < this.mElementos.Count; i++)
        {
            this.mElementos[i].mIsUltimoAntesDesbloquear = false;
            this.mElementos[i].mCantidad = 0;
            this.mElementos[i].mDesbloqueado = false;
        }
        mElementos[1].mIsUltimoAntesDesbloquear = true;
    }


    /// <summary>
    /// Builds a text dump of every producer, then a separator line, then every upgrade, with each
    /// entry followed by a blank line.
    /// </summary>
    public override string ToString()
    {
        string s = string.Empty;
        for (int i = 0; i < this.mElementos.Count; i++)
        {
            s += this.mElementos[i].ToString();
            s += "\n\n";
        }
        s += "\n========================\n";
        for (int i = 0; i < this.mMelloras.Count; i++)
        {
            s += this.mMelloras[i].ToString();
            s += "\n\n";
        }
        return s;
    }

    /// <summary>
    /// Returns the per-click amount chosen by the last Recalcular; for example, tier 5 gives 50.
    /// </summary>
    public ulong GetBilleteActualClick()
    {
        return this.mSacoClickBonificador;
    }


}
