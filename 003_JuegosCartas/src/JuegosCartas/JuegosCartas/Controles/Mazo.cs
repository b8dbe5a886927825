/*
 * Deck display driven by a write-only size level.
 */
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface IMazo
    {
        MagnitudMazo Magnitud { set; }
    }
}
