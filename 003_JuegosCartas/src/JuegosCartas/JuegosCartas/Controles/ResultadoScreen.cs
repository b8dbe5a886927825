/*
 * Results screen offering navigation and raising Continuar when the user proceeds.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface IResultadoScreen
    {
        void NavigateJugar();

        void NavigateGameplay();

        event EventHandler Continuar;
    }
}
