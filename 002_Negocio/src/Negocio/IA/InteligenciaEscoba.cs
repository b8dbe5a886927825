/*
 * Picks the AI's move for one turn of this fifteens game. ResolverJugada asks ObtenerCombinaciones
 * for every subset of one hand card plus table cards whose Valor sums to 15. It keeps the highest
 * NivelSeguro, breaks ties by NivelProbable, then takes the first in enumeration order, and turns
 * that choice into a JugadaEscobaLevantar. With an empty table or no sum of 15,
 * ObtenerCartaDescarte chooses a card to lay down as a JugadaEscobaTirar, using
 * ObtenerCartaDefault when its sum-based rules find nothing. When no move comes out, an exception
 * is thrown.
 */
using Facet.Combinatorics;
using JuegosCartas.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EscobaDe15.Negocio.IA
{
    public class InteligenciaEscoba : IInteligenciaEscoba
    {
        public EscobaDe15.Negocio.Core.JugadaEscoba ResolverJugada(List<Carta> CartasMano, List<Carta> CartasMesa, int SietesJugador, int SietesIA)
        {
            Negocio.Core.JugadaEscoba Jugada=null;
            if (CartasMano==null || CartasMano.Count==0)
            {
                throw new Exception("JUGADA INCORRECTA, SIN CARTAS EN LA MANO");
            }
            if (SietesJugador<0 || SietesJugador>4 || SietesIA<0 || SietesIA>4)
            {
                throw new Exception("JUGADA INCORRECTA, SIETES INVÁLIDOS: IA=" + SietesIA + " - J1=" + SietesJugador);
            }

            if (CartasMesa != null && CartasMesa.Count > 0)
            {
                List<CombinacionEscoba> Combinaciones = this.ObtenerCombinaciones(CartasMano, CartasMesa, SietesJugador, SietesIA);
                if (Combinaciones == null || Combinaciones.Count == 0)
                {
                    Carta CartaDescarte = this.ObtenerCartaDescarte(CartasMano, CartasMesa);
                    if (CartaDescarte != null)
                    {
                        Jugada = new Negocio.Core.JugadaEscobaTirar(CartaDescarte);
                    }
                }
                else
                {
                    // A best NivelSeguro of 0 means no combination scored on that scale, so the
                    // else branch ranks all of them by NivelProbable alone.
                    int nivelMasAlto = Combinaciones.Max(x => x.NivelSeguro);
                    if (nivelMasAlto > 0)
                    {
                        List<CombinacionEscoba> CombinacionesSegura = Combinaciones.Where(x => x.NivelSeguro == nivelMasAlto).ToList();
                        if (CombinacionesSegura.Count == 1)
                        {
                            Jugada = CrearJugadaDesdeCombinatoria(CombinacionesSegura[0], CartasMano, CartasMesa);
                        }
                        else
                        {
                            // On ties, the first combination with the top NivelProbable wins.
                            // Enumeration order makes that hand order first, then the smaller
                            // subset size.
                            int nivelProbMasAlto = CombinacionesSegura.Max(x => x.NivelProbable);

                            List<CombinacionEscoba> CombinacionesProbables = CombinacionesSegura.Where(x => x.NivelProbable == nivelProbMasAlto).ToList();
                            Jugada = CrearJugadaDesdeCombinatoria(CombinacionesProbables[0], CartasMano, CartasMesa);
                        }
                    }
                    else
                    {
                        int nivelProb = Combinaciones.Max(x => x.NivelProbable);
                        List<CombinacionEscoba> CombinacionesProbables = Combinaciones.Where(x => x.NivelProbable == nivelProb).ToList();
                        Jugada = CrearJugadaDesdeCombinatoria(CombinacionesProbables[0], CartasMano, CartasMesa);
                    }
                }
            }
            else
            {
                Carta CartaDescarte=this.ObtenerCartaDescarte(CartasMano, CartasMesa);
                if (CartaDescarte!=null)
                {
                    Jugada=new Negocio.Core.JugadaEscobaTirar(CartaDescarte);
                }                
            }

            if (Jugada == null)
            {
                throw new Exception("JUGADA NO RESUELTA");
            }

            return Jugada;
        }

        /// <summary>
        /// Finds the combination element that cartasMano contains and, if several match, keeps the
        /// last one. That element is removed from the combination's own list, so the combination is
        /// changed afterwards. The passed hand card is the combination's element, not the item from
        /// cartasMano.
        /// </summary>
        protected Negocio.Core.JugadaEscoba CrearJugadaDesdeCombinatoria(CombinacionEscoba comb, List<Carta> cartasMano, List<Carta> cartasMesa)
        {
            Carta cartaMano=null;
            foreach (Carta c in comb.CartasSeleccionadas)
            {
                if (cartasMano.ContieneCarta(c))
                {
                    cartaMano = c;
                }                
            }
            if (cartaMano!=null)
            {
                comb.CartasSeleccionadas.Remove(cartaMano);
            }

            List<Carta> CartasSeleccionadasMesa = new List<Carta>();
            foreach (Carta c in comb.CartasSeleccionadas)
            {
                if (cartasMesa.ContieneCarta(c))
                {
                    CartasSeleccionadasMesa.Add(c);
                }
            }

            return new Core.JugadaEscobaLevantar(cartaMano, CartasSeleccionadasMesa);
        }
        /// <summary>
        /// Chooses the card to lay down based on the table's total Valor. With an empty table, it
        /// takes the first card of Valor 4 or less. Under 5, it takes a non-seven that keeps the
        /// total at 5 or less, otherwise a non-seven that does not make the total 8. From 5 to 15,
        /// it prefers a card pushing the total past 15.
        /// </summary>
        protected Carta ObtenerCartaDescarte(List<Carta> CartasMano, List<Carta> CartasMesa)
        {
            if (CartasMano == null || CartasMano.Count == 0)
            {
                throw new Exception("NO HAY CARTAS EN LA MANO!");
            }
            Carta cartaDescarte;
            if (CartasMano.Count > 1)
            {
                int suma = CartasMesa == null ? 0 : CartasMesa.SumarValores();
                if (CartasMesa == null || CartasMesa.Count == 0)
                {
                    cartaDescarte = CartasMano.FirstOrDefault(c => c.Valor <= 4);
                }
                else if (suma < 5)
                {
                    cartaDescarte = CartasMano.FirstOrDefault(c => c.Valor + suma <= 5 & c.Numero != 7);

                    if (cartaDescarte == null)
                    {
                        cartaDescarte = CartasMano.FirstOrDefault(c => c.Valor + suma != 8 & c.Numero != 7);
                    }
                }
                else if (suma <= 15)
                {


                    // Example: the table sums to 12 and the hand holds cards of Valor 2 and 5,
                    // neither numbered 7 or 10. Valor 2 gives 14 and fails; Valor 5 gives 17 and
                    // is chosen.
                    cartaDescarte = CartasMano.FirstOrDefault(c => c.Valor + suma > 15 & c.Numero != 7 & c.Numero!=10);

                    if (cartaDescarte == null)
                    {
                        cartaDescarte = CartasMano.FirstOrDefault(c => c.Valor + suma > 15 & c.Numero != 7);

                    }

                    if (cartaDescarte == null)
                    {
                        cartaDescarte = CartasMano.FirstOrDefault(c => c.Valor + suma != 8 & c.Numero != 7 & c.Numero != 10);
                    }

                }
                else
                {
                    cartaDescarte = this.ObtenerCartaDefault(CartasMano);
                }

                if (cartaDescarte == null)
                {
                    cartaDescarte = ObtenerCartaDefault(CartasMano);
                }


            }
            else
            {
                // A single hand card is always the one played, whatever the table holds.
                cartaDescarte = CartasMano[0];
            }

            // When ObtenerCartaDefault also yields null, the first hand card is returned, so this
            // method never returns null for a non-empty hand.
            return cartaDescarte != null ? cartaDescarte : CartasMano[0];
        }

        /// <summary>
        /// Works on a copy of the hand, so the caller's list is not changed. It drops the seven of
        /// oro, then all sevens, then all tens. The sevens and tens are dropped only while some
        /// other card would remain. Among several survivors, non-oro cards are preferred, and the
        /// first survivor is returned. If nothing survives, it returns null.
        /// </summary>
        private Carta ObtenerCartaDefault(List<Carta> CartasMano)
        {
            Carta cartaDescarte=null;

            List<Carta> CartasAux = CartasMano.ToList();
            CartasAux.RemoveAll(p => p.Numero == 7 && p.Palo == Palo.Oro);
            if (CartasAux.Count() == 1)
            {
                cartaDescarte = CartasAux.First();
            }
            else
            {
                if (CartasAux.Any(p => p.Numero != 7))
                {
                    CartasAux.RemoveAll(p => p.Numero == 7);
                }
                if (CartasAux.Count() == 1)
                {
                    cartaDescarte = CartasAux.First();
                }
                if (CartasAux.Any(p => p.Numero != 10))
                {
                    CartasAux.RemoveAll(p => p.Numero == 10);
                }
                if (CartasAux.Count() == 1)
                {
                    cartaDescarte = CartasAux.First();
                }

            }

            if (CartasAux.Count() > 1 && CartasAux.Any(p => p.Palo != Palo.Oro))
            {                
                CartasAux.RemoveAll(p => p.Palo == Palo.Oro);
            }

            if (CartasAux.Any())
            {
                cartaDescarte = CartasAux.First();
            }

            return cartaDescarte;
        }

        /// <summary>
        /// Enumerates, for each hand card, every subset of size 2 or more from that card plus all
        /// table cards. It keeps those that include the hand card and sum to 15 in Valor. The work
        /// grows as 2 to the number of table cards per hand card.
        /// </summary>
        protected List<CombinacionEscoba> ObtenerCombinaciones(List<Carta> CartasMano, List<Carta> CartasMesa, int SietesJugador, int SietesIA)
        {
            List<CombinacionEscoba> Retorno = new List<CombinacionEscoba>();

            if (CartasMano == null || CartasMano.Count==0)
            {
                throw new Exception("JUGADA INCORRECTA, SIN CARTAS EN LA MANO");
            }
            if (SietesJugador < 0 || SietesJugador > 4 || SietesIA < 0 || SietesIA > 4)
            {
                throw new Exception("JUGADA INCORRECTA, SIETES INVÁLIDOS: IA=" + SietesIA + " - J1=" + SietesJugador);
            }
            if (CartasMesa==null || CartasMesa.Count==0)
            {
                throw new Exception("JUGADA INCORRECTA, SIN CARTAS EN LA MESA PARA COMBINAR");
            }

            foreach (Carta cMano in CartasMano)
            {
                List<Carta> Combinar = new List<Carta>(){Carta.Copy(cMano)};
                Combinar.AddRange(CartasMesa);
                int i;
                // Size starts at 2 because CombinacionEscoba throws on a single-card list.
                for (i = 2; i <= Combinar.Count; i++)
                {
                    Combinations<Carta> combinations = new Combinations<Carta>(Combinar,i);
                    foreach (IList<Carta> cartas in combinations)
                    {
                        // Contains relies on Carta equality, because the list holds
                        // Carta.Copy(cMano) rather than cMano itself. This excludes subsets made
                        // only of table cards.
                        if (cartas.Contains(cMano))
                        {
                            if (cartas.Sum(x => x.Valor) == 15)
                            {
                                // Example: a hand card of Valor 5 with table values 4, 6 and 10
                                // yields two combinations, {5,4,6} and {5,10}.
                                Retorno.Add(new CombinacionEscoba(cartas.ToList(), CartasMesa.Count, SietesJugador, SietesIA));
                            }
                        }
                    }
                }
            }

            return Retorno;
        }
    }
}
