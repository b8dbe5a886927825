/*
 * Control that displays a numeric escoba count set by SetCantidad.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface ICantidadEscobas
    {
        void SetCantidad(Int32 Cantidad);
    }
}
