/*
 * Clickable control contract exposing only a Click event.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface IBoton
    {
        event EventHandler Click;
    }
}
