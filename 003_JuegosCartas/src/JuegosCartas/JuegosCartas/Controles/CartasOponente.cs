/*
 * Opponent-hand control that shows the opponent's cards and highlights one chosen card.
 */
using System.Collections.Generic;
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface ICartasOponente
    {
        void SetCartas(List<Carta> list);
        void SetCartaSeleccionada(Carta carta);
    }
}
