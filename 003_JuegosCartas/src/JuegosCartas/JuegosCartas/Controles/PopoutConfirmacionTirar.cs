/*
 * Asks to confirm discarding a hand card, then calls Positivo or Negativo.
 */
using JuegosCartas.Clases;
using System;

namespace JuegosCartas.Controles
{
    public interface IPopoutConfirmacionTirar
    {
        void ConfirmarTirar(Carta CartaMano, Action Positivo, Action Negativo);
    }
}
