/*
 * Extension helpers for lists of Carta. They sum scoring values, build a readable list of names,
 * and count, find or remove cards by number or suit. Membership uses Carta.Equals, so number, suit
 * and value must all match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JuegosCartas.Clases
{
    public static class ListCartaExtension
    {
        public static int SumarValores(this List<Carta> Cartas)
        {
            return Cartas.Sum(x => x.Valor);
        }

        public static string Nombres(this List<Carta> Cartas)
        {
            string retorno = "";
            foreach (var item in Cartas)
            {
                retorno = retorno + item + " , ";
            }
            if (retorno != "")
            {
                // Cuts the three-character separator left after the last card; an empty list stays
                // an empty string.
                retorno = retorno.Substring(0, retorno.Length - 3);
            }

            return retorno;
        }

        public static bool ContieneCarta(this List<Carta> Cartas, Carta CartaObjetivo)
        {
            foreach(var item in Cartas)
            {
                if(item.Equals(CartaObjetivo))
                {
                    return true;
                }
            }
            return false;
        }

        public static int CartasDeNumero(this List<Carta> Cartas, int Numero)
        {
            return Cartas.Count(x => x.Numero == Numero);
        }

        public static int CartasDePalo(this List<Carta> Cartas, Palo Palo)
        {
            return Cartas.Count(x => x.Palo == Palo);
        }

        public static void RemoverPorNumero(this List<Carta> Cartas, int Numero)
        {
            // Removes every card with that number, whatever its suit.
            Cartas.RemoveAll(x => x.Numero == Numero);
        }
    }
}
