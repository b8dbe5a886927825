/*
 * Move named "Tirar" for a single hand card; the sealed Nombre returns that text and ToString
 * joins it with the card.
 */
using JuegosCartas.Clases;

namespace EscobaDe15.Negocio.Core
{
    public class JugadaEscobaTirar : JugadaEscoba
    {
        public sealed override string Nombre { get { return "Tirar"; } }

        public JugadaEscobaTirar(Carta CartaMano) : base(CartaMano) { }

        public override string ToString()
        {
            return Nombre + " " + this.CartaMano;
        }
    }
}
