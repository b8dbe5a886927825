/*
 * Abstract base for a move made with one hand card: its constructor throws on a null card, and
 * each subclass supplies the Nombre.
 */
using JuegosCartas.Clases;
using System;

namespace EscobaDe15.Negocio.Core
{
    public abstract class JugadaEscoba : IJugada
    {
        public Carta CartaMano { get; private set; }

        public abstract override string Nombre { get; }

        protected JugadaEscoba(Carta CartaMano)
        {
            if (CartaMano == null)
                throw new Exception("Jugada Inválida. Debe seleccionar una carta de la Mano");

            this.CartaMano = CartaMano;
        }
    }
}
