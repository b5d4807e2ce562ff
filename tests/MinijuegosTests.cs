/*
 * Drives the two minigames end to end through the shared Juego host. Each test starts the game,
 * opens the options panel and launches a minigame. It then feeds the minigame frames and taps and
 * checks the score text, the end popup, the bank and the saved record. Stacking is played by
 * timing taps from the swinging note's position, so SoltarA only works while the stacking minigame
 * is open. The expected numbers fix the rules: 2 points per perfect drop, 1 otherwise, a
 * multiplier after a perfect streak, and 10 $ per point, doubled after a finished video.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MinijuegosTests : Juego
{
    // Toca la pantalla cuando el billete que cuelga va a estar a "distancia" a la derecha del último
    // colocado, así un billete que vuelca no cae sobre otro más bajo de la pila.
    private static void SoltarA(float distancia)
    {
        Transform animador = Host.Buscar("Animador").transform;
        // Set before the first frame so that the first step's movement is measured from where the
        // note is now.
        float antes = animador.localPosition.x;
        for (int i = 0; i < 2000; i++)
        {
            Host.Frame();
            float x = animador.localPosition.x;
            // Linear extrapolation: if the note moved from 1.0 to 1.1 this frame, the next frame
            // should put it at 1.2, so the tap lands where the note will be rather than where it
            // was.
            float siguiente = x + (x - antes);
            antes = x;
            // Read again every frame because the last placed note changes after each successful
            // drop.
            float ultimo = Host.Buscar("JuegoApilar").GetComponent<ApilaTorre>().ultimoColocado.transform.position.x;
            if (Math.Abs(siguiente - ultimo - distancia) < 0.03f)
            {
                Host.TocarPantalla();
                // Two seconds let the note fall and the score settle before the caller asserts.
                Host.Correr(2f);
                return;
            }
        }
        // After 2000 frames without a match the offset is never reached, and failing here stops
        // the test from looping forever.
        Assert.Fail("el billete no pasó por " + distancia);
    }

    private static void EmpezarApilar()
    {
        // Opens the options panel, which holds the minigame buttons.
        Host.Tocar("ButtonCompartir");
        Assert.True(Host.Tocar("ButtonMinijuegoApilar"));
        Assert.True(Activo("MiniJuegoApilado"));
    }

    [Fact]
    public void LaPilaPuntuaDobleLoPerfectoSubeElMultiplicadorYPagaAlFallar()
    {
        Arrancar();
        EmpezarApilar();
        Assert.Equal("0", Texto("MiniJuegoApilado/TextoGanado"));
        SoltarA(0f);
        Assert.Equal("2", Texto("MiniJuegoApilado/TextoGanado"));
        Assert.Equal("Perfect!", Texto("TextoPerfecto"));
        // An off-centre drop that still lands scores 1 and breaks the perfect streak, so 2 becomes
        // 3.
        SoltarA(0.4f);
        Assert.Equal("3", Texto("MiniJuegoApilado/TextoGanado"));
        for (int i = 0; i < 4; i++)
        {
            SoltarA(0f);
        }
        Assert.Equal("11", Texto("MiniJuegoApilado/TextoGanado"));
        // Four perfects in a row at 2 each take 3 to 11 and turn on the multiplier, so the next
        // perfect adds 4 and gives 15.
        Assert.Equal("X 2", Texto("TextoMulti"));
        SoltarA(0f);
        Assert.Equal("15", Texto("MiniJuegoApilado/TextoGanado"));

        // At 0.6 the note misses and the game ends. The 15 points pay 10 $ each, 150 $, and the
        // money arrives only when OK is pressed.
        SoltarA(0.6f);
        Host.Correr(1f);
        Assert.False(Activo("MiniJuegoApilado"));
        Assert.True(Activo("PopupFinMiniJuego"));
        Assert.Equal("Points: 15", Texto("TextPtos"));
        Assert.Equal("Total: 150 $", Texto("PopupFinMiniJuego/TextTotal"));
        ulong dinero = Banco.GetDineroBanco();
        Assert.True(Host.Tocar("PopupFinMiniJuego/ButtonOK"));
        Assert.Equal(dinero + 150, Banco.GetDineroBanco());
        Assert.Equal(15, Gm.mSaveDatosExtra.mRecordMinijuego1);
    }

    [Fact]
    public void ConVideoLaPilaPagaElDobleYElBotonCerrarLaTermina()
    {
        Arrancar();
        Gm.mSaveDatosExtra.mRecordMinijuego1 = 40;
        EmpezarApilar();
        Assert.Equal("Record: 40", Texto("MiniJuegoApilado/TextoRecord"));
        SoltarA(0.4f);
        // The 0.4 drop scores 1 and the 1.5 drop misses. With a finished video that 1 point pays
        // 20 $ instead of 10 $, and the stored record of 40 is not lowered.
        SoltarA(1.5f);
        Host.Correr(1f);
        ulong dinero = Banco.GetDineroBanco();
        Host.ResultadoAnuncio = ShowResult.Finished;
        Assert.True(Host.Tocar("ButtonPopup"));
        Assert.False(Activo("PopupFinMiniJuego"));
        Assert.Equal(dinero + 20, Banco.GetDineroBanco());
        Assert.Equal(40, Gm.mSaveDatosExtra.mRecordMinijuego1);

        EmpezarApilar();
        Assert.Equal("0", Texto("MiniJuegoApilado/TextoGanado"));
        // Closing mid-game ends it without the end popup, even after four more seconds.
        Assert.True(Host.Tocar("MiniJuegoApilado/ButtonCerrar"));
        Assert.False(Activo("MiniJuegoApilado"));
        Host.Correr(4f);
        Assert.False(Activo("PopupFinMiniJuego"));
    }

    [Fact]
    public void ElWcCuentaTironesHastaElTiempoOElCierreYGuardaSuRecord()
    {
        Arrancar();
        Host.Tocar("ButtonCompartir");
        Assert.True(Host.Tocar("ButtonMinijuegoWc"));
        Assert.True(Activo("MiniJuegoWC"));
        for (int i = 0; i < 5; i++)
        {
            Host.TocarPantalla();
        }
        Assert.Equal("5", Texto("MiniJuegoWC/TextoGanado"));
        // The toilet game lasts ten seconds: it is still open at 9 s and closed by 10 s.
        Host.Correr(9f);
        Assert.True(Activo("MiniJuegoWC"));
        Host.Correr(1f);
        Assert.False(Activo("MiniJuegoWC"));
        Assert.Equal("Points: 5", Texto("TextPtos"));
        ulong dinero = Banco.GetDineroBanco();
        Host.Tocar("PopupFinMiniJuego/ButtonOK");
        // The rate is the same 10 $ per point as in stacking, so 5 taps pay 50 $.
        Assert.Equal(dinero + 50, Banco.GetDineroBanco());
        Assert.Equal(5, Gm.mSaveDatosExtra.mRecordMinijuego2);

        Host.Tocar("ButtonCompartir");
        Host.Tocar("ButtonMinijuegoWc");
        Assert.Equal("Record: 5", Texto("MiniJuegoWC/TextoRecord"));
        Host.TocarPantalla();
        Host.TocarPantalla();
        // Closing early still shows the end popup with the 2 taps, and the lower score leaves the
        // record at 5.
        Assert.True(Host.Tocar("MiniJuegoWC/ButtonCerrar"));
        Assert.Equal("Points: 2", Texto("TextPtos"));
        Assert.Equal(5, Gm.mSaveDatosExtra.mRecordMinijuego2);
    }
}
