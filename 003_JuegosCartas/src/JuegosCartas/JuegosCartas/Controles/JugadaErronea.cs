/*
 * Shows an invalid play, given the table cards and hand card, then invokes Continue.
 */
using System;
using System.Collections.Generic;
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface IJugadaErronea
    {
        void MostrarJugadaErronea(List<Cartas> CartasMesa, Carta CartaMano, Action Continue);
    }
}
