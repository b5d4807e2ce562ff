/*
 * Covers the options panel and what hangs off it. The sound toggle must change both its saved flag
 * and its button sprite. Once enough minigames have been played a wait blocks the next one until a
 * finished video clears it. The statement popup shows the money and shares a screenshot under the
 * typed name. Each test starts a fresh game from Juego and reaches these screens through
 * ButtonCompartir.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class OpcionesTests : Juego
{
    [Fact]
    public void ElSonidoSeAlternaYLaEsperaEntreMinijuegosCuentaHastaQueUnVideoLaQuita()
    {
        Arrancar();
        Assert.True(Host.Tocar("ButtonCompartir"));
        Assert.True(Activo("Opciones"));
        Assert.False(Activo("PanelEspera"));
        Host.Tocar("ButtonSonido");
        Assert.False(Gm.mSaveDatosExtra.mSonido);
        Assert.Equal("SonidoDesactivado", Host.Buscar("ButtonSonido").GetComponent<Image>().sprite.name);
        Host.Tocar("ButtonSonido");
        Assert.True(Gm.mSaveDatosExtra.mSonido);

        // Tras más de cinco minijuegos, cobrar uno obliga a esperar 20 s por partida jugada.
        Gm.mSaveDatosExtra.mNumMinijuegosJuegados = 9;
        // Playing the tenth minigame and letting its 10 s run out is what sets the wait, and the
        // wait panel only appears once the options are reopened.
        Host.Tocar("ButtonMinijuegoWc");
        Host.Correr(10.5f);
        Host.Tocar("PopupFinMiniJuego/ButtonOK");
        Host.Tocar("ButtonCompartir");
        Assert.True(Activo("PanelEspera"));
        Assert.Equal("Next minigame in", Texto("TextPanelEsperaSiguienteEn"));
        // 10 games at 20 s each give 200 s. The range absorbs the seconds already spent, and the
        // trailing "s" is stripped before parsing.
        Assert.InRange(int.Parse(Texto("TextPanelEsperaSiguienteCantidad").TrimEnd('s')), 198, 200);
        Host.Correr(3f);
        Assert.InRange(int.Parse(Texto("TextPanelEsperaSiguienteCantidad").TrimEnd('s')), 195, 197);

        // Sin vídeo listo no se ofrece; cuando lo hay, vuelve a ofrecerse.
        Advertisement.mIniciado = false;
        // The panel is closed and reopened each time so the video button is shown for the new ad
        // state.
        Host.Tocar("Opciones/ButtonCerrar");
        Host.Tocar("ButtonCompartir");
        Assert.False(Activo("ButtonPanelEsperaVideo"));
        Advertisement.mIniciado = true;
        Host.Tocar("Opciones/ButtonCerrar");
        Host.Tocar("ButtonCompartir");
        Assert.True(Activo("ButtonPanelEsperaVideo"));

        Host.ResultadoAnuncio = ShowResult.Finished;
        Assert.True(Host.Tocar("ButtonPanelEsperaVideo"));
        Host.Correr(1.1f);
        Assert.False(Activo("PanelEspera"));
        // A finished video removes the wait entirely, so the remaining time is zero or negative.
        Assert.True(Gm.mSaveDatosExtra.IntegerDateTimeSubtract() <= 0);
    }

    [Fact]
    public void ElExtractoMuestraElDineroLaFraseYLosVipsYComparteConNombre()
    {
        Arrancar();
        Banco.AddDinero(1234567);
        Host.Tocar("ButtonCompartir");
        Assert.True(Host.Tocar("ButtonExtracto"));
        Assert.False(Activo("Opciones"));
        // The statement shows the full amount with thousands separators, not the abbreviated form.
        Assert.Equal("1,234,567 $", Texto("ImageExtracto/TextTotal"));
        Assert.Equal("0", Texto("TextNVips"));
        string frase = Texto("ImageExtracto/TextFrase");
        Assert.StartsWith("\"", frase);
        Assert.Equal("Recipient", Texto("InputField/Placeholder"));

        Host.Tocar("PopupCompartir(Clone)/ButtonCerrar");
        Assert.Null(Host.Buscar("PopupCompartir(Clone)"));
        Host.Tocar("ButtonCompartir");
        Host.Tocar("ButtonExtracto");
        // Closing and reopening the popup keeps the same quote, so the quote is not picked again
        // on each opening.
        Assert.Equal(frase, Texto("ImageExtracto/TextFrase"));

        // Sharing with an empty recipient only raises this alert.
        Host.Tocar("PopupCompartir(Clone)/ButtonCompartir");
        Assert.Equal("Type a name for the statement.", Texto("AlertUI(Clone)/TextTitulo"));
        Host.Tocar("AlertUI(Clone)/ButtonCerrar");
        Assert.Null(Host.Buscar("AlertUI(Clone)"));

        string log = ConLog(() =>
        {
            Host.Escribir("InputField", "Ana");
            Host.Tocar("PopupCompartir(Clone)/ButtonCompartir");
        });
        // Sharing with a name saves SavedScreen.jpg in the persistent data folder, logs that path
        // and keeps the name on the bank.
        string captura = Path.Combine(Application.persistentDataPath, "SavedScreen.jpg");
        Assert.Equal("Ana", Banco.mNombreUsuario);
        Assert.True(File.Exists(captura));
        Assert.Contains("Compartir: " + captura, log);
    }
}
