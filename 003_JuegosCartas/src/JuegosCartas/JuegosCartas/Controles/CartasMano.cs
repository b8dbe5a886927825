/*
 * Player-hand control holding the selected slot and the list of cards it shows.
 */
using System.Collections.Generic;
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface ICartasMano
    {
        CartasMano CartaSeleccionada { get; set; }

        void SetCartas(List<Carta> list);
    }
}
