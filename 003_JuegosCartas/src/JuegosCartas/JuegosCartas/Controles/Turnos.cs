/*
 * Turn indicator whose state is set through a write-only property.
 */
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface ITurno
    {
        Turnos TurnoActual { set; }
    }
}
