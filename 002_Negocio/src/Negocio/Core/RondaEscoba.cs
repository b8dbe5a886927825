using JuegosCartas.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EscobaDe15.Negocio.Core
{
    public class RondaEscoba
    {
        /// <summary>
        /// A través de esta variable se pueden consultar los datos de una ronda (por ejemplo,
        /// quién fue el ganador de la ronda, etc.)
        /// </summary>
        public ResultadoRonda Resultado { get; private set; }

        /// <summary>
        /// Variable que me permite saber a la interfaz cuál es el jugador que se encuentra
        /// jugando para, por ejemplo, deshabilitar el botón de tirar a la mesa porque es el turno de la PC.
        /// </summary>
        public JugadorEscoba JugadorActual { get; private set; }

        /// <summary>
        /// Variable que referencia quién fue el último jugador en levantar algo de la mesa.
        /// Al finalizar la ronda se le asignarán los puntos que se encuentran en la mesa.
        /// </summary>
        public JugadorEscoba UltimoEnLevantar { get; private set; }
        /// <summary>
        /// Estado actual de la ronda
        /// </summary>
        public Estados Estado { get; private set; }

        /// <summary>
        /// Listado de las cartas que se encuentran en la mesa
        /// </summary>
        public List<Carta> CartasMesa { get; private set; }

        /// <summary>
        /// Referencia el objeto mazo a partir del cual se repartirán las cartas de la mesa
        /// y la mano de cada jugador a través de su métod interno RepartirCartas();
        /// </summary>
        public MazoEscoba Mazo { get; private set; }

        private readonly PartidaEscoba Partida;

        public RondaEscoba(PartidaEscoba Partida)
        {
            this.Resultado = null;
            this.Mazo = new MazoEscoba();
            this.Partida = Partida;
            this.CartasMesa = new List<Carta>();
            this.Estado = Estados.Repartiendo;

            // reinicio los jugadores para asumir un nuevo estado
            Partida.Jugador1.ReiniciarJugador();
            Partida.Jugador2.ReiniciarJugador();
        }

        /// <summary>
        /// Reparte las cartas iniciales a los jugadores y a la mesa y pone el estado en jugando
        /// </summary>
        internal void IniciarRonda()
        {
            Partida.Jugador1.CartasMano.AddRange(this.Mazo.RepartirCartas(3, ValidarQueNoSumen15: false));
            Partida.Jugador2.CartasMano.AddRange(this.Mazo.RepartirCartas(3, ValidarQueNoSumen15: false));
            // Only the opening table deal asks the deck to avoid summing 15; the hands have no
            // such check.
            CartasMesa.AddRange(this.Mazo.RepartirCartas(4, ValidarQueNoSumen15: true));
            JugadorActual = Partida.JugadorMano;
            UltimoEnLevantar = null;

            Estado = Estados.Jugando;
        }

        /// <summary>
        /// Método invocado para realizar una jugada (tirar o levantar figuras de la mesa)
        /// </summary>
        /// <param name="Jugador">Jugador que está realizando la jugada</param>
        /// <param name="Jugada">Jugada que se pretende hacer un método que es tanto levantar como
        /// tirar una carta a la mesa</param>
        internal KeyValuePair<string, string> HacerJugada(JugadorEscoba Jugador, JugadaEscoba Jugada)
        {
            // The key is a short summary and the value a longer description. The wording uses
            // "Vos" for Jugador1 and "El" for the other player.
            KeyValuePair<string, string> jugadaRealizada = new KeyValuePair<string, string>();

            if (Jugador == null)
                throw new Exception("Jugador No puede ser Nulo");

            // Only the player whose turn it is may play.
            if (Jugador != JugadorActual)
                throw new Exception("Jugador Incorrecto: " + Jugador);

            if (Jugada == null)
                throw new Exception("Jugada No puede ser Nula");

            if (Jugada is JugadaEscobaTirar)
            {
                jugadaRealizada = this.ProcesarTirar(Jugador, Jugada as JugadaEscobaTirar);
            }
            else if (Jugada is JugadaEscobaLevantar)
            {
                jugadaRealizada = this.ProcesarLevantar(Jugador, Jugada as JugadaEscobaLevantar);
            }

            // The turn passes only after a play succeeds. Any exception thrown above leaves
            // JugadorActual unchanged.
            if (JugadorActual == Partida.Jugador1)
                JugadorActual = Partida.Jugador2;
            else
                JugadorActual = Partida.Jugador1;


            // This runs after the turn switch. Repartiendo tells the caller to call RepartirMano;
            // MazoTerminado means it should call LevantarUltimasCartas next.
            if (Partida.Jugador1.CartasMano.Count == 0 && Partida.Jugador2.CartasMano.Count == 0)
            {
                // hay que repartir mas cartas de la mano
                if (Mazo.CartasRestantes > 0)
                {
                    this.Estado = Estados.Repartiendo;
                }
                else
                {
                    Estado = Estados.MazoTerminado;
                }
            }

            return jugadaRealizada;
        }

        public void LevantarUltimasCartas()
        {
            if (CartasMesa.Count > 0)
            {
                // Cards still on the table go to the last player who picked up.
                UltimoEnLevantar.MazoJugador.CartasMazo.AddRange(CartasMesa);
                CartasMesa.Clear();
            }

            // The result is built after the leftover cards are moved, so it counts them.
            Resultado = new ResultadoRonda(Partida.Jugador1, Partida.Jugador2);

            Estado = Estados.Terminada;
        }

        private KeyValuePair<string, string> ProcesarLevantar(JugadorEscoba Jugador, JugadaEscobaLevantar jugadaEscobaLevantar)
        {
            // Every check runs before anything is removed, so a rejected pickup leaves the hand
            // and the table unchanged.
            foreach (Carta item in jugadaEscobaLevantar.CartasMesa)
            {
                if (!CartasMesa.ContieneCarta(item))
                    throw new Exception("La Carta " + item + " a Levantar NO Se encuentra en la Mesa");
            }

            if (!Jugador.CartasMano.Contains(jugadaEscobaLevantar.CartaMano))
                throw new Exception("El " + jugadaEscobaLevantar.CartaMano + " No Existe en la mano del jugador: " + Jugador.Nombre);

            if (jugadaEscobaLevantar.JugadaValida())
            {
                Jugador.CartasMano.Remove(jugadaEscobaLevantar.CartaMano);
                foreach (Carta item in jugadaEscobaLevantar.CartasMesa)
                {
                    CartasMesa.Remove(item);
                }

                // This is an escoba only if the pickup emptied the table. The flag goes to the
                // player's pile, and the escoba is counted for the round.
                bool escoba = CartasMesa.Count == 0;
                // The player's pile receives the hand card together with the table cards it picked
                // up.
                List<Carta> Cartas = new List<Carta>() { jugadaEscobaLevantar.CartaMano };
                Cartas.AddRange(jugadaEscobaLevantar.CartasMesa);
                Jugador.MazoJugador.SumarCartas(Cartas, escoba);
                UltimoEnLevantar = Jugador;

                if (escoba)
                    Jugador.EscobasEnRonda++;

                KeyValuePair<string, string> jugada = new KeyValuePair<string, string>();
                if (CartasMesa.Count == 0)
                {
                    if (Jugador == Partida.Jugador1)
                        jugada = new KeyValuePair<string, string>("Hiciste una escoba con el " + jugadaEscobaLevantar.CartaMano, "Vos hiciste una escoba con tu " + jugadaEscobaLevantar.CartaMano + " y el " + jugadaEscobaLevantar.CartasMesa.Nombres());
                    else
                        jugada = new KeyValuePair<string, string>("El hizo una escoba con el " + jugadaEscobaLevantar.CartaMano, "El hizo una escoba con su " + jugadaEscobaLevantar.CartaMano + " y el " + jugadaEscobaLevantar.CartasMesa.Nombres() + " de la mesa");
                }
                else
                {
                    string palabraCarta = (jugadaEscobaLevantar.CartasMesa.Count == 1 ? " carta " : " cartas ");

                    if (Jugador == Partida.Jugador1)
                    {
                        String clave = "Vos levantaste " + jugadaEscobaLevantar.CartasMesa.Count + palabraCarta + "con el " + jugadaEscobaLevantar.CartaMano;
                        jugada = new KeyValuePair<string, string>(clave, "Levantaste " + jugadaEscobaLevantar.CartasMesa.Nombres() + " con el " + jugadaEscobaLevantar.CartaMano);
                    }
                    else
                    {
                        String clave = "El levantó " + jugadaEscobaLevantar.CartasMesa.Count + palabraCarta + "con el " + jugadaEscobaLevantar.CartaMano;
                        jugada = new KeyValuePair<string, string>(clave, "El levantó " + jugadaEscobaLevantar.CartasMesa.Nombres() + " con el " + jugadaEscobaLevantar.CartaMano);
                    }

                }

                return jugada;
            }
            else throw new Exception("Jugada Inválida, No Suman 15");
        }

        private KeyValuePair<string, string> ProcesarTirar(JugadorEscoba Jugador, JugadaEscobaTirar jugadaEscobaTirar)
        {
            if (jugadaEscobaTirar == null)
                throw new Exception("Jugada Inválida, debe seleccionar una carta de la mano!");

            if (!Jugador.CartasMano.Contains(jugadaEscobaTirar.CartaMano))
                throw new Exception("La carta " + jugadaEscobaTirar.CartaMano + " a Tirar No Existe en las cartas del jugador " + Jugador);

            // A throw needs no sum check. The card simply moves from the hand to the table.
            Jugador.CartasMano.Remove(jugadaEscobaTirar.CartaMano);
            this.CartasMesa.Add(jugadaEscobaTirar.CartaMano);

            KeyValuePair<string, string> jugada = new KeyValuePair<string, string>();
            if (Jugador == Partida.Jugador1)
                jugada = new KeyValuePair<string, string>("Vos tiraste el " + jugadaEscobaTirar.CartaMano, "Vos tiraste el " + jugadaEscobaTirar.CartaMano + " a la mesa");
            else
                jugada = new KeyValuePair<string, string>("El tiró el " + jugadaEscobaTirar.CartaMano, "El tiró el " + jugadaEscobaTirar.CartaMano + " a la mesa");

            return jugada;
        }

        internal void RepartirMano()
        {
            var numeroCartas = 3;
            // The last deal hands out two cards each instead of three; for example, with 4 cards
            // left, each player gets 2.
            if (this.Mazo.CartasRestantes < 6)
                numeroCartas--;

            Partida.Jugador1.CartasMano.AddRange(this.Mazo.RepartirCartas(numeroCartas, ValidarQueNoSumen15: false));
            Partida.Jugador2.CartasMano.AddRange(this.Mazo.RepartirCartas(numeroCartas, ValidarQueNoSumen15: false));
            // Each new deal gives the first turn back to JugadorMano, whoever played last.
            JugadorActual = Partida.JugadorMano;

            Estado = Estados.Jugando;
        }

        public override string ToString()
        {
            return string.Format("JUGADOR_ACTUAL={0}|CARTAS_MESA={1}", JugadorActual, CartasMesa.Nombres());
        }

        /// <summary>
        /// A round goes Repartiendo, then Jugando, alternating between the two while the deck
        /// lasts, then MazoTerminado and finally Terminada.
        /// </summary>
        public enum Estados
        {
            Repartiendo = 0,
            Jugando = 1,
            MazoTerminado = 2,
            Terminada = 3
        }
    }
}
