/*
 * Message popup showing text and title, then invoking Continue afterwards.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface IPopOutAviso
    {
        void ShowMessage(string Text, string Title, Action Continue);
    }
}
