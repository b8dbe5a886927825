/*
 * Represents a lift move: one hand card plus the table cards it claims; construction rejects an
 * empty selection, and the round's lift handling checks JugadaValida only after confirming every
 * card is on the table and in hand.
 */
using JuegosCartas.Clases;
using System;
using System.Collections.Generic;

namespace EscobaDe15.Negocio.Core
{
    public class JugadaEscobaLevantar : JugadaEscoba
    {
        public List<Carta> CartasMesa { get; private set; }
        public sealed override string Nombre { get { return "Levantar"; }}

        public JugadaEscobaLevantar(Carta CartaMano, List<Carta> CartasMesa) : base(CartaMano)
        {
            // Empty selections are refused here, so a lift always names table cards.
            if(CartasMesa == null || CartasMesa.Count == 0)
                throw new Exception("Jugada Inválida, DEBE SELECCIONAR CARTA(S) DE LA MESA");

            this.CartasMesa = CartasMesa;
        }

        public bool JugadaValida()
        {
            // Valid only at exactly 15: a hand 7 with table 5 and 3 passes, while 7 with 5 and 4
            // (16) fails.
            if (this.CartaMano.Valor + this.CartasMesa.SumarValores() != 15)
                return false;
            else
                return true;
        }

        public override string ToString()
        {
            return Nombre + ": " + this.CartasMesa.Nombres() + " CON: " + this.CartaMano;
        }
    }
}
