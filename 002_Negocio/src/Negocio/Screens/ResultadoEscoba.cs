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
            this.anot = gameplay.Juego.Partida.Anotador;
            this.res = gameplay.Juego.Partida.Ronda.Resultado;

            screen.Continuar += control_Continuar;
        }

        void control_Continuar(object sender, EventArgs e)
        {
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
            control.CargarValor(CampoResultado.Siete, JugadorResultado.Jugador, res.CantidadSietesJugador2);
            control.CargarValor(CampoResultado.Oro, JugadorResultado.Jugador, res.CantidadOrosJugador2);
            control.CargarValor(CampoResultado.Carta, JugadorResultado.Jugador, res.CantidadCartasJugador2);
            control.CargarValor(CampoResultado.Escoba, JugadorResultado.Jugador, res.CantidadEscobasJugador2);

            control.CargarValor(CampoResultado.Siete, JugadorResultado.Usuario, res.CantidadSietesJugador1);
            control.CargarValor(CampoResultado.Oro, JugadorResultado.Usuario, res.CantidadOrosJugador1);
            control.CargarValor(CampoResultado.Carta, JugadorResultado.Usuario, res.CantidadCartasJugador1);
            control.CargarValor(CampoResultado.Escoba, JugadorResultado.Usuario, res.CantidadEscobasJugador1);

            if (res.SieteDeVeloJugador1)
            {
                control.CargarValor(CampoResultado.SieteVelo, JugadorResultado.Usuario, 1);
                control.CargarValor(CampoResultado.SieteVelo, JugadorResultado.Jugador, 0);
            }
            else
            {
				control.CargarValor(CampoResultado.SieteVelo, JugadorResultado.Jugador, 1);
				control.CargarValor(CampoResultado.SieteVelo, JugadorResultado.Usuario, 0);
            }
            if (res.GanaSetentaJugador1 != null)
            {
                if (res.GanaSetentaJugador1 == true)
                {
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.Jugador, 0);
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.Usuario, 1);
                }
                else
                {
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.Jugador, 1);
                    control.CargarValor(CampoResultado.Setenta, JugadorResultado.Usuario, 0);
                }
            }
            else
            {
				control.CargarValor(CampoResultado.Setenta, JugadorResultado.Jugador, 0);
				control.CargarValor(CampoResultado.Setenta, JugadorResultado.Usuario, 0);
            }

            if (res.GanaOrosJugador1 != null)
            {
                if (res.GanaOrosJugador1 == true)
                {
                    control.CargarValor(CampoResultado.MasOros, JugadorResultado.Jugador, 0);
                    control.CargarValor(CampoResultado.MasOros, JugadorResultado.Usuario, 1);
                }
                else
                {
                    control.CargarValor(CampoResultado.MasOros, JugadorResultado.Jugador, 1);
                    control.CargarValor(CampoResultado.MasOros, JugadorResultado.Usuario, 0);
                }
            }
            else
            {
				control.CargarValor(CampoResultado.MasOros, JugadorResultado.Jugador, 0);
				control.CargarValor(CampoResultado.MasOros, JugadorResultado.Usuario, 0);
            }

            if (res.GanaCartasJugador1 != null)
            {
                if (res.GanaCartasJugador1 == true)
                {
                    control.CargarValor(CampoResultado.MasCartas, JugadorResultado.Jugador, 0);
                    control.CargarValor(CampoResultado.MasCartas, JugadorResultado.Usuario, 1);
                }
                else
                {
                    control.CargarValor(CampoResultado.MasCartas, JugadorResultado.Jugador, 1);
                    control.CargarValor(CampoResultado.MasCartas, JugadorResultado.Usuario, 0);
                }
            }
            else
            {
				control.CargarValor(CampoResultado.MasCartas, JugadorResultado.Jugador, 0);
				control.CargarValor(CampoResultado.MasCartas, JugadorResultado.Usuario, 0);
            }

            control.CargarValor(CampoResultado.Total, JugadorResultado.Jugador, res.PuntosTotalesRondaJugador2);
            control.CargarValor(CampoResultado.Total, JugadorResultado.Usuario, res.PuntosTotalesRondaJugador1);

            control.CargarValor(CampoResultado.PartidoPrevio, JugadorResultado.Jugador, anot.PuntosJugador2);
            control.CargarValor(CampoResultado.PartidoPrevio, JugadorResultado.Usuario, anot.PuntosJugador1);            
            gameplay.TerminarRonda();
            control.CargarValor(CampoResultado.PartidoActual, JugadorResultado.Jugador, anot.PuntosJugador2);
            control.CargarValor(CampoResultado.PartidoActual, JugadorResultado.Usuario, anot.PuntosJugador1);

            if (gameplay.Juego.Partida.Estado == Core.PartidaEscoba.Estados.PartidaTerminada)
            {
                if (gameplay.Juego.Partida.GanadorPartida == gameplay.Juego.Partida.Jugador1)
                {
                    control.SetGanador(GanadorJuego.Usuario);
                    return true;
                }
                else if (gameplay.Juego.Partida.GanadorPartida == gameplay.Juego.Partida.Jugador2)
                {
                    control.SetGanador(GanadorJuego.Jugador);
                    return false;
                }
            }
            else
            {control.SetGanador(GanadorJuego.Ninguno);}
            return null;
        }
    }
}
