using JuegosCartas.Clases;
using System.Collections.Generic;

namespace EscobaDe15.Negocio.Core
{
    public class MazoJugadorEscoba
    {
        public List<Carta> CartasMazo { get; private set; }
        public int CantidadEscobas { get; set; }
        public List<Carta> CartasEnEscoba { get; set; }
        public int CantidadSietes
        {
            get
            {
                if (CartasMazo != null)
                    return CartasMazo.CartasDeNumero(7);
                else return 0;
            }
        }

        public MazoJugadorEscoba()
        {
            CartasMazo = new List<Carta>();
            CartasEnEscoba = new List<Carta>();
            CantidadEscobas = 0;
        }

        /// <summary>
        /// Método específico para el juego de Escoba que permite obtener cuántas 
        /// escobas hizo el jugador de esta instancia a forma de un atributo
        /// que se puede consultar
        /// </summary>
        /// <param name="Cartas">Son las cartas que el jugador ganó levantando y asumir que va en su mazo</param>
        /// <param name="EsEscoba">Indica si el jugador debe cobrar o no una escoba</param>
        public void SumarCartas(List<Carta> Cartas, bool EsEscoba)
        {
            CartasMazo.AddRange(Cartas);
            if (EsEscoba)
            {
                CantidadEscobas++;
                CartasEnEscoba.Add(Cartas[0]);
            }
        }
    }
}
