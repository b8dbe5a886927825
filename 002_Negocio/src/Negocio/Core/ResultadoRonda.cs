/*
 * Scores one round from the two players' collected piles, all inside the constructor. Each escoba
 * is a point, and holding SieteOro is a point. One more point each goes to whoever has more
 * sevens, more oros and more cards, and a tie in any of those three gives nobody that point. If
 * neither pile contains SieteOro the constructor throws, so no result exists for that round;
 * PartidaEscoba passes the two totals to its Anotador.
 */
using JuegosCartas.Clases;
using System;

namespace EscobaDe15.Negocio.Core
{
    public class ResultadoRonda
    {
        public int CantidadEscobasJugador1 { get; private set; }
        public int CantidadEscobasJugador2 { get; private set; }
        public bool SieteDeVeloJugador1 { get; private set; }
        public int CantidadSietesJugador1 { get; private set; }
        public int CantidadSietesJugador2 { get; private set; }
        /// <summary>
        /// Null means the counts were tied and no point was given, while true or false names which
        /// player took it; GanaOros and GanaCartas follow the same rule.
        /// </summary>
        public bool? GanaSetentaJugador1 { get; private set; }
        public int CantidadOrosJugador1 { get; private set; }
        public int CantidadOrosJugador2 { get; private set; }
        public bool? GanaOrosJugador1 { get; private set; }
        public int CantidadCartasJugador1 { get; private set; }
        public int CantidadCartasJugador2 { get; private set; }
        public bool? GanaCartasJugador1 { get; private set; }
        public int PuntosTotalesRondaJugador1 { get; private set; }
        public int PuntosTotalesRondaJugador2 { get; private set; }

        public ResultadoRonda(JugadorEscoba Jugador1, JugadorEscoba Jugador2)
        {
            // Escobas
            CantidadEscobasJugador1 = Jugador1.MazoJugador.CantidadEscobas;
            // The totals start at the int default of zero, so these first additions set them to
            // the escoba counts.
            PuntosTotalesRondaJugador1 += CantidadEscobasJugador1;
            CantidadEscobasJugador2 = Jugador2.MazoJugador.CantidadEscobas;
            PuntosTotalesRondaJugador2 += CantidadEscobasJugador2;

            // Siete de Velo
            if (Jugador1.MazoJugador.CartasMazo.ContieneCarta(MazoEscoba.SieteOro))
                SieteDeVeloJugador1 = true;
            else if (Jugador2.MazoJugador.CartasMazo.ContieneCarta(MazoEscoba.SieteOro))
                SieteDeVeloJugador1 = false;
            else throw new Exception("Nadie Levantó el 7 de Oro");

            // Se asigna el 1 punto del siete de velo, se asigna al que calificó
            if (SieteDeVeloJugador1)
                PuntosTotalesRondaJugador1 += 1;
            else
                PuntosTotalesRondaJugador2 += 1;

            // 7s       
            CantidadSietesJugador1 = Jugador1.MazoJugador.CartasMazo.CartasDeNumero(7);
            CantidadSietesJugador2 = Jugador2.MazoJugador.CartasMazo.CartasDeNumero(7);

            // Example: four sevens each leaves this null and neither total changes, while three
            // against one makes it true and adds one to player 1.
            if (CantidadSietesJugador1 > CantidadSietesJugador2)
                GanaSetentaJugador1 = true;
            else if (CantidadSietesJugador2 > CantidadSietesJugador1)
                GanaSetentaJugador1 = false;

            // Se asigna el punto por cantidad de sietes
            if (GanaSetentaJugador1 != null)
            {
                if (GanaSetentaJugador1.Value)
                    PuntosTotalesRondaJugador1 += 1;
                else
                    PuntosTotalesRondaJugador2 += 1;
            }

            // Oros            
            CantidadOrosJugador1 = Jugador1.MazoJugador.CartasMazo.CartasDePalo(Palo.Oro);
            CantidadOrosJugador2 = Jugador2.MazoJugador.CartasMazo.CartasDePalo(Palo.Oro);

            // Counts come from CartasDePalo(Palo.Oro) over each pile, and equal counts leave
            // GanaOrosJugador1 null.
            if (CantidadOrosJugador1 > CantidadOrosJugador2)
                GanaOrosJugador1 = true;
            else if (CantidadOrosJugador2 > CantidadOrosJugador1)
                GanaOrosJugador1 = false;

            // Se asigna el punto por cantidad de oros
            if (GanaOrosJugador1 != null)
            {
                if (GanaOrosJugador1.Value)
                    PuntosTotalesRondaJugador1 += 1;
                else
                    PuntosTotalesRondaJugador2 += 1;
            }


            // Cartas       
            CantidadCartasJugador1 = Jugador1.MazoJugador.CartasMazo.Count;
            CantidadCartasJugador2 = Jugador2.MazoJugador.CartasMazo.Count;
            // Example: two escobas, SieteOro, three sevens to one, five oros each and twenty cards
            // each give player 1 four points and player 2 none.
            if (CantidadCartasJugador1 > CantidadCartasJugador2)
                GanaCartasJugador1 = true;
            else if (CantidadCartasJugador2 > CantidadCartasJugador1)
                GanaCartasJugador1 = false;

            // Se asigna el punto por cantidad de cartas
            if (GanaCartasJugador1 != null)
            {
                // Comparing to true is the same as reading Value here, because null was excluded
                // just above.
                if (GanaCartasJugador1 == true)
                    PuntosTotalesRondaJugador1 += 1;
                else
                    PuntosTotalesRondaJugador2 += 1;
            }
        }


    }

}
