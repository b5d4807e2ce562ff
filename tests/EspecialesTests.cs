/*
 * Exercises the temporary boost through the Host: wait for the boost button, open its popup, fix
 * the ad result, tap OK, Cancel or the election buttons, then run game time to check activation,
 * countdown, expiry and the wait before the button returns. The helpers read and change the game's
 * live state through Banco and Gm. EsperarBoton has to succeed before AbrirMejora taps, and
 * Host.ResultadoAnuncio is set after the popup opens but before the tap that shows the video. Some
 * tests move the activation date across a pause and resume, or restart the app, to check boosts
 * survive.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class EspecialesTests : Juego
{
    /// <summary>
    /// Steps one game second at a time, for at most 200 steps, until the boost button shows, so a
    /// wait of up to 200 seconds still passes. If the button never appears, the assert after the
    /// loop fails the test.
    /// </summary>
    private static void EsperarBoton()
    {
        for (int i = 0; i < 200 && !Activo("ButtonMelloraTemporal"); i++)
        {
            Host.Correr(1f);
        }
        Assert.True(Activo("ButtonMelloraTemporal"));
    }

    /// <summary>
    /// The active boost is the first one with mEstado set, or null when none is.
    /// </summary>
    private static MelloraTemporal Activa()
    {
        return Banco.mMellorasTemporales.FirstOrDefault(m => m.mEstado);
    }

    private static void AbrirMejora(ShowResult resultado)
    {
        EsperarBoton();
        // With mActivadaEleccion cleared, the tap opens the plain boost popup instead of
        // PopupEleccion, and the title check confirms which popup opened.
        Gm.GetUIManager().mActivadaEleccion = false;
        Assert.True(Host.Tocar("ButtonMelloraTemporal"));
        Host.Correr(0.2f);
        Assert.Equal("Temporary boost", Texto("PopupMelloraTemporal(Clone)/TextTitulo"));
        // The result is fixed only after the popup is open, so it decides the video that the
        // caller's next tap starts.
        Host.ResultadoAnuncio = resultado;
    }

    [Fact]
    public void LaMejoraConVideoTerminadoSeAplicaConCuentaAtrasYSigueTrasReiniciar()
    {
        // The current culture is kept so the finally block can restore it for later tests, and
        // en-US makes the countdown text parse as a plain integer.
        CultureInfo cultura = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Arrancar();
        AbrirMejora(ShowResult.Finished);
        Assert.True(Host.Tocar("PopupMelloraTemporal(Clone)/ButtonOK"));
        MelloraTemporal m = Activa();
        Assert.NotNull(m);
        // Whichever boost the OK tap picked, its id must be 0, 1 or 2.
        Assert.Contains(m.mId, new[] { 0, 1, 2 });
        Assert.Same(m, Gm.mMelloraActiva);
        Assert.Null(Host.Buscar("PopupMelloraTemporal(Clone)"));
        Assert.True(Activo("ButtonMelloraTemporal"));
        // While the boost runs, the button stays visible to show its countdown, but its Button
        // component is disabled so it can't be tapped again.
        Assert.False(Host.Buscar("ButtonMelloraTemporal").GetComponent<UnityEngine.UI.Button>().enabled);
        Host.Correr(1.2f);
        // After 1.2 s the shown seconds must be at most two below mTiempo. With mTiempo 30, any
        // value from 28 to 30 is accepted, which covers rounding and the second already gone.
        Assert.InRange(int.Parse(Texto("TextoSegundos")), (int)m.mTiempo - 2, (int)m.mTiempo);
        // Only a click boost changes the bill value: it raises it to 5, against the 1 the expiry
        // test sees once the boost has ended.
        if (m.mIncrementoClick)
        {
            Assert.Equal(5ul, Banco.GetBilleteActualClick());
        }

        // Se vuelve con el dispositivo en otra región: las fechas guardadas se leen igual.
        Host.Salir();
        CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        try
        {
            // Restarting inside try means the culture is restored even if Arrancar throws.
            Arrancar();
        }
        finally
        {
            CultureInfo.CurrentCulture = cultura;
        }
        Assert.NotNull(Gm.mMelloraActiva);
        Assert.Equal(m.mId, Gm.mMelloraActiva.mId);
        Assert.True(Activo("ButtonMelloraTemporal"));
    }

    [Fact]
    public void SinVideoTerminadoNoHayMejoraYRechazarlaEspera40Segundos()
    {
        Arrancar();
        // Skipped and Failed videos count as no video: OK closes the popup, applies nothing and
        // hides the button.
        foreach (ShowResult r in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            AbrirMejora(r);
            Host.Tocar("PopupMelloraTemporal(Clone)/ButtonOK");
            Assert.Null(Activa());
            Assert.False(Activo("ButtonMelloraTemporal"));
            Assert.Null(Host.Buscar("PopupMelloraTemporal(Clone)"));
        }

        AbrirMejora(ShowResult.Finished);
        // ButtonFalse declines, so the finished video set just before never plays a part.
        Assert.True(Host.Tocar("PopupMelloraTemporal(Clone)/ButtonFalse"));
        Assert.Null(Activa());
        Assert.False(Activo("ButtonMelloraTemporal"));
        // Hidden at 39 s and shown by 40.5 s brackets a 40 second wait after declining.
        Host.Correr(39f);
        Assert.False(Activo("ButtonMelloraTemporal"));
        Host.Correr(1.5f);
        Assert.True(Activo("ButtonMelloraTemporal"));
    }

    [Fact]
    public void AlAcabarLaMejoraSeQuitaSeOcultaYLuegoVieneOtra()
    {
        Arrancar();
        AbrirMejora(ShowResult.Finished);
        Host.Tocar("PopupMelloraTemporal(Clone)/ButtonOK");
        MelloraTemporal m = Activa();
        // GetTiempo, not mTiempo, is the full length the boost runs.
        Host.Correr(m.GetTiempo() + 0.5f);
        Assert.False(m.mEstado);
        Assert.Null(Gm.mMelloraActiva);
        Assert.Equal(1ul, Banco.GetBilleteActualClick());
        Assert.False(Activo("ButtonMelloraTemporal"));
        // 111 s covers the wait after a boost ends before the button comes back.
        Host.Correr(111f);
        Assert.True(Activo("ButtonMelloraTemporal"));

        // Con la app en pausa: una duplicada dura el doble; vencida, al volver se quita y viene otra.
        foreach (bool vencida in new[] { false, true })
        {
            AbrirMejora(ShowResult.Finished);
            Host.Tocar("PopupMelloraTemporal(Clone)/ButtonOK");
            m = Activa();
            m.mDuplicada = true;
            // The date is changed while paused, so the resume is what reads it, as when the user
            // returns to the app.
            Host.Pausar();
            // A duplicated boost lasts GetTiempo. Backdating by mTiempo + 5 s leaves it still
            // running, while backdating by GetTiempo + 5 s makes it expired when the app resumes.
            m.mTiempoActivacion = DateTime.Now.AddSeconds(-(vencida ? m.GetTiempo() : m.mTiempo) - 5).ToString("o");
            Host.Reanudar();
            Host.Correr(1.2f);
            Assert.Equal(!vencida, m.mEstado && m.mDuplicada);
            Assert.Equal(!vencida, Gm.mMelloraActiva != null);
            Assert.Equal(!vencida, Activo("ButtonMelloraTemporal"));
            // mTiempo + 111 s ends any boost still left and its wait, so both flags are clear
            // before the next pass.
            Host.Correr(m.mTiempo + 111f);
            Assert.False(m.mEstado || m.mDuplicada);
            Assert.True(Activo("ButtonMelloraTemporal"));
        }

        // La cuenta atrás del botón sale de la fecha de activación: vencida, oculta el botón.
        Gm.GetUIManager().mActivadaEleccion = false;
        Host.Tocar("ButtonMelloraTemporal");
        Host.Correr(0.2f);
        Host.Tocar("PopupMelloraTemporal(Clone)/ButtonOK");
        // This date uses the default format instead of "o", and the test expects 500 s ago to be
        // past the boost's time, so the next countdown hides the button.
        Activa().mTiempoActivacion = DateTime.Now.AddSeconds(-500).ToString();
        Host.Correr(1.2f);
        Assert.False(Activo("ButtonMelloraTemporal"));
    }

    [Fact]
    public void LaEleccionSacaUnResultadoQueSeAplicaYElVideoLoDuplica()
    {
        Arrancar();
        // Adding money gives a bank outcome a non-zero balance to scale.
        Banco.AddDinero(1000);
        // The first pass picks option 1 and lets the video finish; the second picks option 2 and
        // skips it, so both options and both ad results are covered.
        foreach (ShowResult r in new[] { ShowResult.Finished, ShowResult.Skipped })
        {
            EsperarBoton();
            Gm.GetUIManager().mActivadaEleccion = true;
            Assert.True(Host.Tocar("ButtonMelloraTemporal"));
            Assert.StartsWith("Election ", Texto("PopupEleccion(Clone)/TextDescripcion"));
            Assert.Equal("Option A", Texto("PopupEleccion(Clone)/Button1/Text"));
            Assert.True(Host.Tocar("PopupEleccion(Clone)/Button" + (r == ShowResult.Finished ? 1 : 2)));
            Assert.StartsWith("Outcome: ", Texto("PopupEleccion(Clone)/TextDescripcion"));
            Assert.Equal("OK", Texto("PopupEleccion(Clone)/Button2/Text"));
            string video = Texto("PopupEleccion(Clone)/Button1/Text");
            Assert.Contains(video, new[] { "Double with a video", "Halve with a video" });

            Host.ResultadoAnuncio = r;
            ulong dinero = Banco.GetDineroBanco();
            // On the outcome page, Button1 offers the video. Tapping it applies the outcome,
            // duplicated only when the video finished.
            Assert.True(Host.Tocar("PopupEleccion(Clone)/Button1"));
            MelloraTemporal m = Activa();
            Assert.NotNull(m);
            Assert.Equal(r == ShowResult.Finished, m.mDuplicada);
            // mBoaMellora marks a good outcome: the Double label means good and the Halve label
            // means bad.
            Assert.Equal(video == "Double with a video", m.mBoaMellora);
            if (m.mIncrementoBanco > 0)
            {
                // A bank outcome multiplies the balance once by GetIncrementoBanco, truncated to
                // ulong; for example, 1000 with a factor of 1.5 gives 1500.
                double factor = m.GetIncrementoBanco();
                Assert.Equal((ulong)(dinero * factor), Banco.GetDineroBanco());
            }
            Assert.Null(Host.Buscar("PopupEleccion(Clone)"));
            // Waiting out the boost lets the next pass start with none active.
            Host.Correr(m.GetTiempo() + 1f);
        }

        EsperarBoton();
        Gm.GetUIManager().mActivadaEleccion = true;
        Host.Tocar("ButtonMelloraTemporal");
        // The first Button2 tap picks option 2. The second is OK on the outcome page, which
        // applies the outcome without a video, so it is not duplicated.
        Host.Tocar("PopupEleccion(Clone)/Button2");
        Assert.True(Host.Tocar("PopupEleccion(Clone)/Button2"));
        Assert.NotNull(Activa());
        Assert.False(Activa().mDuplicada);
    }
}
