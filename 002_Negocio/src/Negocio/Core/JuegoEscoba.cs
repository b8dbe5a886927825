using EscobaDe15.Negocio.IA;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EscobaDe15.Negocio.Core
{
    public class JuegoEscoba
    {
        public PartidaEscoba Partida { get; private set; }

        /// <summary>
        /// Método que me permite saber cuál fue la última jugada realizada para informarle al jugador
        /// y manejar puntos en particular de la interfaz (por ejemplo, que el jugador sepa que hubo una escoba).
        /// </summary>
        public Dictionary<string, string> UltimaJugadaRealizada { get; private set; }

        public IInteligenciaEscoba Inteligencia { get; private set; }

        /// <summary>
        /// Manejador principal del juego. Expone todas las capacidades del Modelo para la 
        /// interfaz
        /// </summary>
        /// <param name="inteligencia">Clase Interfaz necesaria para desarrollar las capacidades de la PC</param>
        public JuegoEscoba(IInteligenciaEscoba inteligencia)
        {
            Partida = new PartidaEscoba("Usuario", "PC");
            Inteligencia = inteligencia;
        }

        /// <summary>
        /// Método que permite hacer que un jugador en particular realice la jugada.
        /// Además almacena una variable para saber cuál fue la última jugada realizada
        /// </summary>
        /// <param name="Jugador">Jugador al que se le va a <u>intentar</u> hacer realizar la jugada</param>
        /// <param name="Jugada">Jugada que puede Tirar o Levantar</param>
        public void HacerJugada(JugadorEscoba Jugador, JugadaEscoba Jugada)
        {
            if (Partida == null)
                throw new Exception("No Hay Partida!");

            if (Partida.Estado == PartidaEscoba.Estados.JugandoRonda)
            {
                KeyValuePair<string, string> jugadaRealizada = Partida.Ronda.HacerJugada(Jugador, Jugada);
                if (UltimaJugadaRealizada.Count > 1)
                {
                    string clave = UltimaJugadaRealizada.Last().Key;
                    string valor = UltimaJugadaRealizada.Last().Value;

                    UltimaJugadaRealizada = new Dictionary<string, string>();
                    UltimaJugadaRealizada.Add(clave, valor);

                }
                UltimaJugadaRealizada.Add(jugadaRealizada.Key, jugadaRealizada.Value);
            }
            else
                throw new Exception("Ronda no Iniciada o Partida/Ronda Terminada!");
        }

        /// <summary>
        /// Reparte una nueva mano a los jugadores
        /// </summary>
        public void RepartirMano()
        {
            Partida.Ronda.RepartirMano();
            if (Partida.Ronda.Mazo.CartasRestantes == 0)
            {
                UltimaJugadaRealizada.Add("Ultima Mano", "Ultima Mano");
            }
        }

        /// <summary>
        /// Me sirve para preguntarle al Modelo si es el turno del Jugador 1 (el jugador humano)
        /// o del Jugador 2 (La PC)
        /// </summary>
        /// <returns>true si el jugador es el humano; false si el jugador es la PC</returns>
        public bool EsTurnoDelJugadorHumano()
        {
            if (this.Partida != null && this.Partida.Ronda != null &&
                this.Partida.Ronda.JugadorActual == Partida.Jugador1)
                return true;
            else return false;
        }

        /// <summary>
        /// Método Interfaz que permite hacer Invocar a la Partida para que inice una ronda
        /// y de esa forma se calculen los distintos estados
        /// </summary>
        public void IniciarRonda()
        {
            if (Partida.Estado == PartidaEscoba.Estados.PartidaIniciada || Partida.Estado == PartidaEscoba.Estados.RondaTerminada)
            {
                UltimaJugadaRealizada = new Dictionary<string, string>();
                UltimaJugadaRealizada.Add("Ronda Iniciada", "Se ha iniciado una nueva ronda");
                Partida.IniciarRonda();
            }
        }

        /// <summary>
        /// Método Interfaz que informa a la Partida que la ronda terminó para calcular resultados
        /// y hacer las acciones que correspondan de acuerdo al estado que quede
        /// </summary>
        public void TerminarRonda()
        {
            if (Partida.Ronda.Estado == RondaEscoba.Estados.Terminada)
                Partida.TerminarRonda();
            else
                throw new Exception("Ronda en Juego!");
        }

    }
}
