/*
 * Keeps a running score for two players and round-trips it through a "P1-P2" text form.
 * AnotarPuntos accumulates deltas, ToString writes the pair, and FromString overwrites both totals
 * from such a string.
 */
using System;

namespace JuegosCartas.Clases
{
    public class Anotador
    {
        public Int32 PuntosJugador1 { get; private set; }
        public Int32 PuntosJugador2 { get; private set; }

        public Anotador()
        {
            this.PuntosJugador1 = 0;
            this.PuntosJugador2 = 0;
        }

        /// <summary>
        /// Adds the given deltas instead of replacing the totals, so AnotarPuntos(3, 0) on a 10-4
        /// score gives 13-4.
        /// </summary>
        public void AnotarPuntos(Int32 Jugador1, Int32 Jugador2)
        {
            this.PuntosJugador1 += Jugador1;
            this.PuntosJugador2 += Jugador2;
        }

        public override string ToString()
        {
            return PuntosJugador1.ToString() + "-" + PuntosJugador2.ToString();
        }

        /// <summary>
        /// Expects at least two '-'-separated parts, for example "12-7" gives 12 and 7; Int32.Parse
        /// throws on a non-numeric part.
        /// </summary>
        public void FromString(string record)
        {
            string[] puntajestr = record.Split(new char[] { '-' });
            PuntosJugador1 = Int32.Parse(puntajestr[0]);
            PuntosJugador2 = Int32.Parse(puntajestr[1]);
        }


    }
}
