/*
 * Contract for a component whose MagnitudMazoMesa level can be set but not read.
 */
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface IMazoMesa
    {
        MagnitudMazoMesa Magnitud { set; }
    }
}
