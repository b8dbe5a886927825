/*
 * Asks to confirm taking table cards with a hand card, then calls Positivo or Negativo.
 */
using JuegosCartas.Clases;
using System;
using System.Collections.Generic;

namespace JuegosCartas.Controles
{
    public interface IPopoutConfirmacion
    {
        void ConfirmarJugada(List<Cartas> CartasMesa, Cartas CartaMano, Action Positivo, Action Negativo);
    }
}
