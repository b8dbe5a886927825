/*
 * Exercises the game rules through JuegoEscoba and the InteligenciaEscoba player, with no UI
 * involved. Most tests start a round with NuevoJuego, overwrite the hands and the table in place
 * with Poner so that every sum is known, and then send plays through HacerJugada, which checks
 * whose turn it is and moves the cards. The remaining tests call ResolverJugada directly on hand
 * and table lists to fix which play the AI must choose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using JuegosCartas.Clases;
using EscobaDe15.Negocio.Core;
using EscobaDe15.Negocio.IA;

namespace EscobaDe15.Tests
{
    public class JuegoEscobaTests
    {
        /// <summary>
        /// Shared cards with known values, so the sums the tests rely on are fixed: 7 + 5 + 3 = 15.
        /// </summary>
        private static readonly Carta Cinco = new Carta(5, Palo.Espada);
        private static readonly Carta Tres = new Carta(3, Palo.Copa);
        private static readonly Carta Siete = new Carta(7, Palo.Basto);
        /// <summary>
        /// A single AI instance for tests that only call ResolverJugada. NuevoJuego gives each game
        /// its own instance.
        /// </summary>
        private static readonly InteligenciaEscoba Ia = new InteligenciaEscoba();

        private static JuegoEscoba NuevoJuego()
        {
            var juego = new JuegoEscoba(new InteligenciaEscoba());
            juego.IniciarRonda();
            return juego;
        }

        /// <summary>
        /// Refills the game's own list instead of replacing it, so the round and the players see
        /// the staged cards.
        /// </summary>
        private static void Poner(List<Carta> lista, params Carta[] cartas)
        {
            lista.Clear();
            lista.AddRange(cartas);
        }

        private static List<Carta> Lista(params Carta[] cartas)
        {
            return new List<Carta>(cartas);
        }

        private static JugadaEscobaLevantar Levanta(List<Carta> mano, List<Carta> mesa)
        {
            // Fails unless the AI chooses to take cards and its combination passes JugadaValida.
            // Both seven counts are passed as zero.
            var jugada = Assert.IsType<JugadaEscobaLevantar>(Ia.ResolverJugada(mano, mesa, 0, 0));
            Assert.True(jugada.JugadaValida());
            return jugada;
        }

        [Fact]
        public void IniciarRonda_Reparte3Y3Y4SinQueLaMesaSumeMultiploDe15()
        {
            // Dealing is random, so the check runs 100 times. Dealing 3 + 3 + 4 leaves 30 of the
            // 40 cards, and the four table cards must never sum to a multiple of 15.
            for (int i = 0; i < 100; i++)
            {
                var p = NuevoJuego().Partida;
                Assert.Equal(new[] { 3, 3, 4, 30 }, new[] { p.Jugador1.CartasMano.Count, p.Jugador2.CartasMano.Count,
                    p.Ronda.CartasMesa.Count, p.Ronda.Mazo.CartasRestantes });
                Assert.NotEqual(0, p.Ronda.CartasMesa.SumarValores() % 15);
                Thread.Sleep(1); // cada mazo siembra su Random con el milisegundo del reloj
            }
        }

        [Fact]
        public void RondaEntreDosIA_RepartePorManosVaciasHastaTerminarElMazo()
        {
            var juego = NuevoJuego();
            var j1 = juego.Partida.Jugador1;
            var j2 = juego.Partida.Jugador2;
            var ronda = juego.Partida.Ronda;
            int repartos = 0;

            // Plays a whole round with the AI on both sides until the deck runs out, and checks
            // the round state after every play.
            while (ronda.Estado != RondaEscoba.Estados.MazoTerminado)
            {
                if (ronda.Estado == RondaEscoba.Estados.Repartiendo)
                {
                    juego.RepartirMano();
                    repartos++;
                    Assert.Equal(new[] { 3, 3 }, new[] { j1.CartasMano.Count, j2.CartasMano.Count });
                    // The Ultima Mano entry must appear on exactly the deal that empties the deck.
                    Assert.Equal(ronda.Mazo.CartasRestantes == 0, juego.UltimaJugadaRealizada.ContainsKey("Ultima Mano"));
                    continue;
                }
                var yo = ronda.JugadorActual;
                var rival = yo == j1 ? j2 : j1;
                // The AI receives the rival's seven count first and then its own.
                juego.HacerJugada(yo, juego.Inteligencia.ResolverJugada(yo.CartasMano, ronda.CartasMesa,
                    rival.MazoJugador.CantidadSietes, yo.MazoJugador.CantidadSietes));

                bool manosVacias = !j1.CartasMano.Any() && !j2.CartasMano.Any();
                // Expected state: Jugando while anyone still holds cards, Repartiendo once both
                // hands are empty and the deck still has cards, and MazoTerminado once it has
                // none.
                Assert.Equal(!manosVacias ? RondaEscoba.Estados.Jugando
                    : ronda.Mazo.CartasRestantes > 0 ? RondaEscoba.Estados.Repartiendo
                    : RondaEscoba.Estados.MazoTerminado, ronda.Estado);
            }

            // The first deal uses 10 cards. The other 30 go out six per deal, which gives 5 calls
            // to RepartirMano.
            Assert.Equal(5, repartos);
            ronda.LevantarUltimasCartas();
            // Union keeps distinct cards, so a count of 40 shows that every card of the deck ended
            // up in one of the two taken piles.
            Assert.Equal(40, j1.MazoJugador.CartasMazo.Union(j2.MazoJugador.CartasMazo).Count());
        }

        [Fact]
        public void HacerJugada_RechazaJugadorMesaQuinceYManoSinCambiarNada()
        {
            var juego = NuevoJuego();
            var p = juego.Partida;
            var cuatro = new Carta(4, Palo.Copa);
            // J1 holds a 7 and a 4, and the table holds a 5 and a 3, so only 7 + 5 + 3 reaches 15.
            Poner(p.Jugador1.CartasMano, Siete, cuatro);
            Poner(p.Ronda.CartasMesa, Cinco, Tres);

            // Every rejected play must throw and leave the turn, J1's two cards and the two table
            // cards untouched.
            void Rechaza(JugadorEscoba jugador, JugadaEscoba jugada, string mensaje)
            {
                Assert.Contains(mensaje, Assert.Throws<Exception>(() => juego.HacerJugada(jugador, jugada)).Message);
                Assert.Same(p.Jugador1, p.Ronda.JugadorActual);
                Assert.Equal(2, p.Jugador1.CartasMano.Count);
                Assert.Equal(2, p.Ronda.CartasMesa.Count);
            }

            Rechaza(p.Jugador2, new JugadaEscobaTirar(p.Jugador2.CartasMano[0]), "Jugador Incorrecto");
            // The 3 de Oro has the same number as the table's 3 de Copa, but it is not on the
            // table.
            Rechaza(p.Jugador1, new JugadaEscobaLevantar(Siete, Lista(Cinco, new Carta(3, Palo.Oro))), "NO Se encuentra en la Mesa");
            // 4 + 5 + 3 = 12.
            Rechaza(p.Jugador1, new JugadaEscobaLevantar(cuatro, Lista(Cinco, Tres)), "No Suman 15");
            // The 7 de Copa matches the hand's 7 by number only, since J1 holds the 7 de Basto.
            Rechaza(p.Jugador1, new JugadaEscobaLevantar(new Carta(7, Palo.Copa), Lista(Cinco, Tres)), "No Existe");
        }

        [Fact]
        public void Ronda_CuentaEscobaAlVaciarLaMesaYDaLoQueQuedaAlUltimoEnLevantar()
        {
            var juego = NuevoJuego();
            var p = juego.Partida;
            var seis = new Carta(6, Palo.Basto);
            var uno = new Carta(1, Palo.Copa);
            Poner(p.Jugador1.CartasMano, Siete, uno);
            Poner(p.Jugador2.CartasMano, MazoEscoba.OnceCopa, MazoEscoba.SieteOro);
            Poner(p.Ronda.CartasMesa, Cinco, Tres, seis);

            // 7 + 5 + 3 = 15 leaves the 6 on the table, so this is no escoba. Next, the 11 (worth
            // 9) + 6 = 15 empties the table and counts one escoba for J2.
            juego.HacerJugada(p.Jugador1, new JugadaEscobaLevantar(Siete, Lista(Cinco, Tres)));
            Assert.Equal(0, p.Jugador1.MazoJugador.CantidadEscobas);
            Assert.Equal("Levantaste 5 de Espada , 3 de Copa con el 7 de Basto", juego.UltimaJugadaRealizada.Values.Last());
            juego.HacerJugada(p.Jugador2, new JugadaEscobaLevantar(MazoEscoba.OnceCopa, Lista(seis)));
            Assert.Equal(1, p.Jugador2.MazoJugador.CantidadEscobas);
            juego.HacerJugada(p.Jugador1, new JugadaEscobaTirar(uno));
            juego.HacerJugada(p.Jugador2, new JugadaEscobaTirar(MazoEscoba.SieteOro));
            // Both hands are empty after the two throws while the deck still has cards, so the
            // round waits for a deal.
            Assert.Equal(RondaEscoba.Estados.Repartiendo, p.Ronda.Estado);

            // J2 took cards last, so the 1 and the 7 de Oro left on the table join J2's two taken
            // cards, making 4.
            p.Ronda.LevantarUltimasCartas();
            Assert.Empty(p.Ronda.CartasMesa);
            Assert.Equal(4, p.Jugador2.MazoJugador.CartasMazo.Count);

            juego.TerminarRonda();
            // The score reads J1-J2.
            Assert.Equal("0-4", p.Anotador.ToString());
            Assert.Equal(PartidaEscoba.Estados.RondaTerminada, p.Estado);
            Assert.Same(p.Jugador2, p.JugadorMano);
        }

        [Fact]
        public void JuegoEscoba_GuardaLaJugadaAnteriorYLaUltima()
        {
            // UltimaJugadaRealizada keeps only two keys. After the first throw they are the Ronda
            // Iniciada entry and the new one, and each later play pushes out the older key.
            var juego = NuevoJuego();
            var anterior = "Ronda Iniciada";
            for (int i = 0; i < 3; i++)
            {
                var jugador = juego.Partida.Ronda.JugadorActual;
                var carta = jugador.CartasMano[0];
                juego.HacerJugada(jugador, new JugadaEscobaTirar(carta));
                var ultima = juego.UltimaJugadaRealizada.Keys.Last();
                Assert.EndsWith(" " + carta, ultima);
                Assert.Equal(new[] { anterior, ultima }, juego.UltimaJugadaRealizada.Keys);
                anterior = ultima;
            }
        }

        [Fact]
        public void ResolverJugada_PrefiereSieteDeOroALimpiarLaMesaYEstoAMasOros()
        {
            // siete de oro + 10 (8) frente a 4 + 10 + 3, que deja la mesa vacía
            var diez = MazoEscoba.DiezEspada;
            var conSiete = Levanta(Lista(new Carta(4, Palo.Copa), MazoEscoba.SieteOro), Lista(diez, Tres));
            Assert.Equal(MazoEscoba.SieteOro, conSiete.CartaMano);
            Assert.Equal(new[] { diez }, conSiete.CartasMesa);

            // 11 de oro + 6 (un oro) frente a 5 + 6 + 4, que deja la mesa vacía
            var seis = new Carta(6, Palo.Basto);
            var cuatro = new Carta(4, Palo.Espada);
            var limpia = Levanta(Lista(MazoEscoba.OnceOro, Cinco), Lista(seis, cuatro));
            Assert.Equal(Cinco, limpia.CartaMano);
            // CartasMesa is compared as a sequence, so the order of the taken cards matters as
            // well.
            Assert.Equal(new[] { seis, cuatro }, limpia.CartasMesa);
        }

        [Fact]
        public void ResolverJugada_TiraUnaCartaDeLaManoSiNoHayQuince()
        {
            var mano = Lista(MazoEscoba.DiezEspada, MazoEscoba.OnceCopa, MazoEscoba.DoceBasto);

            foreach (var mesa in new[] { Lista(MazoEscoba.DoceOro), Lista() })
            {
                // Against a lone 12 (worth 10), the hand's values 8, 9 and 10 give 18, 19 and 20,
                // and an empty table offers nothing. A throw is the only choice, so the test only
                // requires that the thrown card comes from the hand.
                var jugada = Assert.IsType<JugadaEscobaTirar>(Ia.ResolverJugada(mano, mesa, 0, 0));
                Assert.Contains(jugada.CartaMano, mano);
            }
        }

        [Fact]
        public void ResolverJugada_NoTiraElSieteDeOroSiTieneOtraCarta()
        {
            // la mesa suma 18 y no hay quince: el siete de oro queda aunque lo demás sea oro, o sotas
            var mesa = Lista(MazoEscoba.OnceCopa, MazoEscoba.OnceBasto);
            var unoOro = new Carta(1, Palo.Oro);

            // Each hand card with one 11 (worth 9): 7 + 9 = 16, 1 + 9 = 10, 2 + 9 = 11. No single
            // card reaches 15.
            var conOros = Assert.IsType<JugadaEscobaTirar>(Ia.ResolverJugada(Lista(MazoEscoba.SieteOro, unoOro, new Carta(2, Palo.Oro)), mesa, 0, 0));
            Assert.Equal(unoOro, conOros.CartaMano);
            // Each 10 is worth 8, and 8 + 9 = 17, so again no take exists.
            var conSotas = Assert.IsType<JugadaEscobaTirar>(Ia.ResolverJugada(Lista(MazoEscoba.SieteOro, MazoEscoba.DiezCopa, MazoEscoba.DiezBasto), mesa, 0, 0));
            Assert.Equal(MazoEscoba.DiezCopa, conSotas.CartaMano);
        }
    }
}
