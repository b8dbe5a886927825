/*
 * Converts cards to the Cartas enum by casting each card's hash code (the suit integer followed by
 * the number) to that enum. A null card maps to Cartas.error.
 */
using System.Collections.Generic;

namespace JuegosCartas.Clases
{
    public static class MetodosExtension
    {
        public static Cartas ToEnumCartas(this Carta carta)
        {
            if (carta == null)
            {
                return Cartas.error;
            }
            else
            {
                return (Cartas)carta.GetHashCode();
            }
        }

        public static List<Cartas> ToEnumCartas(this List<Carta> cartas)
        {
            List<Cartas> retorno = new List<Cartas>();
            foreach(var item in cartas)
            {
                retorno.Add(ToEnumCartas(item));
            }

            return retorno;
        }
    }
}
