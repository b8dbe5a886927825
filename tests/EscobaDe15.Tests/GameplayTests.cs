/*
 * Plays games of the app on a simulated device and checks what the screen shows, the stored
 * settings and the static game state reached through Gameplay.GameplayEscoba.Juego. A game is
 * reached by starting the launcher and tapping Play and then Jugar. Helpers read a card's value
 * from its image name and find plays that make 15 by trying every subset of the table's cards
 * against each card in hand. The tests do not choose the cards dealt, so several of them loop,
 * throwing cards or starting a new game until the situation they need appears. Most tests end by
 * checking that the app threw nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidDevice;
using EscobaDe15.Droid;
using JuegosCartas.Clases;
using Xunit;

namespace EscobaDe15.Tests
{
    public class GameplayTests
    {
        /// <summary>
        /// The view names A to K under which the table's cards are looked up.
        /// </summary>
        private static readonly string[] Mesa = "ABCDEFGHIJK".Select(c => c.ToString()).ToArray();

        /// <summary>
        /// The returned device shows the Gameplay activity with a fresh deal, as the first test
        /// asserts.
        /// </summary>
        private static Device NuevaPartida()
        {
            var dispositivo = InicioTests.Iniciar();
            dispositivo.Tap("btnVistaPlay");
            dispositivo.Tap("btnJUGARJugar");
            return dispositivo;
        }

        // 10, 11 y 12 valen 8, 9 y 10.
        private static int Valor(string Imagen)
        {
            // Parses what follows the first underscore, so an image named "x_12" gives 12 and then
            // 10, and "x_7" gives 7; a name with no underscore is parsed whole, so "back" throws.
            int numero = int.Parse(Imagen.Substring(Imagen.IndexOf('_') + 1));
            return numero >= 10 ? numero - 2 : numero;
        }

        private static List<string> CartasMesa(Device Dispositivo)
        {
            // Keeps only the names that are visible now, in A-to-K order, so index i here is bit i
            // in BuscarQuince's masks.
            return Mesa.Where(Dispositivo.IsVisible).ToList();
        }

        // Una carta de la mano (1..3) y cartas de la mesa que suman 15 con ella; la escoba primero.
        private static Tuple<int, List<string>> BuscarQuince(Device Dispositivo)
        {
            var mesa = CartasMesa(Dispositivo);
            var jugadas = new List<Tuple<int, List<string>>>();
            // Stops at the first hand slot that is not visible, so after one card has been played
            // from slot 3 only slots 1 and 2 are tried.
            for (int carta = 1; carta <= 3 && Dispositivo.IsVisible("cartamano" + carta); carta++)
            {
                // A 7 in hand needs table cards adding up to 8.
                int falta = 15 - Valor(Dispositivo.Image("cartamano" + carta));
                // Every non-empty subset as a bitmask: with four table cards, masks 1 to 15, and
                // mask 5 (binary 0101) picks the first and third cards.
                for (int combinacion = 1; combinacion < (1 << mesa.Count); combinacion++)
                {
                    var tags = mesa.Where((t, i) => (combinacion & (1 << i)) != 0).ToList();
                    if (tags.Sum(t => Valor(Dispositivo.Image(t))) == falta)
                    {
                        jugadas.Add(Tuple.Create(carta, tags));
                    }
                }
            }
            // Sorting on the bool puts plays that take every table card (an escoba) first; among
            // equals the stable sort keeps the lowest hand slot and smallest mask; null when
            // nothing makes 15.
            return jugadas.OrderByDescending(j => j.Item2.Count == mesa.Count).FirstOrDefault();
        }

        private static void Seleccionar(Device Dispositivo, int Carta, IEnumerable<string> Tags)
        {
            // A tap toggles selection, as the second tap on the same card in the warning test
            // shows, so each card must be tapped only once.
            Dispositivo.Tap("cartamano" + Carta);
            foreach (var tag in Tags)
            {
                Dispositivo.Tap(tag);
            }
        }

        private static void TirarHastaElFinalDeLaRonda(Device Dispositivo)
        {
            // Each pass throws the first hand card with no table card selected; the opponent's
            // reply and any new deal run within those taps, and the loop ends only when the
            // end-of-round popup appears.
            while (!Dispositivo.IsVisible("btnContinuarPopoutRestantes"))
            {
                Dispositivo.Tap("cartamano1");
                Dispositivo.Tap("btnTirar");
            }
        }

        [Fact]
        public void NuevaPartidaEmpiezaCeroACeroConLaPersonaMano()
        {
            var dispositivo = InicioTests.Iniciar();
            // Stored values from an earlier game that a new game has to replace: the record must
            // come back as 0-0.
            App.Settings.SetSetting(AvailableSettings.Record, "7-5");
            App.Settings.SetSetting(AvailableSettings.JugadorMano, "El");
            dispositivo.Tap("btnVistaPlay");
            dispositivo.Tap("btnJUGARJugar");

            Assert.Equal("Gameplay", dispositivo.Activity);
            Assert.Equal("0-0", App.Settings.GetSetting(AvailableSettings.Record));
            Assert.Equal("¡TU TURNO!", dispositivo.Text("Turno"));
            Assert.Equal(3, Enumerable.Range(1, 3).Count(i => dispositivo.Image("cartamano" + i) != null));
            Assert.All(Enumerable.Range(1, 3), i => Assert.Equal("back", dispositivo.Image("cartaoponente" + i)));
            // A fresh deal puts four cards on the table and three in each hand, the opponent's
            // shown face down.
            Assert.Equal(4, CartasMesa(dispositivo).Count);
            Assert.Equal("mazoMesa4", dispositivo.Image("MazoMesa"));
            Assert.Equal("mazo0", dispositivo.Image("MazoUsuario"));
            Assert.Equal("escobas0", dispositivo.Image("EscobasOponente"));
            Assert.Equal(1, dispositivo.Count("AdView"));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void LevantarConfirmaLasCartasYLasLlevaAlMazoDeLaPersona()
        {
            var dispositivo = NuevaPartida();
            var jugada = BuscarQuince(dispositivo);
            // Keeps throwing until some hand card makes 15 with the table.
            while (jugada == null)
            {
                dispositivo.Tap("cartamano1");
                dispositivo.Tap("btnTirar");
                jugada = BuscarQuince(dispositivo);
            }
            // The images are read now because confirming the play moves these cards off their
            // views.
            string carta = dispositivo.Image("cartamano" + jugada.Item1);
            var cartasMesa = jugada.Item2.Select(t => dispositivo.Image(t)).ToList();

            Seleccionar(dispositivo, jugada.Item1, jugada.Item2);
            dispositivo.Tap("btnLevantar");
            Assert.Equal(carta, dispositivo.Image("CartaManoJugada"));
            Assert.Equal(cartasMesa, dispositivo.Images("pnlCartasMesaJugada"));
            // Answering No cancels the play: the popup closes and every selected card's frame goes
            // back to noframe.
            dispositivo.Tap("btnJugadaNo");
            Assert.False(dispositivo.IsVisible("pnlPopout"));
            Assert.All(jugada.Item2.Concat(new[] { "cartamano" + jugada.Item1 }), t => Assert.Equal("noframe", dispositivo.Background(t)));

            Seleccionar(dispositivo, jugada.Item1, jugada.Item2);
            dispositivo.Tap("btnLevantar");
            dispositivo.Tap("btnJugadaSi");
            // Compares card ToString values with image names, so it relies on the two matching;
            // both sides are sorted because the pile's order is not checked.
            var mazo = Gameplay.GameplayEscoba.Juego.Partida.Jugador1.MazoJugador.CartasMazo.ToEnumCartas().Select(c => c.ToString()).ToList();
            Assert.Equal(new[] { carta }.Concat(cartasMesa).OrderBy(c => c), mazo.OrderBy(c => c));
            Assert.Equal("mazo1", dispositivo.Image("MazoUsuario"));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void LimpiarLaMesaEsEscoba()
        {
            var dispositivo = NuevaPartida();
            var jugada = BuscarQuince(dispositivo);
            // Repeats until a play would take every table card: it captures a smaller 15 when
            // there is one, otherwise throws, and starts a new game once the round has ended.
            while (jugada == null || jugada.Item2.Count < CartasMesa(dispositivo).Count)
            {
                if (dispositivo.IsVisible("btnContinuarPopoutRestantes"))
                {
                    dispositivo = NuevaPartida();
                }
                else if (jugada != null)
                {
                    Seleccionar(dispositivo, jugada.Item1, jugada.Item2);
                    dispositivo.Tap("btnLevantar");
                    dispositivo.Tap("btnJugadaSi");
                }
                else
                {
                    dispositivo.Tap("cartamano1");
                    dispositivo.Tap("btnTirar");
                }
                jugada = BuscarQuince(dispositivo);
            }
            int escobas = Gameplay.GameplayEscoba.Juego.Partida.Jugador1.EscobasEnRonda;
            // Printing the screen clears the device's sound list, so the Contains below sees only
            // sounds from the escoba play.
            dispositivo.Screen();

            Seleccionar(dispositivo, jugada.Item1, jugada.Item2);
            dispositivo.Tap("btnLevantar");
            dispositivo.Tap("btnJugadaSi");
            Assert.Contains("Escoba", dispositivo.Sounds);
            Assert.Equal((escobas + 1).ToString(), dispositivo.Text("CantidadEscobasUsuario"));
            Assert.Equal("escobas" + (escobas + 1), dispositivo.Image("EscobasUsuario"));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void LevantarSinSeleccionAvisaYSiNoSuman15LaCartaQuedaEnLaMesa()
        {
            var dispositivo = NuevaPartida();
            dispositivo.Tap("btnLevantar");
            Assert.Equal("SELECCIONA UNA CARTA", dispositivo.Text("txtPopoutTitleAviso"));
            dispositivo.Tap("btnPopoutContinuarAviso");
            dispositivo.Tap("cartamano1");
            // The second tap deselects the card, so the next Levantar warns again that no card is
            // selected.
            dispositivo.Tap("cartamano1");
            dispositivo.Tap("btnLevantar");
            Assert.Equal("SELECCIONA UNA CARTA", dispositivo.Text("txtPopoutTitleAviso"));
            dispositivo.Tap("btnPopoutContinuarAviso");
            dispositivo.Tap("cartamano1");
            // A hand card with no table cards selected gives the other warning.
            dispositivo.Tap("btnLevantar");
            Assert.Equal("SELECCIONA CARTAS", dispositivo.Text("txtPopoutTitleAviso"));
            dispositivo.Tap("btnPopoutContinuarAviso");

            var mesa = CartasMesa(dispositivo);
            // Takes the first table card that does not make 15 with the hand card; First throws if
            // every one does.
            string tag = mesa.First(t => Valor(dispositivo.Image(t)) + Valor(dispositivo.Image("cartamano1")) != 15);
            string carta = dispositivo.Image("cartamano1");
            dispositivo.Tap(tag);
            dispositivo.Tap("btnLevantar");
            dispositivo.Tap("btnJugadaSi");
            Assert.True(dispositivo.IsVisible("pnlJugadaErronea"));
            Assert.EndsWith("QUEDARÁ EN LA MESA...", dispositivo.Text("txtPopoutCartaJugadaErronea"));
            Assert.Equal(carta, dispositivo.Image("CartaManoJugadaErronea"));

            dispositivo.Tap("btnPopoutContinuarJugadaErronea");
            // The rejected card is thrown instead, and the newest play is first in
            // UltimaJugadaRealizada.
            Assert.StartsWith("Vos tiraste el ", Gameplay.GameplayEscoba.Juego.UltimaJugadaRealizada.First().Key);
            Assert.Equal(2, Enumerable.Range(1, 3).Count(i => dispositivo.IsVisible("cartamano" + i)));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void TirarConCartasDeLaMesaPideConfirmacionYLaPCJuegaSola()
        {
            var dispositivo = NuevaPartida();
            string carta = dispositivo.Image("cartamano1");
            Seleccionar(dispositivo, 1, new[] { "A" });
            dispositivo.Tap("btnTirar");
            Assert.True(dispositivo.IsVisible("PopoutTirar"));
            Assert.StartsWith("¿DESEAS TIRAR EL ", dispositivo.Text("txtControlCarta"));
            // No leaves both the table card's selection and the hand unchanged.
            dispositivo.Tap("btnControlNo");
            Assert.Equal("noframe", dispositivo.Background("A"));
            Assert.Equal(carta, dispositivo.Image("cartamano1"));

            Seleccionar(dispositivo, 1, new[] { "A" });
            dispositivo.Tap("btnTirar");
            dispositivo.Tap("btnControlSi");
            // Only slots 1 and 2 are read, since the hand has two cards left after the throw.
            Assert.DoesNotContain(carta, Enumerable.Range(1, 2).Select(i => dispositivo.Image("cartamano" + i)));
            // The opponent has already answered within the same tap, so the turn is back with the
            // person.
            Assert.Equal(2, Enumerable.Range(1, 3).Count(i => dispositivo.IsVisible("cartaoponente" + i)));
            Assert.StartsWith("El ", dispositivo.Text("UltimaJugada"));
            Assert.Equal("¡TU TURNO!", dispositivo.Text("Turno"));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void InfoMuestraElPuntajeYLasUltimasJugadas()
        {
            var dispositivo = NuevaPartida();
            dispositivo.Tap("cartamano1");
            dispositivo.Tap("btnTirar");
            dispositivo.Tap("BotonInfo");

            Assert.Equal("0", dispositivo.Text("txtPuntajeTu"));
            Assert.Equal("0", dispositivo.Text("txtPuntajeContrincante"));
            Assert.StartsWith("Vos tiraste el ", dispositivo.Text("txtINFOJugada"));
            // Info shows the person's throw and, before it, the opponent's reply, both scoring
            // nothing yet.
            Assert.StartsWith("El ", dispositivo.Text("txtINFOJugadaAnt"));
            dispositivo.Tap("btnINFOAceptar");
            Assert.False(dispositivo.IsVisible("pnlPopout"));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void BotonSoundApagaYPrendeElSonidoYSuImagen()
        {
            var dispositivo = NuevaPartida();
            dispositivo.Tap("BotonSound");
            Assert.Equal("botonMusicOff", dispositivo.Image("BotonSound"));
            Assert.Equal("False", App.Settings.GetSetting(AvailableSettings.MusicOn));
            // Clears the sound list so that the check below shows opening Info plays no sound
            // while muted.
            dispositivo.Screen();
            dispositivo.Tap("BotonInfo");
            Assert.Empty(dispositivo.Sounds);

            dispositivo.Tap("btnINFOAceptar");
            dispositivo.Tap("BotonSound");
            Assert.Equal("botonMusicOn", dispositivo.Image("BotonSound"));
            Assert.Equal("True", App.Settings.GetSetting(AvailableSettings.MusicOn));
        }

        [Fact]
        public void AtrasPreguntaSiSalirDeLaPartida()
        {
            var dispositivo = NuevaPartida();
            dispositivo.Back();
            Assert.Equal("¿SALIR DE LA PARTIDA?", dispositivo.Text("txtPopoutTitle"));
            dispositivo.Tap("btnPopoutCancelar");
            Assert.Equal("Gameplay", dispositivo.Activity);
            Assert.False(dispositivo.IsVisible("pnlPopout"));

            dispositivo.Back();
            // Leaving the game returns to the Jugar activity.
            dispositivo.Tap("btnPopoutSalir");
            Assert.Equal("Jugar", dispositivo.Activity);
        }

        [Fact]
        public void LaRondaTerminaEnElResultadoQueSumaLas40CartasYSigueOtraRonda()
        {
            var dispositivo = NuevaPartida();
            TirarHastaElFinalDeLaRonda(dispositivo);
            Assert.Equal("mazoMesa0", dispositivo.Image("MazoMesa"));
            dispositivo.Tap("btnContinuarPopoutRestantes");

            Assert.Equal("Resultado", dispositivo.Activity);
            Func<string, int> campo = id => int.Parse(dispositivo.Text(id));
            Func<int, int> ambos = n => campo("txtResDE" + n.ToString("00")) + campo("txtResEL" + n.ToString("00"));
            // Rows 01, 02, 03 and 05, each summed over both players, must give 4, 10, 40 and 1;
            // row 03 is the 40 cards named in the test's name.
            Assert.Equal(new[] { 4, 10, 40, 1 }, new[] { ambos(1), ambos(2), ambos(3), ambos(5) });
            foreach (string jugador in new[] { "DE", "EL" })
            {
                // Range(4, 5) is rows 04 to 08, so row 09 is the sum of those five rows.
                Assert.Equal(Enumerable.Range(4, 5).Sum(n => campo("txtRes" + jugador + n.ToString("00"))), campo("txtRes" + jugador + "09"));
                // Row 11 adds row 10, which the next test shows is the score carried in from the
                // stored record, to row 09: for example 3 plus 5 shows 8.
                Assert.Equal(campo("txtRes" + jugador + "10") + campo("txtRes" + jugador + "09"), campo("txtRes" + jugador + "11"));
            }
            Assert.Equal("resultado", dispositivo.Image("imgResultado"));
            Assert.Contains("Resultado", dispositivo.Sounds);
            string puntaje = campo("txtResDE11") + "-" + campo("txtResEL11");
            // The stored record becomes the two row-11 totals, as "person-opponent".
            Assert.Equal(puntaje, App.Settings.GetSetting(AvailableSettings.Record));

            dispositivo.Tap("btnResultadoAceptar");
            Assert.Equal("Gameplay", dispositivo.Activity);
            // The next round starts with the scorer at that same total.
            Assert.Equal(puntaje, Gameplay.GameplayEscoba.Juego.Partida.Anotador.ToString());
            Assert.Equal("El", App.Settings.GetSetting(AvailableSettings.JugadorMano));
            // Two face-down cards left means the opponent has already played in the new round.
            Assert.Equal(2, Enumerable.Range(1, 3).Count(i => dispositivo.IsVisible("cartaoponente" + i)));
            Assert.Empty(dispositivo.Errors);
        }

        [Fact]
        public void CercaDe21LaPartidaTerminaYVuelveAJugar()
        {
            var dispositivo = NuevaPartida();
            TirarHastaElFinalDeLaRonda(dispositivo);
            dispositivo.Tap("btnContinuarPopoutRestantes");
            // Overwriting the record while the result shows makes the next round start at 20 each,
            // as txtResDE10 confirms below, so that round ends the game.
            App.Settings.SetSetting(AvailableSettings.Record, "20-20");
            dispositivo.Tap("btnResultadoAceptar");
            TirarHastaElFinalDeLaRonda(dispositivo);
            dispositivo.Tap("btnContinuarPopoutRestantes");

            Assert.Equal("20", dispositivo.Text("txtResDE10"));
            Assert.Contains(dispositivo.Image("imgResultado"), new[] { "ganaste", "perdiste" });
            Assert.Equal(dispositivo.Image("imgResultado") == "ganaste" ? "Ganaste" : "Perdiste", dispositivo.Sounds.Last());
            // Ending the game resets the record to 0-0, and accepting goes back to Jugar rather
            // than to a new round.
            Assert.Equal("0-0", App.Settings.GetSetting(AvailableSettings.Record));
            dispositivo.Tap("btnResultadoAceptar");
            Assert.Equal("Jugar", dispositivo.Activity);
            Assert.Empty(dispositivo.Errors);
        }
    }
}
