/*
 * Unit-tests the card, deck, round scoring and scoreboard classes, with no game or device
 * involved. The tests build cards and decks directly, fill players' taken piles by hand to get a
 * known round result, and load scores from strings to check who wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using JuegosCartas.Clases;
using EscobaDe15.Negocio.Core;

// Todos los mazos comparten un Random estático: las pruebas no corren en paralelo.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EscobaDe15.Tests
{
    public class ReglasTests
    {
        private static List<Carta> Lista(params Carta[] cartas)
        {
            return new List<Carta>(cartas);
        }

        [Theory]
        [InlineData(0, Palo.Espada)]
        [InlineData(-1, Palo.Oro)]
        [InlineData(13, Palo.Copa)]
        public void Carta_RechazaNumerosFueraDeRango(int numero, Palo palo)
        {
            // Assert.Throws<Exception> requires exactly the base Exception type, not a subclass.
            Assert.Throws<Exception>(() => new Carta(numero, palo));
        }

        [Fact]
        public void Carta_AceptaElComodinYTomaElNumeroComoValorPorDefecto()
        {
            Assert.Equal(0, new Carta(0, Palo.Comodin).Numero);
            Assert.Equal(12, new Carta(12, Palo.Basto).Valor);
            // A third argument sets a Valor that differs from the number.
            Assert.Equal(10, new Carta(12, Palo.Oro, 10).Valor);
            // The 10 de Oro built with value 8 equals the deck's DiezOro.
            Assert.Equal(MazoEscoba.DiezOro, new Carta(10, Palo.Oro, 8));
        }

        [Fact]
        public void MazoEscoba_TieneCuarentaCartasY10_11_12Valen8_9_10()
        {
            var cartas = new MazoEscoba().Cartas;

            // A distinct count of 40 means no card appears twice.
            Assert.Equal(40, cartas.Distinct().Count());
            Assert.All(cartas.GroupBy(c => c.Palo), g => Assert.Equal(10, g.Count()));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 10, 11, 12 }, cartas.Select(c => c.Numero).Distinct().OrderBy(n => n));
            // Numbers up to 7 are worth their number, and 10, 11 and 12 are worth 8, 9 and 10.
            Assert.All(cartas, c => Assert.Equal(c.Numero <= 7 ? c.Numero : c.Numero - 2, c.Valor));
        }

        [Fact]
        public void RepartirCartas_SacaLasCartasDelMazoYFallaSinCantidadValida()
        {
            var mazo = new Mazo(Mazo.ModoMazo.CuarentaCartas);

            // Asking for 0 cards, or for more than the 40 in the deck, throws.
            Assert.Throws<Exception>(() => mazo.RepartirCartas(0));
            Assert.Throws<Exception>(() => mazo.RepartirCartas(41));
            var repartidas = mazo.RepartirCartas(38);
            Assert.Equal(2, mazo.CartasRestantes);
            Assert.Empty(repartidas.Intersect(mazo.Cartas));
            // Only 2 cards remain, so a request for 3 throws.
            Assert.Throws<Exception>(() => mazo.RepartirCartas(3));
        }

        [Fact]
        public void RepartirCartas_ConValidacionNuncaSumaMultiploDe15()
        {
            var mazo = new MazoEscoba();
            for (int i = 0; i < 300; i++)
            {
                // The dealt cards are put back on every pass, so each draw starts from 40 and
                // leaves 36. Four values add up to at most 40, so none of 300 random draws may
                // total 15 or 30.
                var repartidas = mazo.RepartirCartas(4, ValidarQueNoSumen15: true);
                Assert.NotEqual(0, repartidas.SumarValores() % 15);
                Assert.Equal(36, mazo.CartasRestantes);
                mazo.Cartas.AddRange(repartidas);
            }
        }

        [Fact]
        public void ResultadoRonda_SumaEscobasVeloSietesOrosYCartas()
        {
            var j1 = new JugadorEscoba("J1", true);
            var j2 = new JugadorEscoba("J2", false);
            // J1 takes the 7 de Espada, the 7 de Basto and the 1 and 2 de Oro in three calls
            // flagged true: two sevens, two oros and four cards. J2 takes the 7 de Oro and the 3
            // de Oro in one call flagged true, plus three copas flagged false: one seven, two oros
            // and five cards.
            j1.MazoJugador.SumarCartas(Lista(new Carta(7, Palo.Espada), new Carta(1, Palo.Oro)), true);
            j1.MazoJugador.SumarCartas(Lista(new Carta(7, Palo.Basto)), true);
            j1.MazoJugador.SumarCartas(Lista(new Carta(2, Palo.Oro)), true);
            j2.MazoJugador.SumarCartas(Lista(MazoEscoba.SieteOro, new Carta(3, Palo.Oro)), true);
            j2.MazoJugador.SumarCartas(Lista(new Carta(4, Palo.Copa), new Carta(5, Palo.Copa), new Carta(6, Palo.Copa)), false);

            var resultado = new ResultadoRonda(j1, j2);

            // J1 lacks the 7 de Oro, J1's two sevens beat one, two oros each is a tie (hence
            // null), and J2 has more cards.
            Assert.False(resultado.SieteDeVeloJugador1);
            Assert.True(resultado.GanaSetentaJugador1);
            Assert.Null(resultado.GanaOrosJugador1);
            Assert.False(resultado.GanaCartasJugador1);
            // J1 scores 3, matching its three true-flagged takes, plus the setenta. J2 scores 1,
            // plus the siete de velo, plus the cards.
            Assert.Equal(3 + 1, resultado.PuntosTotalesRondaJugador1);
            Assert.Equal(1 + 1 + 1, resultado.PuntosTotalesRondaJugador2);
            // Players with empty piles make ResultadoRonda throw.
            Assert.Throws<Exception>(() => new ResultadoRonda(new JugadorEscoba("A", true), new JugadorEscoba("B", false)));
        }

        [Theory]
        [InlineData("20-20", 0)]
        [InlineData("21-21", 1)]
        [InlineData("21-20", 1)]
        [InlineData("20-21", 2)]
        [InlineData("21-22", 2)]
        [InlineData("22-22", 1)]
        [InlineData("23-25", 2)]
        public void VerificarGanador_GanaQuienLlegaA21ConMasPuntos(string marcador, int ganador)
        {
            var partida = new PartidaEscoba("J1", "J2");
            // The score is J1-J2. Below 21 nobody wins. From 21 up, the higher score wins, and a
            // tie goes to J1, as in 21-21 and 22-22.
            partida.Anotador.FromString(marcador);

            var esperado = ganador == 1 ? partida.Jugador1 : ganador == 2 ? partida.Jugador2 : null;
            Assert.Same(esperado, partida.VerificarGanador());
        }

        [Fact]
        public void Anotador_AcumulaYPasaAStringEnAmbosSentidos()
        {
            var anotador = new Anotador();
            // Points accumulate per player: 3 + 4 = 7 and 5 + 0 = 5.
            anotador.AnotarPuntos(3, 5);
            anotador.AnotarPuntos(4, 0);
            Assert.Equal("7-5", anotador.ToString());

            // FromString replaces the totals instead of adding to them, so 7-5 becomes 12-19
            // rather than 19-24.
            anotador.FromString("12-19");
            Assert.Equal(new[] { 12, 19 }, new[] { anotador.PuntosJugador1, anotador.PuntosJugador2 });
        }
    }
}
