using JuegosCartas.Clases;

namespace EscobaDe15.Negocio.Core
{
    public class PartidaEscoba
    {
        public Anotador Anotador { get; private set; }

        public Estados Estado { get; private set; }

        /// <summary>
        /// Variable que contiene la lógica de la ronda en curso, es decir,
        /// a través de esta variable puedo saber todo tipo de información relacionada con la
        /// ronda, los mazos, etc.
        /// </summary>
        public RondaEscoba Ronda { get; private set; }

        /// <summary>
        /// Variable que hace referencia al jugador 1 (Tomado como el jugador humano)
        /// </summary>
        public JugadorEscoba Jugador1 { get; private set; }

        /// <summary>
        /// Variable que hace referencia al jugador 2 (Tomado como el jugador <u>físico</u>
        /// (que en este caso es una máquina, PC)
        /// </summary>
        public JugadorEscoba Jugador2 { get; private set; }

        public JugadorEscoba GanadorPartida { get; private set; }

        public JugadorEscoba JugadorMano { get; set; }
        public PartidaEscoba(string NombreJugador1, string NombreJugador2)
        {
            Jugador1 = new JugadorEscoba(NombreJugador1, true);
            Jugador2 = new JugadorEscoba(NombreJugador2, false);

            Anotador = new Anotador();
            Estado = Estados.PartidaIniciada;

            JugadorMano = Jugador1;
        }

        /// <summary>
        /// Método Interno que permite que las interfaces comiencen a leer un nuevo
        /// objeto ronda para obtener información de lo sucedido en el mismo.
        /// Luego se invoca al método de inicio de la ronda en si y se pasa el estado de la partida
        /// para esperar la acción del jugador de tirar la carta
        /// </summary>
        internal void IniciarRonda()
        {
            Ronda = new RondaEscoba(this);
            Ronda.IniciarRonda();
            Estado = Estados.JugandoRonda;
        }

        internal void TerminarRonda()
        {
            Anotador.AnotarPuntos(this.Ronda.Resultado.PuntosTotalesRondaJugador1, this.Ronda.Resultado.PuntosTotalesRondaJugador2);
            Ronda = null;

            // Verifico si hay ganador
            GanadorPartida = VerificarGanador();

            // Establezco el estado
            if (GanadorPartida != null)
                Estado = Estados.PartidaTerminada;
            else
            {
                Estado = Estados.RondaTerminada;
                if (JugadorMano == Jugador1)
                    JugadorMano = Jugador2;
                else
                    JugadorMano = Jugador1;
            }
        }

        /// <summary>
        /// Método Interno que verifica si la partida terminó y busca al ganador de la partida
        /// o no terminó y no busco al ganador de la partida
        /// </summary>
        /// <returns>Null si no hay ganador de la partida, un jugador si hay ganador de la partida</returns>
        public JugadorEscoba VerificarGanador()
        {
            JugadorEscoba _Ganador = null;

            // empate 21 y 21 : gana el Jugador 1
            if (Anotador.PuntosJugador1 == 21 && Anotador.PuntosJugador2 == 21)
                _Ganador = Jugador1;
            else
            {
                // gana el Jugador 1
                if (Anotador.PuntosJugador1 >= 21 && Anotador.PuntosJugador2 <= 21)
                    _Ganador = Jugador1;
                else if (Anotador.PuntosJugador1 >= 21 && Anotador.PuntosJugador2 > 21 && Anotador.PuntosJugador1 >= Anotador.PuntosJugador2)
                    _Ganador = Jugador1;

                // gana el Jugador 2
                if (Anotador.PuntosJugador2 >= 21 && Anotador.PuntosJugador1 < 21)
                    _Ganador = Jugador2;

                if (Anotador.PuntosJugador2 > 21 && Anotador.PuntosJugador1 <= 21)
                    _Ganador = Jugador2;

                if (Anotador.PuntosJugador2 > 21 && Anotador.PuntosJugador1 > 21 && Anotador.PuntosJugador2 > Anotador.PuntosJugador1)
                    _Ganador = Jugador2;
            }
            return _Ganador;
        }
        
        public override string ToString()
        {
            return string.Format("JUGADORES:{0}-{1}|PUNTOS={2}|ESTADO={3}|GANADOR={4}", Jugador1.Nombre, Jugador2.Nombre, this.Anotador, this.Estado, (GanadorPartida != null) ? GanadorPartida.ToString() : string.Empty);
        }

        public enum Estados
        {
            PartidaIniciada = 0,
            JugandoRonda = 1,
            RondaTerminada = 2,
            PartidaTerminada = 3
        }
    }
}
