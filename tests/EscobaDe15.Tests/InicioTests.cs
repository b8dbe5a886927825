/*
 * Boots the app on a Device and checks the first screen and where its buttons lead. Iniciar and
 * AssetsAbiertos are shared with MenuTests. Each test starts its own device, drives it with Tap
 * and Back, and finally asserts that no errors were recorded.
 */
using System.IO;
using System.Linq;
using AndroidDevice;
using Xunit;

namespace EscobaDe15.Tests
{
    public class InicioTests
    {
        /// <summary>
        /// UI tests in both classes get an already started device from here instead of building one
        /// themselves.
        /// </summary>
        public static Device Iniciar()
        {
            var dispositivo = new Device();
            dispositivo.Start();
            return dispositivo;
        }

        // los archivos de Assets que el proceso tiene abiertos (Linux)
        public static string[] AssetsAbiertos()
        {
            // Each /proc/self/fd entry is a symlink to whatever that descriptor has open. Entries
            // that are not links give a null LinkTarget, which becomes an empty string so the
            // Contains filter drops them.
            return Directory.GetFileSystemEntries("/proc/self/fd").Select(f => new FileInfo(f).LinkTarget ?? "")
                .Where(f => f.Contains("/Assets/")).ToArray();
        }

        [Fact]
        public void AlIniciarMuestraLaPantallaPrincipalConLaMusica()
        {
            var dispositivo = Iniciar();

            Assert.Equal("MainPage", dispositivo.Activity);
            Assert.Equal("botonPlay", dispositivo.Image("btnVistaPlay"));
            Assert.True(dispositivo.IsVisible("btnSettings"));
            Assert.True(dispositivo.IsVisible("btnMasJuegos"));
            Assert.Equal("Home", dispositivo.Music);
            Assert.Empty(dispositivo.Errors);
            // Starting the app must leave no asset file held open.
            Assert.Empty(AssetsAbiertos());
        }

        [Fact]
        public void LaPantallaPrincipalAbreJugarYConfigurarYAtrasSaleDeLaApp()
        {
            var dispositivo = Iniciar();

            dispositivo.Tap("btnVistaPlay");
            Assert.Equal("Jugar", dispositivo.Activity);
            Assert.True(dispositivo.IsVisible("btnJUGARJugar"));
            Assert.True(dispositivo.IsVisible("btnJUGARComoJugar"));

            dispositivo.Back();
            Assert.Equal("MainPage", dispositivo.Activity);

            dispositivo.Tap("btnSettings");
            // Two Backs follow because the first only returns from Configurar to the main page,
            // and the second leaves the app.
            Assert.Equal("Configurar", dispositivo.Activity);

            dispositivo.Back();
            dispositivo.Back();
            Assert.True(dispositivo.Ended);
            Assert.Empty(dispositivo.Errors);
        }
    }
}
