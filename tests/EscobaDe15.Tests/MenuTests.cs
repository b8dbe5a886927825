/*
 * Drives the menus on a started device and compares what they show with the text assets the app
 * ships. Lineas reads an asset from the test output folder, so the expected values follow whatever
 * those files contain. One test rewrites reglamento.txt to see how loading reacts to a trailing
 * line break and to a repeated rule, and restores the file afterwards.
 */
using System;
using System.IO;
using AndroidDevice;
using Xunit;

namespace EscobaDe15.Tests
{
    public class MenuTests
    {
        private static string[] Lineas(string Asset)
        {
            // Files are split on CRLF only, so a trailing CRLF would add an empty last element.
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", Asset)).Split("\r\n");
        }

        [Fact]
        public void ComoJugarMuestraLasReglasCortasYElReglamentoCompleto()
        {
            var dispositivo = InicioTests.Iniciar();
            dispositivo.Tap("btnVistaPlay");
            dispositivo.Tap("btnJUGARComoJugar");

            Assert.Equal("ComoJugar", dispositivo.Activity);
            Assert.Equal("OBJETIVO DEL JUEGO:", dispositivo.Text("reglaComoJugar_1"));
            Assert.Equal("GANAR Y PERDER:", dispositivo.Text("reglaComoJugar_2"));
            Assert.Equal("ATENCIÓN:", dispositivo.Text("reglaComoJugar_3"));
            // A | in the asset stands for a line break in the displayed text.
            Assert.Equal(Lineas("reglascortas.txt")[0].Replace("|", "\r\n"), dispositivo.Text("txtRegla"));

            dispositivo.Tap("btnVerReglamento");
            string[] reglas = Lineas("reglamento.txt");
            // Each reglamento line is title;text. The rule views are numbered from 1, hence i + 1.
            Assert.Equal(reglas.Length, dispositivo.Count("txtReglaTitulo"));
            for (int i = 0; i < reglas.Length; i++)
            {
                string[] regla = reglas[i].Split(';');
                // Titles are shown in upper case.
                Assert.Equal(regla[0].ToUpper(), dispositivo.Text("txtReglaTitulo", i + 1));
                Assert.Equal(regla[1].Replace("|", "\r\n"), dispositivo.Text("txtRegla", i + 1));
            }

            // Both the OK button and Back close the rulebook and return to ComoJugar.
            dispositivo.Tap("btnOkReglas");
            Assert.Equal("ComoJugar", dispositivo.Activity);
            dispositivo.Tap("btnVerReglamento");
            dispositivo.Back();
            Assert.Equal("ComoJugar", dispositivo.Activity);
            dispositivo.Back();
            Assert.Equal("Jugar", dispositivo.Activity);
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void ElReglamentoConSaltoDeLineaFinalCargaEnteroYConUnaReglaRepetidaNoInicia()
        {
            // Edits the asset in the output folder that the app reads. The finally block writes
            // the original back even when an assertion fails. Test parallelization is off for the
            // assembly, so no other test reads the file while it is edited.
            string archivo = Path.Combine(AppContext.BaseDirectory, "Assets", "reglamento.txt");
            string original = File.ReadAllText(archivo);
            string[] reglas = original.Split("\r\n");
            try
            {
                File.WriteAllText(archivo, original + "\r\n");
                var dispositivo = InicioTests.Iniciar();
                Assert.Empty(dispositivo.Errors);
                dispositivo.Tap("btnVistaPlay");
                dispositivo.Tap("btnJUGARComoJugar");
                dispositivo.Tap("btnVerReglamento");
                // The count equals the original line count, so the empty line after the trailing
                // break adds no rule.
                Assert.Equal(reglas.Length, dispositivo.Count("txtReglaTitulo"));

                // Appends the first rule again as the last line, which must make loading fail.
                File.WriteAllText(archivo, original + "\r\n" + reglas[0]);
                dispositivo = InicioTests.Iniciar();
                // Start stays on Inicio with exactly one error instead of reaching MainPage.
                Assert.Equal("Inicio", dispositivo.Activity);
                Assert.StartsWith("No se pudo cargar el juego: ", Assert.Single(dispositivo.Errors).Message);
            }
            finally
            {
                File.WriteAllText(archivo, original);
            }
        }

        [Fact]
        public void ConfigurarGuardaLosSonidosSoloConOkYSinSonidosNadaSuena()
        {
            var dispositivo = InicioTests.Iniciar();
            dispositivo.Tap("btnSettings");
            Assert.Equal("SONIDOS", dispositivo.Text("TextView"));
            Assert.True(dispositivo.Checked("CheckBox"));

            // Toggling the box and leaving with Back must not save, so the box is still checked on
            // return.
            dispositivo.Tap("CheckBox");
            dispositivo.Back();
            Assert.Equal("MainPage", dispositivo.Activity);
            dispositivo.Tap("btnSettings");
            Assert.True(dispositivo.Checked("CheckBox"));

            dispositivo.Tap("CheckBox");
            dispositivo.Tap("btnOKConfig");
            Assert.Equal("MainPage", dispositivo.Activity);
            // Once sound is turned off and saved with OK, the home music stops.
            Assert.Null(dispositivo.Music);
            dispositivo.Screen();
            dispositivo.Tap("btnVistaPlay");
            dispositivo.Tap("btnJUGARJugar");
            dispositivo.Back();
            // Entering and leaving the game while muted plays no sounds.
            Assert.Empty(dispositivo.Sounds);

            dispositivo.Tap("btnPopoutSalir");
            dispositivo.Back();
            dispositivo.Tap("btnSettings");
            // The saved setting is still off after a trip through the game and back.
            Assert.False(dispositivo.Checked("CheckBox"));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void MasJuegosMuestraLosJuegosYAbreSuPaginaEnLaTienda()
        {
            var dispositivo = InicioTests.Iniciar();
            dispositivo.Tap("btnMasJuegos");
            // Building the list of games leaves no asset file open.
            Assert.Empty(InicioTests.AssetsAbiertos());

            string[] juegos = Lineas("juegos.txt");
            Assert.Equal(juegos.Length, dispositivo.Count("otroJuegoLayout"));
            // Each juegos.txt line is name;description;package id. The second game is shown at
            // index 2.
            string[] segundo = juegos[1].Split(';');
            Assert.Equal(segundo[0], dispositivo.Text("txtReglaTitulo", 2));
            Assert.Equal(segundo[1], dispositivo.Text("txtOtrojuegoDescripcion", 2));

            dispositivo.Tap("otroJuegoLayout", 2);
            // Tapping a game opens exactly one page: the store listing built from its package id.
            Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=" + segundo[2] }, dispositivo.Pages);

            dispositivo.Back();
            Assert.Equal("MainPage", dispositivo.Activity);
            Assert.Empty(dispositivo.Errors);
        }
    }
}
