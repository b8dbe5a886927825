/*
 * Fills the end-of-round result panel from the round's scored result and the match Anotador, and
 * decides where the Continuar button leads. The constructor takes its references from the gameplay
 * object, so it must be built while the scored round is still the current one. MostrarResultado
 * loads each category for both players, shows the totals before and after calling
 * gameplay.TerminarRonda, and reports the match winner once the match has ended.
 */
using System;
using JuegosCartas.Controles;
using JuegosCartas.Clases;

namespace EscobaDe15.Negocio.Screens
{
    public class ResultadoEscoba
    {
        IResultadoScreen screen;
        IResultado control;
        GameplayEscoba gameplay;

        Anotador anot;
        Core.ResultadoRonda res;

        public ResultadoEscoba(GameplayEscoba gameplay, IResultado control, IResultadoScreen screen)
        {
            this.gameplay = gameplay;
            this.control = control;
            this.screen = screen;
            // Holds the same Anotador object the game uses, so reading it before and after
            // TerminarRonda gives the previous and the updated totals.
            this.anot = gameplay.Juego.Partida.Anotador;
            // The result is captured now; a round started later is not reflected here.
            this.res = gameplay.Juego.Partida.Ronda.Resultado;

            // The handler checks the match state only when the button is pressed.
            screen.Continuar += screen_Continuar;
        }

        void screen_Continuar(object sender, EventArgs e)
        {
            // A finished match returns to the play menu; otherwise the gameplay screen opens for
            // the next round.
            if(gameplay.Juego.Partida.Estado == Core.PartidaEscoba.Estados.PartidaTerminada)
            {
				screen.NavigateJugar();
            }else
			{screen.NavigateGameplay();}
        }

		/// <summary>
		/// Muestra el resultado de una ronda
		/// </summary>
		/// <returns><c>True</c> Si gana el jugador. <c>False</c> Si gana la IA. <c>null</c> Si no gana ninguno.</returns>
		public bool? MostrarResultado()
        {
            // Raw counts are loaded for El (Jugador2) and Tu (Jugador1) in each category; the
            // point fields that follow show 1 for the side that takes a point and 0 for the other.
            control.CargarValor(CampoResultado.CantidadSietes, JugadorResultado.El, res.CantidadSietesJugador2);
            control.CargarValor(CampoResultado.CantidadOros, JugadorResultado.El, res.CantidadOrosJugador2);
            control.CargarValor(CampoResultado.CantidadCartas, JugadorResultado.El, res.CantidadCartasJugador2);
            control.CargarValor(CampoResultado.Escobas, JugadorResultado.El, res.CantidadEscobasJugador2);

            control.CargarValor(CampoResultado.CantidadSietes, JugadorResultado.Tu, res.CantidadSietesJugador1);
            control.CargarValor(CampoResultado.CantidadOros, JugadorResultado.Tu, res.CantidadOrosJugador1);
            control.CargarValor(CampoResultado.CantidadCartas, JugadorResultado.Tu, res.CantidadCartasJugador1);
            control.CargarValor(CampoResultado.Escobas, JugadorResultado.Tu, res.CantidadEscobasJugador1);

            // Siete de velo has no tie: if Jugador1 lacks it, Jugador2 is shown as holding it.
            if (res.SieteDeVeloJugador1)
            {
                control.CargarValor(CampoResultado.SieteDeOro, JugadorResultado.Tu, 1);
                control.CargarValor(CampoResultado.SieteDeOro, JugadorResultado.El, 0);
            }
            else
            {
				control.CargarValor(CampoResultado.SieteDeOro, JugadorResultado.El, 1);
				control.CargarValor(CampoResultado.SieteDeOro, JugadorResultado.Tu, 0);
            }
            // Setenta, Oros and Cartas use a three-way nullable: true gives Tu the point, false
            // gives El the point, and null is a tie with both shown as 0.
            if (res.GanaSetentaJugador1 != null)
            {
                if (res.GanaSetentaJugador1 == true)
                {
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.El, 0);
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.Tu, 1);
                }
                else
                {
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.El, 1);
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.Tu, 0);
                }
            }
            else
            {
				control.CargarValor(CampoResultado.Setenta, JugadorResultado.El, 0);
				control.CargarValor(CampoResultado.Setenta, JugadorResultado.Tu, 0);
            }

            if (res.GanaOrosJugador1 != null)
            {
                if (res.GanaOrosJugador1 == true)
                {
                    control.CargarValor(CampoResultado.Oros, JugadorResultado.El, 0);
                    control.CargarValor(CampoResultado.Oros, JugadorResultado.Tu, 1);
                }
                else
                {
                    control.CargarValor(CampoResultado.Oros, JugadorResultado.El, 1);
                    control.CargarValor(CampoResultado.Oros, JugadorResultado.Tu, 0);
                }
            }
            else
            {
				control.CargarValor(CampoResultado.Oros, JugadorResultado.El, 0);
				control.CargarValor(CampoResultado.Oros, JugadorResultado.Tu, 0);
            }

            if (res.GanaCartasJugador1 != null)
            {
                if (res.GanaCartasJugador1 == true)
                {
                    control.CargarValor(CampoResultado.Cartas, JugadorResultado.El, 0);
                    control.CargarValor(CampoResultado.Cartas, JugadorResultado.Tu, 1);
                }
                else
                {
                    control.CargarValor(CampoResultado.Cartas, JugadorResultado.El, 1);
                    control.CargarValor(CampoResultado.Cartas, JugadorResultado.Tu, 0);
                }
            }
            else
            {
				control.CargarValor(CampoResultado.Cartas, JugadorResultado.El, 0);
				control.CargarValor(CampoResultado.Cartas, JugadorResultado.Tu, 0);
            }

            control.CargarValor(CampoResultado.Ronda, JugadorResultado.El, res.PuntosTotalesRondaJugador2);
            control.CargarValor(CampoResultado.Ronda, JugadorResultado.Tu, res.PuntosTotalesRondaJugador1);

            control.CargarValor(CampoResultado.Anterior, JugadorResultado.El, anot.PuntosJugador2);
            // Anterior is read before gameplay.TerminarRonda and Total after it, so any change
            // TerminarRonda makes to the Anotador appears only in Total.
            control.CargarValor(CampoResultado.Anterior, JugadorResultado.Tu, anot.PuntosJugador1);            
            // This call also ends the round in the game and saves scores through settings, so
            // MostrarResultado is not display-only.
            gameplay.TerminarRonda();
            control.CargarValor(CampoResultado.Total, JugadorResultado.El, anot.PuntosJugador2);
            control.CargarValor(CampoResultado.Total, JugadorResultado.Tu, anot.PuntosJugador1);

            // SetGanador with Tu or El, and a true or false return, happen only once the match is
            // over; an ongoing match shows Ninguno and returns null.
            if (gameplay.Juego.Partida.Estado == Core.PartidaEscoba.Estados.PartidaTerminada)
            {
                if (gameplay.Juego.Partida.GanadorPartida == gameplay.Juego.Partida.Jugador1)
                {
                    control.SetGanador(GanadorJuego.Tu);
                    return true;
                }
                else if (gameplay.Juego.Partida.GanadorPartida == gameplay.Juego.Partida.Jugador2)
                {
                    control.SetGanador(GanadorJuego.El);
                    return false;
                }
            }
            else
            {control.SetGanador(GanadorJuego.Ninguno);}
            return null;
        }
    }
}
