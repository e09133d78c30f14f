using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the stand-in's state is static.
public class Pruebas
{
    // Juego, then the 11 frames of the start-up lockout.
    private const string Espera = "Juego\n\n\n\n\n\n\n\n\n\n\n\n";

    private static string[] Jugar(string entrada, params string[] args)
    {
        // The state is static, so the quit flag is reset before each run.
        Application.salirPedido = false;
        Console.SetIn(new StringReader(entrada));
        var salida = new StringWriter();
        Console.SetOut(salida);
        Ejemplo.Main(args);
        return salida.ToString().TrimEnd().Split('\n');
    }

    [Fact]
    public void JuegoCargaNivel1() => Assert.Equal(
        new[] { "escena Menu", "escena Nivel1", "vel (0, 0) grav 1 mira 1 grounded | oculta | oculta | oculta" },
        Jugar("Nada\nJuego\n\n"));

    [Fact]
    public void OpcionesCargaSuEscena() => Assert.Equal(new[] { "escena Opciones" }, Jugar("Opciones\n"));

    /// <summary>
    /// Salir ends the loop, so Juego is never read.
    /// </summary>
    [Fact]
    public void SalirTerminaElPrograma() => Assert.Equal(new[] { "salir" }, Jugar("Salir\nJuego\n"));

    [Fact]
    public void CorreYGiraTrasElBloqueoInicial()
    {
        // Every line after Juego becomes d, twelve in all, and only the twelfth comes after the
        // lockout.
        var lineas = Jugar(Espera.Replace("\n", "\nd") + "\na\n");
        Assert.StartsWith("vel (10, 0) grav 6 mira 1 Run", lineas[12]);
        Assert.StartsWith("vel (-10, 0) grav 6 mira -1 Run", lineas[13]);
    }

    [Fact]
    public void SaltaSoloEnTierra()
    {
        Assert.StartsWith("vel (0, 20) grav 6 mira 1 grounded Jump", Jugar(Espera + "salto\n")[12]);
        // At y 3 the player is in the air, so salto gives no upward speed.
        Assert.StartsWith("vel (0, 0) grav 6 mira 1 |", Jugar(Espera + "salto\n", "0", "3")[12]);
    }

    /// <summary>
    /// At x 2.5 the player's right edge lies on the wall's left face.
    /// </summary>
    [Fact]
    public void SeAgarraALaPared() => Assert.StartsWith("vel (0, 0) grav 0 mira 1 |", Jugar(Espera + "\n", "2.5", "3")[12]);

    [Fact]
    public void SaltaDeLaParedYBloqueaLaEntrada()
    {
        var lineas = Jugar(Espera + "salto\nd\n", "2.5", "3");
        Assert.StartsWith("vel (-10, 0) grav 0 mira -1 |", lineas[12]);
        // The d of the next line turns the player but leaves the wall-jump velocity unchanged.
        Assert.StartsWith("vel (-10, 0) grav 0 mira 1 Run", lineas[13]);
        Assert.StartsWith("vel (-3, 6) grav 0 mira 1 Run", Jugar(Espera + "d salto\n", "2.5", "3")[12]);
    }

    [Fact]
    public void AtacaQuietoEnTierraYLejosDeLaPared()
    {
        var lineas = Jugar("Juego\nclic\nclic\n");
        Assert.EndsWith("Attack | (0, 0.5) | oculta | oculta", lineas[1]);
        Assert.EndsWith("grounded | (0.2, 0.5) | oculta | oculta", lineas[2]);
        Assert.DoesNotContain("Attack", Jugar("Juego\nd clic\n")[1]);
        Assert.DoesNotContain("Attack", Jugar("Juego\nclic\n", "2.5", "0.5")[1]);
    }

    [Fact]
    public void LasVarasVuelanSeOcultanYReusanLaPrimera()
    {
        var tanda = "clic" + new string('\n', 13);
        var lineas = Jugar("Juego\na\n\n" + tanda + tanda + tanda + "clic" + new string('\n', 251));
        // The fourth clic reuses the first vara, while the others have flown 26 and 13 frames at
        // 0.2 a frame.
        Assert.EndsWith("Attack | (-0.2, 0.5) | (-5.2, 0.5) | (-2.6, 0.5)", lineas[42]);
        Assert.EndsWith("| (-50, 0.5) | (-47.4, 0.5)", lineas[266]);
        Assert.EndsWith("| oculta | (-47.6, 0.5)", lineas[267]);
    }

    [Fact]
    public void LaVaraExplotaEnLaParedYVuelveALanzarse()
    {
        var lineas = Jugar("Juego\nclic" + new string('\n', 16) + "clic\n");
        // After 14 frames the vara's right edge, 2.8 plus 0.25, passes the wall face at 3. It is
        // hidden on the next line and fired again on the one after.
        Assert.EndsWith("(2.8, 0.5) explode | oculta | oculta", lineas[15]);
        Assert.EndsWith("| oculta | oculta | oculta", lineas[16]);
        Assert.EndsWith("Attack | (0, 0.5) | oculta | oculta", lineas[17]);
    }
}
