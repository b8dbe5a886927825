/*
 * Validates one candidate capture (a card list plus the table size and the seven counters of both
 * sides) and scores it on two independent scales that the AI compares. The constructor computes
 * both scores once: NivelSeguro runs from 0 to 9 and NivelProbable from 0 to 13. Both are
 * read-only from outside. The card list is kept by reference, so a caller that edits
 * CartasSeleccionadas changes the combination itself.
 */
using System;
using System.Collections.Generic;
using JuegosCartas.Clases;

namespace EscobaDe15.Negocio.IA
{
    public class CombinacionEscoba
    {
        public List<Carta> CartasSeleccionadas { get; private set; }
        public int NivelSeguro { get; private set; }
        public int NivelProbable { get; private set; }

        /// <summary>
        /// Rejects null or empty lists, single-card lists, a non-positive table count and seven
        /// counters outside 0..4, so both scoring methods can assume at least two cards.
        /// </summary>
        public CombinacionEscoba(List<Carta> Cartas, int CantidadCartasMesa, int SietesJugador, int SietesIA)
        {
            if (Cartas == null || Cartas.Count==0)
            {
                throw new Exception("Combinacion Invalida, SIN CARTAS");
            }
            if (Cartas.Count==1)
            {
                throw new Exception("Combinacion Invalida, UNA SOLA CARTA");
            }
            if (CantidadCartasMesa <= 0)
            {
                throw new Exception("Cantidad de Cartas en la Mesa Erronea: " + CantidadCartasMesa);
            }
            if (SietesJugador<0 || SietesJugador>4 || SietesIA<0 || SietesIA>4)
            {
                throw new Exception("JUGADA INCORRECTA, SIETES INVÁLIDOS: IA="+SietesIA + " - J1=" + SietesJugador);
            }

            // The list reference is stored as given; CrearJugadaDesdeCombinatoria later removes
            // the hand card from this same list.
            this.CartasSeleccionadas = Cartas;
            this.NivelSeguro = CalcularNivelSeguro(Cartas, CantidadCartasMesa, SietesJugador, SietesIA);
            this.NivelProbable = CalcularNivelProbable(Cartas);
        }

        protected int CalcularNivelSeguro(List<Carta> Cartas, int CantidadCartasMesa, int sietesJugador, int sietesIa)
        {
            bool TieneSieteOro = Cartas.ContieneCarta(Core.MazoEscoba.SieteOro);
            // This assumes exactly one card of the list comes from the hand, as
            // ObtenerCombinaciones builds it. With 3 table cards, a 4-card combination gives 4 - 1
            // = 3 and clears the table.
            bool LimpiaLaMesa = (Cartas.Count - 1) == CantidadCartasMesa;
            int CantidadSietes = Cartas.CartasDeNumero(7);

            bool PuedoHacerEscoba = sietesJugador <= 2 && sietesIa <= 2;

            // Example: a combination whose CartasDeNumero(7) count is 1, with sietesIa at 2, gives
            // 1 + 2 = 3 and sets the flag.
            bool PuedoNegarEscoba = (CantidadSietes + sietesIa) == 3;

            // The checks form a priority ladder, from all three flags together down to one flag
            // alone. Each later block tests a subset of an earlier one, so reordering them lets a
            // weaker rule hide a stronger one.
            if (TieneSieteOro)
            {
                if (PuedoNegarEscoba)
                {
                    if (LimpiaLaMesa)
                    {
                        return 9;
                    }
                }
            }

            if (TieneSieteOro)
            {
                if (PuedoNegarEscoba)
                {
                    return 8;
                }
            }

            if (TieneSieteOro)
            {
                if (LimpiaLaMesa)
                {
                    return 7;
                }
            }

            if (PuedoNegarEscoba)
            {
                if (LimpiaLaMesa)
                {
                    return 6;
                }
            }

            if (TieneSieteOro)
            {
                return 5;
            }

            if (PuedoNegarEscoba)
            {
                return 4;
            }

            if (LimpiaLaMesa)
            {
                return 3;
            }

            // Levels 2 and 1 are reached only when no flag above holds, and only while both seven
            // counters are at most 2. Any seven count other than 1 or 2 falls through to 0.
            if (PuedoHacerEscoba && CantidadSietes == 2)
            {
                return 2;
            }

            if (PuedoHacerEscoba && CantidadSietes == 1)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// An oro count from 1 to 5 maps to 9..13, which outranks every size-based score. Only
        /// without a match does the list size decide: 2 to 9 cards map to 1..8, so a 3-card list
        /// with no oro scores 2. Other sizes score 0.
        /// </summary>
        protected int CalcularNivelProbable(List<Carta> Cartas)
        {
            if (Cartas.CartasDePalo(Palo.Oro) == 5)
            {
                return 13;
            }
            if (Cartas.CartasDePalo(Palo.Oro) == 4)
            {
                return 12;
            }
            if (Cartas.CartasDePalo(Palo.Oro) == 3)
            {
                return 11;
            }
            if (Cartas.CartasDePalo(Palo.Oro) == 2)
            {
                return 10;
            }
            if (Cartas.CartasDePalo(Palo.Oro) == 1)
            {
                return 9;
            }

            if (Cartas.Count == 9)
            {
                return 8;
            }
            if (Cartas.Count == 8)
            {
                return 7;
            }
            if (Cartas.Count == 7)
            {
                return 6;
            }
            if (Cartas.Count == 6)
            {
                return 5;
            }
            if (Cartas.Count == 5)
            {
                return 4;
            }
            if (Cartas.Count == 4)
            {
                return 3;
            }
            if (Cartas.Count == 3)
            {
                return 2;
            }
            if (Cartas.Count == 2)
            {
                return 1;
            }

            return 0;
        }
    }
}
