/*
 * Player with a name, an empty hand list created at construction, and a human flag. The flag is
 * stored only through a write-only private property. ToString returns the name.
 */
using System;
using System.Collections.Generic;

namespace JuegosCartas.Clases
{
    public class Jugador
    {
        private Boolean Humano { set { this.humano = value; } }
        private Boolean humano;

        public string Nombre { get; private set; }
        public List<Carta> CartasMano { get; private set; }

        public Jugador(String Nombre, Boolean EsHumano)
        {
            this.Nombre = Nombre;
            this.Humano = EsHumano;
            CartasMano = new List<Carta>();
        }

        public override string ToString()
        {
            return Nombre;
        }
    }
}
