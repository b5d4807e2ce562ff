/*
 * Covers hell mode, the promotion panels and quitting from the host process. The first test ends
 * the game and restarts to unlock hell, pays the toll, plays in the Hell scene with its own bank
 * and save file, and goes back to Default. The second follows the download promotions and the
 * tenfold rewards, up to the cap near the ulong limit. The third runs the Play program as a child
 * process, feeds it commands on standard input and expects a save after Escape.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class InfiernoTests : Juego
{
    private static string Escena()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void ElInfiernoSePagaUnaVezTieneSuBancoYSuGuardadoYSeVuelveAlJuego()
    {
        Arrancar();
        Assert.False(Activo("ButtonInferno"));
        // FinJuego on the UI manager ends the game. After the alert is closed and the app
        // restarts, the hell button and its tutorial appear.
        Host.Llamar("PanelUIManager", "FinJuego");
        Host.Tocar("AlertUI2(Clone)/ButtonCerrar");
        Host.Salir();

        Arrancar();
        Assert.True(Activo("ButtonInferno"));
        Assert.True(Activo("Tutorial8"));
        Assert.Equal("Hell mode", Texto("Tutorial8/TextTitulo"));
        Assert.True(Host.Tocar("Tutorial8/ButtonTutorial"));
        Assert.True(Activo("PanelInferno"));
        Assert.Equal("Pay the toll to enter.", Texto("PanelInferno/TextDescripcion"));
        Assert.Equal("100.0K", Texto("ButtonEntrar/Text"));
        // One short of the toll: the tap stays in Default and nothing is bought.
        Banco.AddDinero(Escenas.CosteEntradaInferno - 1);
        Host.Tocar("ButtonEntrar");
        Assert.Equal("Default", Escena());
        Assert.False(Gm.mSaveDatosExtra.mHellComprado);

        // The extra 1001 leaves exactly 1000 above the toll, which is the Default balance found
        // after coming back.
        Banco.AddDinero(1001);
        Assert.True(Host.Tocar("ButtonEntrar"));
        // The scene change takes effect on the next frame.
        Host.Frame();
        Assert.Equal("Hell", Escena());
        // The Hell list has 15 rows, against 31 in the first list of the normal game.
        Assert.Equal(15, Host.Buscar("Content").transform.GetChild(0).childCount);
        Assert.Equal(0ul, Banco.GetDineroBanco());
        Assert.Equal("Toll", Texto("ElementoTienda(Clone)/TextTitulo"));
        Host.Tocar("ButtonClick");
        Host.Tocar("ButtonCompartir");
        Host.Tocar("ButtonExtracto");
        Assert.NotNull(Host.Buscar("PopupCompartirHell(Clone)"));
        Host.Tocar("PopupCompartirHell(Clone)/ButtonCerrar");

        Assert.True(Activo("ButtonInferno"));
        Assert.True(Host.Tocar("ButtonInferno"));
        Host.Frame();
        Assert.Equal("Default", Escena());
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "savegameHell.dat")));
        // After the first return, the level is 2 and hell is marked bought, so the entry button
        // then reads Enter and charges nothing.
        Assert.Equal(2, Banco.mNivel);
        Assert.Equal(1000ul, Banco.GetDineroBanco());
        Assert.True(Gm.mSaveDatosExtra.mHellComprado);

        Host.Tocar("ButtonInferno");
        Assert.Equal("Enter", Texto("ButtonEntrar/Text"));
        Host.Tocar("ButtonEntrar");
        Host.Frame();
        Assert.Equal("Hell", Escena());
        // Hell keeps its own balance, 1 from the earlier click, while the Default 1000 comes back
        // on leaving.
        Assert.Equal(1ul, Banco.GetDineroBanco());
        Host.Tocar("ButtonInferno");
        Host.Frame();
        Assert.Equal(1000ul, Banco.GetDineroBanco());
    }

    [Fact]
    public void LasPromocionesAnotanLaDescargaYConLaAppInstaladaElPremioMultiplicaPorDiezUnaVez()
    {
        Arrancar();
        // ConLog collects what is written to standard error, where the opened URL is logged.
        string log = ConLog(() =>
        {
            Host.Abrir("PanelAnuncio");
            Assert.True(Host.Tocar("ButtonDescarga"));
        });
        Assert.Contains("OpenURL: ", log);
        // Opening the link by itself marks neither app as downloaded; only the Aceptar buttons do.
        Assert.False(Gm.mSaveDatosExtra.mDescargadoLotb || Gm.mSaveDatosExtra.mDescargadoSoccer);
        Host.Tocar("PanelAnuncio/ButtonCerrar");
        Assert.False(Activo("PanelAnuncio"));

        Host.Abrir("PanelSoccer");
        Assert.Equal("Soccer game", Texto("PanelSoccer/TextTitulo"));
        log = ConLog(() => Assert.True(Host.Tocar("PanelSoccer/ButtonAceptar")));
        Assert.True(Gm.mSaveDatosExtra.mDescargadoSoccer);
        Assert.Null(Host.Buscar("PanelSoccer"));
        Assert.Contains("soccermanagerclicker", log);

        // Marked as downloaded but not installed, so the resume shows no reward panel.
        Banco.AddDinero(500);
        Host.Pausar();
        Host.Reanudar();
        Assert.Null(Host.Buscar("PanelSoccerDescargado(Clone)"));

        // Las dos apps instaladas a la vez: el segundo premio espera a que se cierre el primero.
        Host.Abrir("PanelLotb");
        Assert.True(Host.Tocar("PanelLotb/ButtonAceptar"));
        Assert.True(Gm.mSaveDatosExtra.mDescargadoLotb);
        // Creating the data folders of the other two apps next to this one is what makes the
        // resume find them installed.
        Directory.CreateDirectory(Application.persistentDataPath.Replace("corruptmayorclicker", "soccermanagerclicker"));
        Directory.CreateDirectory(Application.persistentDataPath.Replace("corruptmayorclicker", "thelordoftheboxes"));
        Host.Pausar();
        Host.Reanudar();
        // Only one reward panel shows at a time; the second appears after the first is closed and
        // the app resumes again.
        Assert.Equal("Thanks! Your money is multiplied by 10.", Texto("PanelSoccerDescargado(Clone)/TextDescripcion"));
        Assert.True(Host.Tocar("PanelSoccerDescargado(Clone)/ButtonOK"));
        // 500 times 10 gives 5000, then 50000. Each reward is paid once, so later resumes show no
        // panel.
        Assert.Equal(5000ul, Banco.GetDineroBanco());
        Host.Pausar();
        Host.Reanudar();
        Assert.Null(Host.Buscar("PanelSoccerDescargado(Clone)"));
        Assert.True(Host.Tocar("PanelLotbDescargado(Clone)/ButtonOK"));
        Assert.Equal(50000ul, Banco.GetDineroBanco());
        Host.Pausar();
        Host.Reanudar();
        Assert.Null(Host.Buscar("PanelLotbDescargado(Clone)"));

        // Un saldo cuyo décuplo no cabe en un ulong sube hasta cerca del máximo, sin dar la vuelta.
        Gm.mSaveDatosExtra.mRecompensaSoccer = false;
        Gm.mSaveDatosExtra.mDescargadoSoccer = true;
        // The balance becomes 5e18, whose tenfold is above ulong.MaxValue (about 1.8e19), so the
        // reward stops at MaxValue minus 1000.
        Banco.AddDinero(5000000000000000000 - 50000);
        Host.Pausar();
        Host.Reanudar();
        Assert.True(Host.Tocar("PanelSoccerDescargado(Clone)/ButtonOK"));
        Assert.Equal(ulong.MaxValue - 1000, Banco.GetDineroBanco());
        Gm.mSaveDatosExtra.mRecompensaLotb = false;
        Gm.mSaveDatosExtra.mDescargadoLotb = true;
        // Subtracting brings the balance back to 5e18, so the second reward hits the same cap.
        Banco.RestarDinero(ulong.MaxValue - 1000 - 5000000000000000000);
        Host.Pausar();
        Host.Reanudar();
        Assert.True(Host.Tocar("PanelLotbDescargado(Clone)/ButtonOK"));
        Assert.Equal(ulong.MaxValue - 1000, Banco.GetDineroBanco());
    }

    [Fact]
    public void EscapeEnElHostGuardaYTerminaElProceso()
    {
        string play = Path.Combine(AppContext.BaseDirectory, "Play.dll");
        // The --data argument makes the child write its save under mDatos. Standard error is
        // drained in the background while standard output is read to the end.
        ProcessStartInfo inicio = new ProcessStartInfo("dotnet", "\"" + play + "\" --data \"" + mDatos + "\"");
        inicio.RedirectStandardInput = true;
        inicio.RedirectStandardOutput = true;
        inicio.RedirectStandardError = true;
        using (Process p = Process.Start(inicio))
        {
            p.ErrorDataReceived += (s, e) => { };
            p.BeginErrorReadLine();
            p.StandardInput.WriteLine("wait 3");
            p.StandardInput.WriteLine("tap ButtonClick");
            // Escape should end the process before show runs, so the output never lists
            // TextDinero.
            p.StandardInput.WriteLine("key Escape");
            p.StandardInput.WriteLine("show");
            p.StandardInput.Close();
            string salida = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000));
            Assert.DoesNotContain("TextDinero", salida);
        }
        Assert.True(File.Exists(Path.Combine(mDatos, "com.example.corruptmayorclicker", "files", "savegame.dat")));
    }
}
