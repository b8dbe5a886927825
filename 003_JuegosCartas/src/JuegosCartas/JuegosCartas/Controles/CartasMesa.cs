/*
 * Table-cards control that shows cards and tracks, sets, clears or removes the current selection.
 * CartasSeleccionadas exposes what is picked.
 */
using JuegosCartas.Clases;
using System.Collections.Generic;

namespace JuegosCartas.Controles
{
    public interface ICartasMesa
    {
        List<Carta> CartasSeleccionadas { get; }

        void RemoverCartasSeleccionadas();

        void SetCartas(List<Carta> list);
        void SetCartasSeleccionadas(List<Carta> list);
        void DeseleccionarCartas();
    }
}
