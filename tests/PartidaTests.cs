/*
 * Plays the main click-and-produce loop through the UI: clicking the note, unlocking and buying
 * contracts, filling and collecting a contract's pot, buying upgrades, earning achievements and
 * ending a term. Money comes in through clicks or Banco.AddDinero. Time passes only through
 * Host.Correr, usually 1.2 s after a change so the shop rows refresh before a button is pressed.
 * Contrato reads straight from the bank's contract list, so its values show the state after the UI
 * actions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidaTests : Juego
{
    private static Elemento Contrato(int i)
    {
        return Banco.GetElementos()[i];
    }

    [Fact]
    public void ElBilleteSumaElClickYMuestraElTextoFlotante()
    {
        Arrancar();
        ulong antes = Banco.GetDineroBanco();
        Assert.True(Host.Tocar("ButtonClick"));
        Assert.Equal(antes + Banco.GetBilleteActualClick(), Banco.GetDineroBanco());
        // The starting click is worth 1, shown as "+1" floating text.
        Assert.Equal("+1", Texto("CreadorTextos/TextoFlotante(Clone)"));
    }

    [Fact]
    public void LaProduccionLlenaElBoteYDesbloqueaElSiguiente()
    {
        Arrancar();
        for (int i = 0; i < 50; i++)
        {
            Host.Tocar("ButtonClick");
        }
        Host.Correr(1.2f);
        Assert.True(Contrato(1).IsDesbloqueado());
        Assert.False(Contrato(2).IsDesbloqueado());
        // 50 $ unlocks contract 1, but contract 2 needs 330, so 330 − 50 leaves 280.
        Assert.Equal("Available in 280 $ more", Texto("ElementoTienda(Clone)/TextDescripcion", 2));

        Assert.True(Host.Tocar("ButtonElemAmpliar"));
        Host.Correr(10f);
        // One unit makes 1 $ per second, so after 10 s the pot holds 8 to 10, depending on where
        // the ticks fall.
        Assert.InRange(Contrato(1).GetActualBote(), 8ul, 10ul);
        Assert.False(Activo("AvisoRecoleccion"));

        Host.Correr(20f);
        // The pot stops at 25, the capacity for one unit. The collect button and the warning
        // appear only when it is full.
        Assert.Equal(25ul, Contrato(1).GetActualBote());
        Assert.True(Activo("ButtonBoteLleno"));
        Assert.True(Activo("AvisoRecoleccion"));
    }

    [Fact]
    public void ComprarUnContratoPagaSubeLaCantidadYElPrecio()
    {
        Arrancar();
        Banco.AddDinero(45);
        Host.Correr(1.2f);
        // The first unit costs 50, so 45 $ is refused by both the button and a direct call, and
        // the quantity stays 0.
        Assert.False(Host.Tocar("ButtonElemAmpliar"));
        Assert.False(Contrato(1).OnClickElementoAnadir());
        Assert.Equal(0ul, Contrato(1).GetCantidad());

        Banco.AddDinero(100);
        Host.Correr(1.2f);
        Assert.True(Host.Tocar("ButtonElemAmpliar"));
        // 145 − 50 leaves 95. The price then rises to 60, and the button label follows it.
        Assert.Equal(95ul, Banco.GetDineroBanco());
        Assert.Equal(1ul, Contrato(1).GetCantidad());
        Assert.Equal(60ul, Contrato(1).GetActualPrecio());
        Assert.Equal(1ul, Contrato(1).GetPorSegundo());
        Assert.Equal("60", Host.Buscar("ButtonElemAmpliar/Text").GetComponent<Text>().text);

        Host.Tocar("ButtonElemAmpliar");
        Assert.Equal(2ul, Contrato(1).GetPorSegundo());
        // Each unit adds 10 to the price: 50, 60, 70.
        Assert.Equal(70ul, Contrato(1).GetActualPrecio());
    }

    [Fact]
    public void RecolectarPasaElBoteAlBancoYSuenaSoloConSonido()
    {
        Arrancar();
        Banco.AddDinero(50);
        Host.Correr(1.2f);
        Host.Tocar("ButtonElemAmpliar");
        Host.Correr(30f);
        ulong antes = Banco.GetDineroBanco();
        AudioSource sonido = Host.Buscar("PanelUIManager").GetComponent<AudioSource>();

        Assert.True(Host.Tocar("ButtonBoteLleno"));
        Assert.Equal(antes + 25, Banco.GetDineroBanco());
        Assert.Equal(0ul, Contrato(1).GetActualBote());
        Assert.False(Activo("AvisoRecoleccion"));
        Assert.False(Activo("ButtonBoteLleno"));
        // The sound plays once per collection while sound is on. With mSonido off the second
        // collection is silent, so the count stays 1.
        Assert.Equal(1, sonido.mReproducciones);

        Gm.mSaveDatosExtra.mSonido = false;
        Host.Correr(30f);
        Host.Tocar("ButtonBoteLleno");
        Assert.Equal(1, sonido.mReproducciones);
    }

    [Fact]
    public void LasMejorasSeDesbloqueanYSubenClickCapacidadYProduccion()
    {
        Arrancar();
        Banco.AddDinero(30000);
        Host.Correr(1.2f);
        for (int i = 0; i < 8; i++)
        {
            Host.Tocar("ButtonElemAmpliar");
        }
        Assert.Equal(8ul, Contrato(1).GetCantidad());
        Assert.Equal(5ul, Contrato(1).GetPorSegundo());
        // Eight units give 5 $ per second and a pot of 600.
        Assert.Equal(600ul, Contrato(1).GetMaxActualBote());

        Host.Tocar("ButtonMelloras");
        Host.Correr(1.2f);
        // ButtonMelloras switches the list to upgrades, where exactly two rows are shown with a
        // buy button.
        Assert.Equal(2, Host.Pantalla().Count(l => l.Contains("[ButtonElemAmpliar]")));
        Assert.True(Host.Tocar("ButtonElemAmpliar"));
        // The first upgrade raises the click to 5 and changes the note sprite to Billete1.
        Assert.Equal(5ul, Banco.GetBilleteActualClick());
        Assert.Equal("Billete1", Host.Buscar("ButtonClick").GetComponent<Image>().sprite.name);

        // Al comprar, el banco vuelve a mirar qué mejoras alcanza el dinero ganado.
        Banco.AddDinero(100000);
        Assert.True(Host.Tocar("ButtonElemAmpliar"));
        // This upgrade lifts the pot from 600 to 740. The second row, bought after a refresh,
        // raises production from 5 to 6.
        Assert.Equal(740ul, Contrato(1).GetMaxActualBote());
        Host.Correr(1.2f);
        Assert.True(Host.Tocar("ButtonElemAmpliar", 2));
        Assert.Equal(6ul, Contrato(1).GetPorSegundo());
    }

    [Fact]
    public void LosLogrosSeConsiguenSeCertificanYSeListanPrimero()
    {
        Arrancar();
        Banco.AddDinero(100000);
        Host.Correr(1.2f);
        for (int i = 0; i < 25; i++)
        {
            Host.Tocar("ButtonElemAmpliar", 2);
        }
        Assert.Equal(25ul, Contrato(2).GetCantidad());
        Host.Correr(10f);
        // Buying 25 units of contract 2 earns achievements 16, 29 and 42 at once, and after the 10
        // s run the certificate popup is open.
        Assert.True(Activo("Tutorial6"));
        Assert.Equal("Achievement certificate", Texto("Tutorial6/TextTitulo"));
        Assert.True(Banco.mLogrosConseguidos[16] && Banco.mLogrosConseguidos[29] && Banco.mLogrosConseguidos[42]);
        Assert.False(Banco.mLogrosConseguidos[0]);
        Host.Tocar("Tutorial6/ButtonCerrar");
        Assert.False(Activo("Tutorial6"));

        Host.Correr(20f);
        // Achievement 0, "Veteran 1", is only earned after the extra 20 s have run.
        Assert.True(Banco.mLogrosConseguidos[0]);
        Assert.Equal("Veteran 1", Texto("Tutorial6/TextNombre"));

        Host.Tocar("ButtonLogros");
        string[] titulos = Host.Pantalla().Where(l => l.Contains("TextTitulo:")).Select(l => l.Split(": ")[1]).ToArray();
        // Earned achievements are listed first and the rest follow in their own order, which puts
        // "Veteran 2" right after "Contractor 1".
        Assert.Equal(new[] { "Veteran 1", "Saver 1", "Saver 2", "Saver 3", "Saver 4", "Rich 1", "Rich 2" }, titulos.Take(7));
        int contratista = System.Array.IndexOf(titulos, "Contractor 1");
        Assert.Equal("Veteran 2", titulos[contratista + 1]);
    }

    [Fact]
    public void FinJuegoAvanzaDeNivelYBloqueaLasFilas()
    {
        Arrancar();
        Banco.AddDinero(1000);
        Host.Correr(1.2f);
        Host.Tocar("ButtonElemAmpliar");
        // Upgrade 0 is made available and bought directly so the test can check that it survives
        // into the new term.
        Banco.GetMelloras()[0].SetDisponible(true);
        Banco.GetMelloras()[0].OnClickMellora();

        // FinJuego is invoked by name on PanelUIManager. It moves to level 2 and clears the money,
        // the accumulated pot and the contract quantities, but keeps bought upgrades.
        Assert.True(Host.Llamar("PanelUIManager", "FinJuego"));
        Assert.Equal("You finished! A new term begins.", Texto("AlertUI2(Clone)/TextTitulo"));
        Assert.Equal(2, Banco.mNivel);
        Assert.Equal(0ul, Banco.GetDineroBanco());
        Assert.Equal(0ul, Banco.GetBoteAcumulado());
        Assert.Equal(0ul, Contrato(1).GetCantidad());
        Assert.True(Banco.GetMelloras()[0].IsComprada());

        Assert.True(Host.Tocar("AlertUI2(Clone)/ButtonCerrar"));
        Assert.Null(Host.Buscar("AlertUI2(Clone)"));
        // After the alert closes, contract 1 is locked again for the new level and its buy button
        // is gone.
        Assert.False(Activo("ButtonElemAmpliar"));
        Assert.False(Contrato(1).IsDesbloqueado());
    }
}
