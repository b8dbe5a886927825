/*
 * Models a playing card with a number, a suit and a scoring value. The constructor checks the
 * number on creation, and equality compares all three fields.
 */
using System;

namespace JuegosCartas.Clases
{
    public class Carta
    {
        public Int32 Numero { get; private set; }
        public Palo Palo { get; private set; }
        public Int32 Valor { get; private set; }

        public Carta(Int32 Numero, Palo Palo, Int32 Valor = 0)
        {
            // Accepts numbers 1 to 12, and 0 only with the Comodin suit; any other number throws.
            if((Numero <= 0 && !(Numero == 0 && Palo == Palo.Comodin)) || Numero > 12)
            {
                throw new Exception("Numero Incorrecto");
            }

            this.Numero = Numero;
            this.Palo = Palo;
            // A Valor of 0 means no explicit value was given, so the card scores its own number;
            // for example, Carta(7, p) gets Valor 7.
            if(Valor == 0 || Valor == Numero)
            {
                this.Valor = Numero;
            }
            else
            {
                this.Valor = Valor;
            }
        }

        public static Carta Copy(Carta toCopyFrom)
        {
            return new Carta(toCopyFrom.Numero, toCopyFrom.Palo, toCopyFrom.Valor);
        }

        public override int GetHashCode()
        {
            // Joins the suit's integer and the number as text, so suit 2 with number 11 gives 211;
            // Valor is left out.
            return Int32.Parse(((Int32)this.Palo).ToString() + Numero.ToString());
        }

        public override bool Equals(object obj)
        {
            Carta other = obj as Carta;
            if(other == null)
            {
                return false;
            }

            return other.Numero == this.Numero && other.Palo == this.Palo && other.Valor == this.Valor;
        }

        public override string ToString()
        {
            return Numero.ToString() + " de " + Palo;
        }
    }
}
