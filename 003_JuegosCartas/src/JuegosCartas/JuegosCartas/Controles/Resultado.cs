/*
 * Results view that takes a winner and per-player integer values for each score field.
 */
using JuegosCartas.Clases;
using System;

namespace JuegosCartas.Controles
{
    public interface IResultado
    {
        void SetGanador(GanadorJuego ganador);

        void CargarValor(CampoResultado campo, JugadorResultado jugador, Int32 valor);
    }
}
