/*
 * Builds the starting save state for hell mode. DefaultData creates a fresh BancoHell, sets its
 * counters and multipliers to their first values, and fills its element, upgrade, timed-upgrade
 * and achievement lists from fixed tables. The upgrade list is sorted and renumbered after it is
 * filled, so the ids written in that table are not the ids the game ends up with. CargaEleccions
 * is started on a separate thread, CargaLogros runs on the calling thread, and DefaultData returns
 * without waiting for the separate thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace Assets.Scripts.Hell
{
    /// <summary>
    /// Serializable so the bank can be written and read with the rest of the save data; on top of
    /// Banco this type overrides DefaultData and adds CargaLogros.
    /// </summary>
    [Serializable]
    class BancoHell : Banco
    {
        /// <summary>
        /// Empty on purpose: all field setup happens in DefaultData.
        /// </summary>
        public BancoHell()
        {
        }

        /// <summary>
        /// Returns a new bank instead of resetting this one, so the caller must use the returned
        /// object; apart from mGameManager, the instance it is called on is left as it was.
        /// </summary>
        public override Banco DefaultData()
        {
            Debug.Log("BANCOHELL");
            BancoHell miBanco = new BancoHell();

            miBanco.mGameManager = GameManager.sInstance;
            // This instance also takes the manager because the next lines read mGameManager
            // through this rather than through miBanco; without it, mCodVersion would be read from
            // whatever manager this instance held before, possibly null.
            mGameManager = miBanco.mGameManager;
            miBanco.mNivel = 1;
            miBanco.mBote = 0;
            // The version is read from the running game, so a freshly built bank carries the
            // current version code.
            miBanco.mCodVersion = mGameManager.mVersionActual;
            miBanco.mSacoClickBonificador = 1;
            miBanco.mPorcentajeTemporalClick = 1;
            miBanco.mPorcentajeTemporalClickPorSegundo = 1;
            miBanco.mPorcentajeTemporalMaxSaco = 1.0;
            miBanco.mAutorecolectar = false;
            miBanco.mTiempoFinAutorecolectar = 0;
            // The accumulated total is kept as text rather than a number, so its starting value is
            // the string "0".
            miBanco.mBoteAcumulado = "0";
            miBanco.mTiempoDeJuego = 0;
            miBanco.mTiempoTemporal = 0f;

            // Element 0 uses the longer constructor with extra arguments, unlike elements 1–15.
            // The ids 0–15 equal list positions, which keeps an id usable as an index;
            // LogroCantidadElementos looks elements up by index in GetElementos().
            miBanco.mElementos.Add(new Elemento(0, "click", "descripcion", "imagen", 1, 1, 0, 1, 0, false, 0));
            // The last argument rises with each row (1, 2, 20, 50 … 900000); new rows should keep
            // the id equal to their position in the list.
            miBanco.mElementos.Add(new Elemento(1, "n_peaje", "d_peaje", "Hell/Peaje", 1));
            miBanco.mElementos.Add(new Elemento(2, "n_carbon", "d_carbon", "Hell/Mineria", 2));
            miBanco.mElementos.Add(new Elemento(3, "n_recogida", "d_recogida", "Hell/Basura", 20));
            miBanco.mElementos.Add(new Elemento(4, "n_contrabando", "d_contrabando", "Hell/Contrabando", 50));
            miBanco.mElementos.Add(new Elemento(5, "n_alquiler", "d_alquiler", "Hell/Tortura", 100));
            miBanco.mElementos.Add(new Elemento(6, "n_empadronar", "d_empadronar", "Hell/Empadronar", 500));
            miBanco.mElementos.Add(new Elemento(7, "n_esclavizar", "d_esclavizar", "Hell/Esclavizar", 1000));
            miBanco.mElementos.Add(new Elemento(8, "n_viajes", "d_viajes", "Hell/Excursion", 2000));
            miBanco.mElementos.Add(new Elemento(9, "n_afilado", "d_afilado", "Hell/Tridente", 4000));
            miBanco.mElementos.Add(new Elemento(10, "n_liberar", "d_liberar", "Hell/Sacar", 8000));
            miBanco.mElementos.Add(new Elemento(11, "n_traer", "d_traer", "Hell/Secuestro", 10000));
            miBanco.mElementos.Add(new Elemento(12, "n_torturas", "d_torturas", "Hell/Donuts", 30000));
            miBanco.mElementos.Add(new Elemento(13, "n_residuos", "d_residuos", "Hell/Radioactivo", 100000));
            miBanco.mElementos.Add(new Elemento(14, "n_banco", "d_banco", "Hell/Banco", 300000));
            miBanco.mElementos.Add(new Elemento(15, "n_plazas", "d_plazas", "Hell/Mansion", 900000));



            // Only the element at position 1 gets this flag set here; every other element keeps
            // the value its constructor gave it.
            miBanco.mElementos[1].mIsUltimoAntesDesbloquear = true;

            // Three groups follow, told apart by image name: 17 "Incremento_Click" rows with the
            // bool argument true, 7 "Incremento_Saco" rows with a nonzero float, and 10
            // "Incremento_Segundo" rows with a nonzero double. The ids passed here are overwritten
            // by the renumbering loop below.
            miBanco.mMelloras.Add(new Mellora(1, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 500, 10000));
            miBanco.mMelloras.Add(new Mellora(2, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 2500, 50000));
            miBanco.mMelloras.Add(new Mellora(3, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 7500, 150000));
            miBanco.mMelloras.Add(new Mellora(4, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 20000, 450000));
            miBanco.mMelloras.Add(new Mellora(5, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 50000, 3000000));
            miBanco.mMelloras.Add(new Mellora(6, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 100000, 10000000));
            miBanco.mMelloras.Add(new Mellora(7, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 500000, 30000000));
            miBanco.mMelloras.Add(new Mellora(8, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 1000000, 50000000));
            miBanco.mMelloras.Add(new Mellora(9, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 5000000, 100000000));
            miBanco.mMelloras.Add(new Mellora(10, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 10000000, 400000000));
            miBanco.mMelloras.Add(new Mellora(11, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 100000000, 800000000));
            // The ids jump from 11 to 24 and interleave with the other groups; this has no effect
            // on the final ids, which come from list position after sorting.
            miBanco.mMelloras.Add(new Mellora(24, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 1000000000, 1000000000));
            miBanco.mMelloras.Add(new Mellora(25, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 10000000000, 50000000000));
            miBanco.mMelloras.Add(new Mellora(26, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 40000000000, 950000000000));
            miBanco.mMelloras.Add(new Mellora(28, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 90000000000, 2000000000000));
            miBanco.mMelloras.Add(new Mellora(29, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 130000000000, 8000000000000));
            miBanco.mMelloras.Add(new Mellora(30, "n_mellora_click_1", "d_mellora_click_1", "Incremento_Click", 0f, 0.0, true, 210000000000, 10000000000000));

            miBanco.mMelloras.Add(new Mellora(12, "n_mellora_almacen_1", "d_mellora_almacen_1", "Incremento_Saco", 0.35f, 0.0, false, 1000, 20000));
            miBanco.mMelloras.Add(new Mellora(13, "n_mellora_almacen_2", "d_mellora_almacen_2", "Incremento_Saco", 0.80f, 0.0, false, 20000, 350000));
            miBanco.mMelloras.Add(new Mellora(14, "n_mellora_almacen_3", "d_mellora_almacen_3", "Incremento_Saco", 3f, 0.0, false, 50000, 1100000));
            miBanco.mMelloras.Add(new Mellora(15, "n_mellora_almacen_3", "d_mellora_almacen_4", "Incremento_Saco", 8f, 0.0, false, 1000000, 15000000));
            miBanco.mMelloras.Add(new Mellora(27, "n_mellora_almacen_3", "d_mellora_almacen_5", "Incremento_Saco", 10f, 0.0, false, 7000000, 150000000));
            miBanco.mMelloras.Add(new Mellora(32, "n_mellora_almacen_3", "d_mellora_almacen_6", "Incremento_Saco", 13f, 0.0, false, 110000000000, 9500000000000));
            miBanco.mMelloras.Add(new Mellora(33, "n_mellora_almacen_3", "d_mellora_almacen_6", "Incremento_Saco", 14f, 0.0, false, 230000000000, 16000000000000));

            miBanco.mMelloras.Add(new Mellora(16, "n_mellora_segundo_1", "d_mellora_segundo_1", "Incremento_Segundo", 0f, 0.25, false, 5000, 100000));
            miBanco.mMelloras.Add(new Mellora(17, "n_mellora_segundo_2", "d_mellora_segundo_2", "Incremento_Segundo", 0f, 0.3f, false, 100000, 2500000));
            miBanco.mMelloras.Add(new Mellora(18, "n_mellora_segundo_3", "d_mellora_segundo_3", "Incremento_Segundo", 0f, 0.5f, false, 500000, 17000000));
            miBanco.mMelloras.Add(new Mellora(19, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0f, 0.75f, false, 5000000, 190000000));
            miBanco.mMelloras.Add(new Mellora(20, "n_mellora_segundo_1", "d_mellora_segundo_1", "Incremento_Segundo", 0f, 1.5f, false, 50000000, 8900000000));
            miBanco.mMelloras.Add(new Mellora(21, "n_mellora_segundo_2", "d_mellora_segundo_2", "Incremento_Segundo", 0f, 2f, false, 500000000, 10000000000));
            miBanco.mMelloras.Add(new Mellora(22, "n_mellora_segundo_3", "d_mellora_segundo_3", "Incremento_Segundo", 0f, 3f, false, 25000000000, 2000000000));
            miBanco.mMelloras.Add(new Mellora(23, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0f, 4f, false, 40000000000, 1100000000000));
            miBanco.mMelloras.Add(new Mellora(31, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0f, 6f, false, 210000000000, 12000000000000));
            // This row repeats id 31 from the row above; the renumbering loop gives the two rows
            // distinct ids, so the repeat does not collide.
            miBanco.mMelloras.Add(new Mellora(31, "n_mellora_segundo_4", "d_mellora_segundo_4", "Incremento_Segundo", 0f, 8f, false, 400000000000, 22000000000000));


            // The order comes from Mellora's own comparison, not from insertion order, so where a
            // row sits in the table above does not decide where it ends up.
            miBanco.mMelloras.Sort();

            // Rewrites each mId to its index after sorting. The 34 upgrades end up with ids 0–33,
            // so mMelloras[id] finds the upgrade that has that id.
            for (int i = 0; i < miBanco.mMelloras.Count; i++)
            {
                miBanco.mMelloras[i].mId = i;
            }
            // This runs after sorting, so the flag lands on whichever upgrade sorts first, not on
            // the first row written in the table.
            miBanco.mMelloras[0].mIsUltimoAntesDesbloquear = true;

            // Twenty timed upgrades with ids 0–19 that match their list positions; this list is
            // not sorted. The last argument is true for ids 0–8 and false for ids 9–19, and rows 1
            // and 2 have identical arguments apart from the id.
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(0, "mellora_autorecolectado", "Autorecolectado_Boton", false, 1.0, 0.0, true, 99f, 0f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(1, "mellora_incremento_click", "Incremento_Click_Boton", true, 2.0, 0.0, false, 60f, 0f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(2, "mellora_incremento_click", "Incremento_Click_Boton", true, 2.0, 0.0, false, 60f, 0f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(3, "mellora_incremento_seg", "Incremento_Segundo_Boton", false, 4.0, 0.0, false, 40f, 0f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(4, "d_ganar10", "Incremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 1.1f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(5, "d_ganar20", "Incremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 1.2f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(6, "d_ganar30", "Incremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 1.3f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(7, "d_ganar50", "Incremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 1.5f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(8, "d_ganar100", "Incremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 2f, true));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(9, "menos_por_segundo", "Decremento_Segundo_Boton", true, 0.5, 0.0, false, 100f, 0, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(10, "d_vigilado", "Decremento_Segundo_Boton", false, 0.5, 0.0, false, 100f, 0, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(11, "d_multa10", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.5f, 0.9f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(12, "d_multa20", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.5f, 0.8f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(13, "d_multa30", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.5f, 0.7f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(14, "d_multa40", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.5f, 0.6f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(15, "d_multa50", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 0.5f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(16, "d_multa60", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 0.4f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(17, "d_multa80", "Decremento_Saco_Boton", false, 1.0, 0.0, false, 1.6f, 0.2f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(18, "d_gana_pasta_perde_prod", "Decremento_Segundo_Boton", false, 0.2, 0.0, false, 120f, 1.2f, false));
            miBanco.mMellorasTemporales.Add(new MelloraTemporal(19, "pasta-10+prod", "Incremento_Segundo_Boton", false, 1.5, 0.0, false, 60f, 0.8f, false));

            // CargaEleccions runs on a new thread while this thread goes on to CargaLogros and
            // returns. Nothing calls Join, so that thread may still be running when the caller
            // receives the bank.
            Thread hilo = new Thread(miBanco.CargaEleccions);
            hilo.Start();


            // Achievements are built on the calling thread, so mLogros is complete by the time the
            // bank is returned.
            miBanco.CargaLogros();
            return miBanco;
        }

        /// <summary>
        /// Replaces mLogros with a new list of 53 achievements, ids 0–52 in list order. It can also
        /// be called on a bank that already exists; the old list and its mConseguido flags are
        /// discarded, and UpdateInicial restores those flags from mLogrosConseguidos. The ids index
        /// into mLogrosConseguidos, so that array needs a slot for every id built here.
        /// </summary>
        public void CargaLogros()
        {
            // The list is created first and then locked, so the lock is held on the new list
            // object; any code that locks that same object waits until every entry has been added.
            mLogros = new List<Logro>();
            lock (mLogros)
            {
                // Sixteen LogroTiempoJuego entries, ids 0–15, with thresholds rising from 30 to
                // 2592000.
                mLogros.Add(new LogroTiempoJuego(0, "n_logro_1", "d_logro_1", "Logro_Tempo", 30));
                mLogros.Add(new LogroTiempoJuego(1, "n_logro_2", "d_logro_2", "Logro_Tempo", 120));
                mLogros.Add(new LogroTiempoJuego(2, "n_logro_3", "d_logro_3", "Logro_Tempo", 900));
                mLogros.Add(new LogroTiempoJuego(3, "n_logro_4", "d_logro_4", "Logro_Tempo", 1800));
                mLogros.Add(new LogroTiempoJuego(4, "n_logro_5", "d_logro_5", "Logro_Tempo", 3600));
                mLogros.Add(new LogroTiempoJuego(5, "n_logro_6", "d_logro_6", "Logro_Tempo", 7200));
                mLogros.Add(new LogroTiempoJuego(6, "n_logro_7", "d_logro_7", "Logro_Tempo", 18000));
                mLogros.Add(new LogroTiempoJuego(7, "n_logro_8", "d_logro_8", "Logro_Tempo", 36000));
                mLogros.Add(new LogroTiempoJuego(8, "n_logro_9", "d_logro_9", "Logro_Tempo", 54000));
                mLogros.Add(new LogroTiempoJuego(9, "n_logro_10", "d_logro_10", "Logro_Tempo", 86400));
                mLogros.Add(new LogroTiempoJuego(10, "n_logro_11", "d_logro_11", "Logro_Tempo", 172800));
                mLogros.Add(new LogroTiempoJuego(11, "n_logro_12", "d_logro_12", "Logro_Tempo", 604800));
                mLogros.Add(new LogroTiempoJuego(12, "n_logro_13", "d_logro_13", "Logro_Tempo", 1209600));
                mLogros.Add(new LogroTiempoJuego(13, "n_logro_14", "d_logro_14", "Logro_Tempo", 1814400));
                mLogros.Add(new LogroTiempoJuego(14, "n_logro_15", "d_logro_15", "Logro_Tempo", 2419200));
                mLogros.Add(new LogroTiempoJuego(15, "n_logro_16", "d_logro_16", "Logro_Tempo", 2592000));

                // Thirteen LogroDineroActual entries, ids 16–28, with one threshold at each power
                // of ten from 100 to 100000000000000.
                mLogros.Add(new LogroDineroActual(16, "n_logro_17", "d_logro_17", "Logro_Dinero_Actual", 100));
                mLogros.Add(new LogroDineroActual(17, "n_logro_18", "d_logro_18", "Logro_Dinero_Actual", 1000));
                mLogros.Add(new LogroDineroActual(18, "n_logro_19", "d_logro_19", "Logro_Dinero_Actual", 10000));
                mLogros.Add(new LogroDineroActual(19, "n_logro_20", "d_logro_20", "Logro_Dinero_Actual", 100000));
                mLogros.Add(new LogroDineroActual(20, "n_logro_21", "d_logro_21", "Logro_Dinero_Actual", 1000000));
                mLogros.Add(new LogroDineroActual(21, "n_logro_22", "d_logro_22", "Logro_Dinero_Actual", 10000000));
                mLogros.Add(new LogroDineroActual(22, "n_logro_23", "d_logro_23", "Logro_Dinero_Actual", 100000000));
                mLogros.Add(new LogroDineroActual(23, "n_logro_24", "d_logro_24", "Logro_Dinero_Actual", 1000000000));
                mLogros.Add(new LogroDineroActual(24, "n_logro_25", "d_logro_25", "Logro_Dinero_Actual", 10000000000));
                mLogros.Add(new LogroDineroActual(25, "n_logro_26", "d_logro_26", "Logro_Dinero_Actual", 100000000000));
                mLogros.Add(new LogroDineroActual(26, "n_logro_27", "d_logro_27", "Logro_Dinero_Actual", 1000000000000));
                mLogros.Add(new LogroDineroActual(27, "n_logro_28", "d_logro_28", "Logro_Dinero_Actual", 10000000000000));
                mLogros.Add(new LogroDineroActual(28, "n_logro_29", "d_logro_29", "Logro_Dinero_Actual", 100000000000000));

                // Thirteen LogroDineroAcumulado entries, ids 29–41, using the same thresholds as
                // the group above.
                mLogros.Add(new LogroDineroAcumulado(29, "n_logro_30", "d_logro_30", "Logro_Dinero_Acumulado", 100));
                mLogros.Add(new LogroDineroAcumulado(30, "n_logro_31", "d_logro_31", "Logro_Dinero_Acumulado", 1000));
                mLogros.Add(new LogroDineroAcumulado(31, "n_logro_32", "d_logro_32", "Logro_Dinero_Acumulado", 10000));
                mLogros.Add(new LogroDineroAcumulado(32, "n_logro_33", "d_logro_33", "Logro_Dinero_Acumulado", 100000));
                mLogros.Add(new LogroDineroAcumulado(33, "n_logro_34", "d_logro_34", "Logro_Dinero_Acumulado", 1000000));
                mLogros.Add(new LogroDineroAcumulado(34, "n_logro_35", "d_logro_35", "Logro_Dinero_Acumulado", 10000000));
                mLogros.Add(new LogroDineroAcumulado(35, "n_logro_36", "d_logro_36", "Logro_Dinero_Acumulado", 100000000));
                mLogros.Add(new LogroDineroAcumulado(36, "n_logro_37", "d_logro_37", "Logro_Dinero_Acumulado", 1000000000));
                mLogros.Add(new LogroDineroAcumulado(37, "n_logro_38", "d_logro_38", "Logro_Dinero_Acumulado", 10000000000));
                mLogros.Add(new LogroDineroAcumulado(38, "n_logro_39", "d_logro_39", "Logro_Dinero_Acumulado", 100000000000));
                mLogros.Add(new LogroDineroAcumulado(39, "n_logro_40", "d_logro_40", "Logro_Dinero_Acumulado", 1000000000000));
                mLogros.Add(new LogroDineroAcumulado(40, "n_logro_41", "d_logro_41", "Logro_Dinero_Acumulado", 10000000000000));
                mLogros.Add(new LogroDineroAcumulado(41, "n_logro_42", "d_logro_42", "Logro_Dinero_Acumulado", 100000000000000));

                // Eleven LogroCantidadElementos entries, ids 42–52. Each one is reached once the
                // element at the given index has a count of at least 25. The manager argument is
                // not stored; the constructor takes GameManager.sInstance instead.
                mLogros.Add(new LogroCantidadElementos(42, mGameManager, "n_logro_43", "d_logro_43", "Logro_Nivel_Contrato", 2, 25));
                mLogros.Add(new LogroCantidadElementos(43, mGameManager, "n_logro_44", "d_logro_44", "Logro_Nivel_Contrato", 3, 25));
                mLogros.Add(new LogroCantidadElementos(44, mGameManager, "n_logro_45", "d_logro_45", "Logro_Nivel_Contrato", 4, 25));
                mLogros.Add(new LogroCantidadElementos(45, mGameManager, "n_logro_46", "d_logro_46", "Logro_Nivel_Contrato", 5, 25));
                mLogros.Add(new LogroCantidadElementos(46, mGameManager, "n_logro_47", "d_logro_47", "Logro_Nivel_Contrato", 9, 25));
                mLogros.Add(new LogroCantidadElementos(47, mGameManager, "n_logro_48", "d_logro_48", "Logro_Nivel_Contrato", 13, 25));
                mLogros.Add(new LogroCantidadElementos(48, mGameManager, "n_logro_49", "d_logro_49", "Logro_Nivel_Contrato", 20, 25));
                mLogros.Add(new LogroCantidadElementos(49, mGameManager, "n_logro_50", "d_logro_50", "Logro_Nivel_Contrato", 22, 25));
                mLogros.Add(new LogroCantidadElementos(50, mGameManager, "n_logro_51", "d_logro_51", "Logro_Nivel_Contrato", 23, 25));
                mLogros.Add(new LogroCantidadElementos(51, mGameManager, "n_logro_52", "d_logro_52", "Logro_Nivel_Contrato", 24, 25));
                mLogros.Add(new LogroCantidadElementos(52, mGameManager, "n_logro_53", "d_logro_53", "Logro_Nivel_Contrato", 26, 25));
            }

        }
    }
}
