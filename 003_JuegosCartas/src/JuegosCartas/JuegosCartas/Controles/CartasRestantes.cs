/*
 * Shows leftover table cards, noting whether they go to the human player, then invokes Continue.
 */
using System;
using System.Collections.Generic;
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface ICartasRestantes
    {
        void MostrarCartasRestantes(List<Cartas> CartasMesa, bool CartasRestantesParaJugadorHumano, Action Continue);
    }
}
