/*
 * Checks persistence as seen through the Host: when the save files are written, what a restart
 * restores, how time away is credited on resume, and how a save from an older version is upgraded.
 * Each test plays in its own data folder, so whether a file exists depends only on that test's
 * run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GuardadoTests : Juego
{
    private static string Fichero(string nombre)
    {
        return Path.Combine(Application.persistentDataPath, nombre);
    }

    [Fact]
    public void GuardaCada90SegundosAlPausarYAlSalir()
    {
        Arrancar();
        // 85 s is before the 90 s autosave and 95 s is after it, so the file must appear only
        // after the second run; the extra data file is written at the same time.
        Host.Correr(85f);
        Assert.False(File.Exists(Fichero("savegame.dat")));
        Host.Correr(10f);
        Assert.True(File.Exists(Fichero("savegame.dat")));
        Assert.True(File.Exists(Fichero("saveextra.dat")));

        // Deleting the file before each event shows that pause and quit each write it on their
        // own.
        File.Delete(Fichero("savegame.dat"));
        Host.Pausar();
        Assert.True(File.Exists(Fichero("savegame.dat")));

        File.Delete(Fichero("savegame.dat"));
        Host.Salir();
        Assert.True(File.Exists(Fichero("savegame.dat")));
    }

    [Fact]
    public void AlVolverSeRecuperanDineroContratosMejorasYExtras()
    {
        Arrancar();
        Banco.AddDinero(30000);
        Host.Correr(1.2f);
        Host.Tocar("ButtonElemAmpliar");
        Host.Tocar("ButtonElemAmpliar");
        // On the improvements list the same button buys improvement 0, which after the restart
        // shows as bought, with the click worth 5.
        Host.Tocar("ButtonMelloras");
        Host.Correr(1.2f);
        Host.Tocar("ButtonElemAmpliar");
        Gm.mSaveDatosExtra.mRecordMinijuego1 = 7;
        ulong dinero = Banco.GetDineroBanco();
        Host.Salir();

        Arrancar();
        Assert.Equal(dinero, Banco.GetDineroBanco());
        Assert.Equal(2ul, Banco.GetElementos()[1].GetCantidad());
        Assert.True(Banco.GetMelloras()[0].IsComprada());
        Assert.Equal(5ul, Banco.GetBilleteActualClick());
        Assert.Equal(7, Gm.mSaveDatosExtra.mRecordMinijuego1);
        // Tutorial0 stays hidden after a restart with progress, even though this test never closed
        // it.
        Assert.False(Activo("Tutorial0"));
    }

    [Fact]
    public void ElTiempoFueraProduceYUnaPartidaAntiguaSeActualiza()
    {
        Arrancar();
        Banco.AddDinero(400);
        Host.Correr(1.2f);
        Host.Tocar("ButtonElemAmpliar");
        Host.Tocar("ButtonElemAmpliar");
        Elemento contrato = Banco.GetElementos()[1];
        // With two units bought, contract 1 holds at most 150, and buying it also unlocks contract
        // 2.
        Assert.Equal(150ul, contrato.GetMaxActualBote());
        Assert.True(Banco.GetElementos()[2].IsDesbloqueado());

        Host.Pausar();
        ulong bote = contrato.GetActualBote();
        // Backdating the save date by 100 s while paused makes the resume credit 100 s of
        // production, capped at the pot's 150.
        Banco.mFechaSerializacion = DateTime.Now.AddSeconds(-100).ToString();
        Host.Reanudar();
        Assert.InRange(contrato.GetActualBote(), bote + 100, 150ul);

        // Con la autorrecolección en marcha al volver, lo de fuera se cobra solo hasta el tope del bote.
        MelloraTemporal auto = Banco.mMellorasTemporales[0];
        auto.SetEstado(true);
        Banco.Recalcular();
        Gm.IniciarCuentaAtrasMejoraTemporal(auto.GetTiempo(), auto);
        Host.Correr(1.2f);
        Host.Pausar();
        ulong dinero = Banco.GetDineroBanco();
        // This date is in round-trip format. With auto-collection running, 1000 s away would
        // produce far more than one pot, yet the bank gains only about one pot: 150, up to 160 to
        // allow for the live seconds.
        Banco.mFechaSerializacion = DateTime.Now.AddSeconds(-1000).ToString("o");
        Host.Reanudar();
        Assert.InRange(Banco.GetDineroBanco() - dinero, 150ul, 160ul);

        // Una partida de una versión con menos contratos: los nuevos llegan sin marcar.
        Banco.mElementos.RemoveRange(3, 29);
        Banco.mCodVersion = 1;
        Host.Salir();
        Arrancar();
        Assert.Equal(Gm.mVersionActual, Banco.mCodVersion);
        Assert.Equal(2ul, Banco.GetElementos()[1].GetCantidad());
        Assert.Equal(32, Banco.GetElementos().Count);

        // Solo la revisión de cada 10 segundos desbloquea un contrato que nadie marcó como siguiente.
        Banco.AddDinero(400);
        Host.Correr(1.2f);
        Assert.False(Banco.GetElementos()[3].IsDesbloqueado());
        // The 1.2 s run is too short; only the further 10 s reaches the periodic check that
        // unlocks contract 3.
        Host.Correr(10f);
        Assert.True(Banco.GetElementos()[3].IsDesbloqueado());
    }
}
