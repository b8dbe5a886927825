/*
 * Generic yes/no popup that calls Positive or Negative depending on the choice.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface IPopoutConfirmar
    {
        void ShowConfirmation(string Text, string Title, Action Positive, Action Negative);
    }
}
