/*
 * Checks startup and the first screens: the logo's loading text, the child counts of the three
 * lists, the opening tutorials, the equivalences popup, and the choice between Spanish and English
 * from LANG.
 */
using System;
using UnityEngine;
using Xunit;

public class InicioTests : Juego
{
    [Fact]
    public void ElLogoMuestraElPorcentajeYLuegoElJuegoConSusFilas()
    {
        Host.Iniciar("Logo");
        // At 2 s the logo still shows 0%; by 3.5 s the Default scene has built its three lists.
        Host.Correr(2f);
        Assert.Equal("0%", Texto("TextPorcentaje"));

        Host.Correr(1.5f);
        GameObject contenido = Host.Buscar("Content");
        Assert.Equal(3, contenido.transform.childCount);
        Assert.Equal(31, contenido.transform.GetChild(0).childCount);
        Assert.Equal(34, contenido.transform.GetChild(1).childCount);
        Assert.Equal(53, contenido.transform.GetChild(2).childCount);
        Assert.Equal("0", Texto("TextDinero"));
        Assert.True(Activo("Tutorial0"));
        Assert.Equal("Tap the bill to earn money.", Texto("Tutorial0/TextTutorial"));
    }

    [Fact]
    public void ElTutorialSeCierraYElDeContratosLlegaAlDesbloquearElPrimero()
    {
        Arrancar();
        Assert.True(Host.Tocar("Tutorial0/ButtonTutorial"));
        Assert.False(Activo("Tutorial0"));

        // The test expects five taps to unlock the first contract, and the contracts tutorial then
        // shows after 1.2 s.
        for (int i = 0; i < 5; i++)
        {
            Host.Tocar("ButtonClick");
        }
        Host.Correr(1.2f);
        Assert.True(Activo("Tutorial1"));
        Assert.Equal("You can hire now. Buy your first contract.", Texto("Tutorial1/TextTutorial"));
        Host.Tocar("Tutorial1/ButtonTutorial");
        Assert.False(Activo("Tutorial1"));
    }

    [Fact]
    public void LasEquivalenciasAbrenSusCuatroTextosYSeCierran()
    {
        Arrancar();
        Assert.True(Host.Tocar("ButtonEquivalencias"));
        Assert.Equal("Per click: what each tap is worth.", Texto("PopupEquivalencias(Clone)/TextPorClick"));
        Assert.Equal("Capacity: the most a pot can hold.", Texto("PopupEquivalencias(Clone)/TextCapacidad"));
        Assert.NotEmpty(Texto("PopupEquivalencias(Clone)/TextAutorecolectado"));
        Assert.NotEmpty(Texto("PopupEquivalencias(Clone)/TextPorSegundo"));

        Assert.True(Host.Tocar("PopupEquivalencias(Clone)/ButtonCerrar"));
        Assert.Null(Host.Buscar("PopupEquivalencias(Clone)"));
    }

    [Fact]
    public void ElIdiomaDelSistemaEligeEspanolOIngles()
    {
        // A Catalan locale gives Spanish text and a German one falls back to English. The base
        // constructor sets LANG back to English for every test.
        Environment.SetEnvironmentVariable("LANG", "ca_ES.UTF-8");
        Arrancar();
        Assert.Equal("Contratos", Texto("ButtonContratacion/Text"));
        Assert.Equal("Toca el billete para ganar dinero.", Texto("Tutorial0/TextTutorial"));

        Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
        Arrancar();
        Assert.Equal("Contracts", Texto("ButtonContratacion/Text"));
    }
}
