/*
 * Builds a Spanish-suited deck whose size depends on ModoMazo and deals random cards out of it by
 * removing them. CuarentaCartas yields 40 cards (4 suits × 1–7, plus 4 × 10–12). CincuentaCartas
 * adds 8 and 9 per suit for 48, and CincuentaYdosCartas adds two Comodin cards for 50. Cartas
 * shrinks with every deal, and CartasRestantes reports what is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JuegosCartas.Clases
{
    public class Mazo
    {
        private ModoMazo Modo { set { this.modo = value; } }
        public List<Carta> Cartas { get; private set; }

        private ModoMazo modo;
        /// <summary>
        /// Static and re-seeded from the current millisecond by every constructor, so all decks
        /// share the generator from the most recent construction.
        /// </summary>
        private static Random random;

        public enum ModoMazo
        {
            CuarentaCartas,
            CincuentaCartas,
            CincuentaYdosCartas
        }

        public Mazo(ModoMazo Modo)
        {
            random = new Random(DateTime.Now.Millisecond);
            this.Modo = Modo;

            this.Cartas = new List<Carta>();

            Palo palos;
            Int32 numeros;

            for (palos = Palo.Espada; palos <= Palo.Copa; palos++)
            {
                for (numeros = 1; numeros <= 7; numeros++)
                {
                    this.Cartas.Add(new Carta(numeros, palos));
                }
            }

            for (palos = Palo.Espada; palos <= Palo.Copa; palos++)
            {
                for (numeros = 10; numeros <= 12; numeros++)
                {
                    this.Cartas.Add(new Carta(numeros, palos));
                }
            }

            if(Modo == ModoMazo.CincuentaCartas || Modo == ModoMazo.CincuentaYdosCartas)
            {
                for (palos = Palo.Espada; palos <= Palo.Copa; palos++)
                {
                    for (numeros = 8; numeros <= 9; numeros++)
                    {
                        this.Cartas.Add(new Carta(numeros, palos));
                    }
                }

                if (Modo == ModoMazo.CincuentaYdosCartas)
                {
                    this.Cartas.Add(new Carta(0, Palo.Comodin));
                    this.Cartas.Add(new Carta(0, Palo.Comodin));
                }
            }
        }

        /// <summary>
        /// Each draw picks a random index among the remaining cards and removes it, so a card is
        /// dealt at most once per deck. With ValidarQueNoSumen15, a hand whose SumarValores total
        /// is a multiple of 15 (for example 15 or 30) goes back onto the end of the deck. Then a
        /// new hand is dealt recursively, with no retry limit.
        /// </summary>
        public List<Carta> RepartirCartas(Int32 cantidad, Boolean ValidarQueNoSumen15 = false)
        {
            // Zero is rejected explicitly, and requests larger than the remaining count throw
            // before any card is removed.
            if (cantidad == 0)
            {
                throw new Exception("No se pueden repartir 0 Cartas");
            }
            if (this.CartasRestantes < cantidad)
            {
                throw new Exception("No hay suficientes cartas para repartir: " + cantidad);
            }

            List<Carta> Retorno = new List<Carta>();
            for(Int32 i=0; i < cantidad; i++)
            {
                var indice = random.Next(0, this.Cartas.Count);
                var carta = this.Cartas[indice];
                Retorno.Add(carta);
                this.Cartas.RemoveAt(indice);
            }

            if (ValidarQueNoSumen15 && Retorno.SumarValores() % 15 == 0)
            {
                this.Cartas.AddRange(Retorno);
                return RepartirCartas(cantidad, true);
            }
            else
            {
                return Retorno;
            }
        }

        /// <summary>
        /// Returns 0 rather than throwing if the card list has not been created.
        /// </summary>
        public int CartasRestantes
        {
            get
            {
                if(this.Cartas != null)
                {
                    return this.Cartas.Count;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
