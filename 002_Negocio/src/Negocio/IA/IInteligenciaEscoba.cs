/*
 * Contract for an engine that picks a move from its hand, the table cards and both sevens counts.
 */
using JuegosCartas.Clases;
using System.Collections.Generic;

namespace EscobaDe15.Negocio.IA
{
    public interface IInteligenciaEscoba : IInteligencia
    {
        Core.JugadaEscoba ResolverJugada (List<Carta> CartasMano, List<Carta> CartasMesa, int SietesJugador, int SietesIA);
    }
}
