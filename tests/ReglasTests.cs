/*
 * Checks the game's rules without the UI: money formatting, contract formulas, bank arithmetic at
 * the edge of ulong, the click value from upgrades, doubled temporary upgrades, the minigame wait
 * and achievement sorting. Most tests start the game to reach the bank and its lists, but the wait
 * test builds a bare SaveDatosExtra.
 */
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Las reglas en las que descansan los trabajos: formatos, fórmulas de contratos, el banco, las
/// mejoras temporales, la espera de minijuegos y el orden de los logros.
/// </summary>
public class ReglasTests : Juego
{
    [Fact]
    public void ElDineroSeMuestraTruncadoConSufijos()
    {
        Arrancar();
        UIManager ui = Gm.GetUIManager();
        // Up to 1000 the number is shown as is. Above that it is truncated, not rounded, to one
        // decimal: 1599 gives 1.5K, and 999999 gives 999.9K rather than 1.0M.
        Assert.Equal("1000", ui.MoneyToString(1000));
        Assert.Equal("1.0K", ui.MoneyToString(1001));
        Assert.Equal("1.5K", ui.MoneyToString(1599));
        Assert.Equal("999.9K", ui.MoneyToString(999999));
        Assert.Equal("2.3M", ui.MoneyToString(2345678));
        Assert.Equal("7.8B", ui.MoneyToString(7890000000));
        Assert.Equal("1.2T", ui.MoneyToString(1299999999999));
        Assert.Equal("2.5Q", ui.MoneyToString(2500000000000000));
        Assert.Equal("1.5P", ui.MoneyToString(1500000000000000000));
        // ulong.MaxValue is about 1.84e19, which is 18.4 of the largest suffix, P.
        Assert.Equal("18.4P", ui.MoneyToString(ulong.MaxValue));
        // A missing text key comes back as the key itself.
        Assert.Equal("sin_clave", Gm.GetIdioma().GetTexto("sin_clave"));
    }

    [Fact]
    public void LosContratosDerivanPrecioDesbloqueoYCapacidadDeSuRitmo()
    {
        Arrancar();
        // Only the last constructor argument varies here. A value of 2 gives price 90 and unlock
        // 330, 1 gives unlock 5, and 100 gives 925000.
        Elemento dos = new Elemento(1, "n", "d", "i", 2);
        Assert.Equal(90ul, dos.GetActualPrecio());
        Assert.Equal(330ul, dos.mDesbloqueoEsteNivel);
        Assert.Equal(5ul, new Elemento(1, "n", "d", "i", 1).mDesbloqueoEsteNivel);
        Assert.Equal(925000ul, new Elemento(1, "n", "d", "i", 100).mDesbloqueoEsteNivel);

        ResMellora sin = new ResMellora();
        // Neutral modifiers, an empty permanent result and temporary factors of 1, so the expected
        // values come from the contract alone.
        ResMelloraTemporal base1 = new ResMelloraTemporal { mSegundo = 1, mMaxAlmacen = 1 };
        dos.mCantidad = 3;
        dos.Recalcular(1, sin, base1);
        Assert.Equal(5ul, dos.GetPorSegundo());
        // With 3 units the contract makes 5 per second, costs 150 (90 plus 20 per unit) and holds
        // 450.
        Assert.Equal(150ul, dos.GetActualPrecio());
        Assert.Equal(450ul, dos.GetMaxActualBote());
        dos.mCantidad = 15;
        // Recalcular's first argument changes the result as well: 15 units with 2 give 32 per
        // second and a pot of 6800.
        dos.Recalcular(2, sin, base1);
        Assert.Equal(32ul, dos.GetPorSegundo());
        Assert.Equal(6800ul, dos.GetMaxActualBote());
        dos.mCantidad = 45;
        dos.Recalcular(1, sin, base1);
        Assert.Equal(137300ul, dos.GetMaxActualBote());

        Elemento uno = new Elemento(1, "n", "d", "i", 1);
        uno.mCantidad = 1;
        uno.Recalcular(1, sin, base1);
        // One unit of the first contract holds 25, the same cap seen in play.
        Assert.Equal(25ul, uno.GetMaxActualBote());
    }

    [Fact]
    public void ElBancoCuentaLoGanadoYNoCobraMasDeLoQueHay()
    {
        Arrancar();
        Banco b = Banco;
        // Taking 0, or more than the balance, returns false and charges nothing.
        Assert.False(b.RestarDinero(0));
        Assert.False(b.RestarDinero(1));
        b.AddDinero(ulong.MaxValue - 10);
        // An addition that would overflow is dropped whole, so the balance stays at MaxValue − 10
        // rather than wrapping or clamping.
        b.AddDinero(100);
        Assert.Equal(ulong.MaxValue - 10, b.GetDineroBanco());
        Assert.True(b.RestarDinero(ulong.MaxValue - 10));
        Assert.Equal(0ul, b.GetDineroBanco());
        // The accumulated pot counts money earned and is not reduced by spending.
        Assert.Equal(ulong.MaxValue - 10, b.GetBoteAcumulado());
        // The comparison takes a decimal string and is true when the amounts are equal.
        Assert.True(b.EsBoteAcumuladoMayorQueCantidad((ulong.MaxValue - 10).ToString()));
        Assert.False(b.EsBoteAcumuladoMayorQueCantidad((ulong.MaxValue - 9).ToString()));
        Assert.Equal(0ul, b.DiferenciaCantidadConBoteAcumulado(5));
        // The result is how much is still missing, or 0 once reached: MaxValue − 1 minus (MaxValue
        // − 10) is 9.
        Assert.Equal(9ul, b.DiferenciaCantidadConBoteAcumulado(ulong.MaxValue - 1));
    }

    [Fact]
    public void ElNivelDeClickSumaMejorasYMejorasTemporalesYDaElBillete()
    {
        Arrancar();
        Banco b = Banco;
        // The click upgrades are taken in list order, and buying each one then recalculating steps
        // the click through the table.
        List<Mellora> click = b.GetMelloras().FindAll(m => m.mIncrementoClick);
        ulong[] billetes = { 5, 10, 20, 50, 100, 200, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000, 5000000, 10000000, 50000000 };
        for (int i = 0; i < billetes.Length; i++)
        {
            click[i].SetComprado(true);
            b.Recalcular();
            Assert.Equal(billetes[i], b.GetBilleteActualClick());
        }
        b.mMellorasTemporales[1].SetEstado(true);
        b.Recalcular();
        // Temporary upgrade 1 pushes the click one step above the table's top, while upgrade 9
        // drops it one step below.
        Assert.Equal(100000000ul, b.GetBilleteActualClick());
        b.mMellorasTemporales[1].SetEstado(false);
        b.mMellorasTemporales[9].SetEstado(true);
        b.Recalcular();
        Assert.Equal(10000000ul, b.GetBilleteActualClick());
    }

    [Fact]
    public void DuplicarUnaMejoraTemporalAlargaLoBuenoYAcortaLoMalo()
    {
        Arrancar();
        List<MelloraTemporal> t = Banco.mMellorasTemporales;
        t[1].mDuplicada = true;
        // Doubling pushes each upgrade its own way: 1 lasts 120 s, 9 only 50 s, 8's bank factor
        // becomes 3.0 and 15's becomes 0.75.
        Assert.Equal(120f, t[1].GetTiempo());
        t[9].mDuplicada = true;
        Assert.Equal(50f, t[9].GetTiempo());
        t[8].mDuplicada = true;
        Assert.Equal(3.0, t[8].GetIncrementoBanco(), 3);
        t[15].mDuplicada = true;
        Assert.Equal(0.75, t[15].GetIncrementoBanco(), 3);

        Banco.AddDinero(1000);
        t[5].SetEstado(true);
        Banco.Recalcular();
        Banco.Recalcular();
        // Two Recalcular calls with upgrade 5 active take 1000 to 1200.
        Assert.Equal(1200ul, Banco.GetDineroBanco());

        t[1].mEstado = true;
        t[1].mTiempoActivacion = DateTime.Now.AddSeconds(-200).ToString();
        // Activated 200 s ago, past its doubled 120 s, the upgrade counts as expired when loaded:
        // the call returns false and both flags are cleared.
        Assert.False(t[1].OnAfterDeserialize());
        Assert.False(t[1].mEstado || t[1].mDuplicada);
    }

    [Fact]
    public void LaEsperaEntreMinijuegosCreceConLasPartidas()
    {
        SaveDatosExtra s = new SaveDatosExtra();
        s.mNumMinijuegosJuegados = 5;
        // The wait needs more than five games: at 5 there is none, at 10 it is 200 s and at 30 it
        // is 600 s, 20 s per game. SetAddDateTime(true) clears it.
        s.SetAddDateTime(false);
        Assert.True(s.IntegerDateTimeSubtract() <= 0);
        s.mNumMinijuegosJuegados = 10;
        s.SetAddDateTime(false);
        Assert.InRange(s.IntegerDateTimeSubtract(), 199, 200);
        s.mNumMinijuegosJuegados = 30;
        s.SetAddDateTime(false);
        Assert.InRange(s.IntegerDateTimeSubtract(), 599, 600);
        s.SetAddDateTime(true);
        Assert.True(s.IntegerDateTimeSubtract() <= 0);
    }

    [Fact]
    public void LosLogrosConseguidosVanPrimeroLuegoPorTipoYCantidad()
    {
        Arrancar();
        List<Logro> l = new List<Logro>
        {
            new LogroDineroActual(1, "a", "", "", 100),
            new LogroTiempoJuego(2, "b", "", "", 60),
            new LogroDineroActual(3, "c", "", "", 10),
            new LogroDineroAcumulado(4, "d", "", "", 5),
            new LogroTiempoJuego(5, "e", "", "", 30),
        };
        l[0].mConseguido = true;
        // Earned entries come first. Then come play time, accumulated money and current money,
        // each by ascending amount, which gives "a e b d c".
        l.Sort();
        Assert.Equal("a e b d c", string.Join(" ", l.ConvertAll(x => x.mNombre)));
    }
}
