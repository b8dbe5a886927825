/*
 * Gameplay screen contract covering navigation, a back event, an animation, and running an Action
 * after a millisecond delay.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface IGameplayScreen
    {
        void NavigateResultado();

        void NavigateJugar();

        void ExecuteWithDelay(int IntervalInMilliSeconds, Action Action);

        event EventHandler BackSelected;

        void ShowAnimation();
    }
}
