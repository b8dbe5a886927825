/*
 * Control whose escoba display is driven by a write-only MagnitudEscoba.
 */
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface IEscobas
    {
        MagnitudEscoba Magnitud { set; }
    }
}
