/*
 * Drives one Escoba match screen: it wires the injected UI controls to a game model, turns the
 * human's Levantar and Tirar button presses into moves, and plays the computer's turns with short
 * delays. Jugador1 is always the human and Jugador2 the computer. After a move, RefrescarInterfaz
 * copies hand, table, pile and escoba counts from the model into the controls and then calls
 * Continuar, which reads the round state to deal again, show the last table cards, open the result
 * screen or let the computer move. When it is the human's turn that chain stops and waits for a
 * button click. Scores and who is mano are loaded from settings in Inicializar and saved in
 * TerminarRonda.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Negocio.Screens
{
    public partial class GameplayEscoba
    {
        #region CONTROLES

        /// <summary>
        /// Each control below is set once by the constructor; only settings is checked for null,
        /// and Inicializar and TerminarRonda skip persistence when it is absent.
        /// </summary>
        private ICantidadEscobas CantidadEscobasOponente;
        private ICantidadEscobas CantidadEscobasUsuario;
        private ITurno Turno;
        private IEscobas EscobasOponente;
        private IEscobas EscobasUsuario;
        private IMazoMesa MazoMesa;
        private IMazo MazoOponente;
        private IMazo MazoUsuario;
        private ICartasOponente CartasOponente;
        private ICartasMano CartasMano;
        private ICartasMesa CartasMesa;
        private IText UltimaJugada;
        private IPopOutAviso PopoutAlerta;
        private IPopoutConfirmar PopoutConfirmar;
        private IPopoutConfirmacion PopoutConfirmacion;
        private IGameplayScreen Screen;

        private IBoton BotonLevantar;
        private IBoton BotonTirar;
        private IBoton BotonInfo;
        private IInformacion PopoutInfo;
        private ISettingsManager settings;
        private IJugadaErronea Erronea;
        private ICartasRestantes restantes;
        private IPopoutConfirmacionTirar confirmacionTirar;

        #endregion CONTROLES

        //La unica variable estatica de la clase.
        private static Core.JuegoEscoba juego;

        /// <summary>
        /// Reads and writes the static field, so setting it on any instance replaces the game for
        /// every GameplayEscoba, and a game already stored there makes Inicializar skip creating
        /// one.
        /// </summary>
        public Core.JuegoEscoba Juego
        {
            get { return juego; }
            set { juego = value; }
        }

        /// <summary>
        /// Only stores the injected controls; no events are attached and no game is created until
        /// Inicializar runs.
        /// </summary>
        public GameplayEscoba(IGameplayScreen screen,
            IBoton botonTirar, IBoton botonLevantar,IPopoutConfirmacion popoutConfirmacion,IPopOutAviso popoutAlerta, IPopoutConfirmar popoutConfirmar,
            IText ultimaJugada, ICartasMano cartasMano, ICartasOponente cartasOponente, ICartasMesa cartasMesa,
            IMazo mazoUsuario, IMazo mazoOponente, IMazoMesa mazoMesa,
            IEscobas escobasUsuario, IEscobas escobasOponente,
            ITurno turno,
            ICantidadEscobas cantidadEscobasUsuario, ICantidadEscobas cantidadEscobasOponente, ISettingsManager Settings, IBoton botonInfo, IInformacion popoutInfo,
            IJugadaErronea erronea, ICartasRestantes Restantes, IPopoutConfirmacionTirar ConfirmacionTirar)
        {
            CantidadEscobasOponente = cantidadEscobasOponente;
            CantidadEscobasUsuario = cantidadEscobasUsuario;
            Turno = turno;
            EscobasOponente = escobasOponente;
            EscobasUsuario = escobasUsuario;
            MazoMesa = mazoMesa;
            MazoOponente = mazoOponente;
            MazoUsuario = mazoUsuario;
            CartasOponente = cartasOponente;
            CartasMesa = cartasMesa;
            CartasMano = cartasMano;
            UltimaJugada = ultimaJugada;
            PopoutAlerta = popoutAlerta;
            PopoutConfirmar = popoutConfirmar;
            PopoutConfirmacion = popoutConfirmacion;
            BotonLevantar = botonLevantar;
            BotonTirar = botonTirar;
            BotonInfo = botonInfo;
            PopoutInfo = popoutInfo;
            Screen = screen;
            settings = Settings;
            Erronea = erronea;
            restantes = Restantes;
            confirmacionTirar = ConfirmacionTirar;
        }

        private void BotonInfoOnClick (object sender, EventArgs eventArgs)
        {
            // Passes both running totals from the Anotador plus the whole last-move record, not
            // just the latest entry that the screen label shows.
            PopoutInfo.MostrarInfo(juego.Partida.Anotador.PuntosJugador1, juego.Partida.Anotador.PuntosJugador2, juego.UltimaJugadaRealizada, null);
        }

        private void BotonLevantarOnClick (object sender, EventArgs eventArgs) { Levantar();}

        private void BotonTirarOnClick (object sender, EventArgs eventArgs) { Tirar(); }

        public void Inicializar ()
        {
            // Game creation and event subscription happen together, only while no static game
            // exists, so later Inicializar calls reuse the current game and do not attach the
            // click handlers a second time.
            if (Juego == null)
            {
                IA.InteligenciaEscoba inteligencia = new IA.InteligenciaEscoba();
                juego = new Core.JuegoEscoba(inteligencia);

                BotonTirar.Click += BotonTirarOnClick;
                BotonLevantar.Click += BotonLevantarOnClick;
                BotonInfo.Click += BotonInfoOnClick;
                Screen.BackSelected += ScreenOnBackSelected;
            }

            if (settings != null)
            {
                // The saved Record string is parsed back into the running scores, so a match
                // resumes with the totals TerminarRonda stored.
                string puntos = settings.GetSetting(AvailableSettings.Record);
                juego.Partida.Anotador.FromString(puntos);

                string jugadorMano = settings.GetSetting(AvailableSettings.JugadorMano);
                // Only the exact value "Tu" makes the human (Jugador1) mano; any other value gives
                // it to Jugador2.
                if (jugadorMano == "Tu")
                {
                    juego.Partida.JugadorMano = juego.Partida.Jugador1;
                }else{juego.Partida.JugadorMano = juego.Partida.Jugador2;}
            }
            


            // A match that is already over only shows its outcome; no new round is started.
            if (Juego.Partida.Estado == Core.PartidaEscoba.Estados.PartidaTerminada)
            {
                string ganador = Juego.Partida.GanadorPartida == Juego.Partida.Jugador1 ? "GANASTE!" : "PERDISTE!";
                PopoutAlerta.ShowMessage("PARTIDA TERMINADA!: " + ganador, "Fin del Juego", null);
            }
            else
            {
                // The round is started before refreshing because RefrescarInterfaz reads the new
                // hands and table and then calls Continuar to deal or move.
                Juego.IniciarRonda();
                RefrescarInterfaz();
            }
        }

        void ScreenOnBackSelected (object sender, EventArgs eventArgs)
        {
            PopoutConfirmar.ShowConfirmation("Si sales de la partida se perderá todo el avance realizado.", "¿SALIR DE LA PARTIDA?", () =>
            {
                Screen.NavigateJugar();
            }, null);

        }

        /// <summary>
        /// Called from the result screen once the round has been scored; it closes the round in the
        /// model and then persists progress.
        /// </summary>
        public void TerminarRonda ()
        {
            Juego.TerminarRonda();

            if (settings != null)
            {
                if (juego.Partida.Estado == Core.PartidaEscoba.Estados.PartidaTerminada)
                {
                    // When the match is over the saved record becomes a new Anotador and the human
                    // is made mano again, so the next Inicializar starts fresh instead of resuming
                    // the finished match.
                    settings.SetSetting(AvailableSettings.Record, new Anotador().ToString());
                    settings.SetSetting(AvailableSettings.JugadorMano, "Tu");
                }
                else
                {
					settings.SetSetting(AvailableSettings.Record, juego.Partida.Anotador.ToString());
					// Stores "Tu" or "El" so Inicializar can restore who is mano; Inicializar
					// reads anything other than "Tu" as Jugador2.
					settings.SetSetting(AvailableSettings.JugadorMano, juego.Partida.JugadorMano == juego.Partida.Jugador1 ? "Tu" : "El");
                }
            }
        }

        /// <summary>
        /// Copies the model into the controls and then hands over to Continuar; because Continuar
        /// calls back here after dealing, one call can run several refresh passes before it returns
        /// or schedules a delayed computer move.
        /// </summary>
        private void RefrescarInterfaz ()
        {
            if (Juego.Partida.Estado != Core.PartidaEscoba.Estados.PartidaTerminada)
            {
                CartasMano.SetCartas(Juego.Partida.Jugador1.CartasMano);
                Turno.TurnoActual = Juego.EsTurnoDelJugadorHumano() ? Turnos.TeToca : Turnos.Esperando;

                CantidadEscobasOponente.SetCantidad(Juego.Partida.Jugador2.EscobasEnRonda);
                CantidadEscobasUsuario.SetCantidad(Juego.Partida.Jugador1.EscobasEnRonda);

                // Escoba piles and deck stacks get a display size computed from their counts,
                // while the CantidadEscobas controls get the raw count.
                EscobasOponente.Magnitud = Juego.Partida.Jugador2.EscobasEnRonda.ToMagnitudEscoba();
                EscobasUsuario.Magnitud = Juego.Partida.Jugador1.EscobasEnRonda.ToMagnitudEscoba();

                MazoMesa.Magnitud = Juego.Partida.Ronda.Mazo.CartasRestantes.ToMagnitudMazoMesa();
                MazoOponente.Magnitud = Juego.Partida.Jugador2.MazoJugador.CartasMazo.Count.ToMagnitudMazo();
                MazoUsuario.Magnitud = Juego.Partida.Jugador1.MazoJugador.CartasMazo.Count.ToMagnitudMazo();

                CartasOponente.SetCartas(Juego.Partida.Jugador2.CartasMano);
                // Last() needs UltimaJugadaRealizada to hold at least one entry; only the key of
                // the newest entry is shown.
                UltimaJugada.Text = Juego.UltimaJugadaRealizada.Last().Key;
                UltimaJugada.Visible = true;

                CartasMesa.SetCartas(Juego.Partida.Ronda.CartasMesa);

                Continuar();
            }
            else
            {
                var ganador = Juego.Partida.GanadorPartida == Juego.Partida.Jugador1 ? "GANASTE!" : "PERDISTE!";
                // Once the match has ended, dismissing the alert leads back to the play menu.
                PopoutAlerta.ShowMessage(ganador, "PARTIDA TERMINADA", () => Screen.NavigateJugar());
            }
        }

        private void Levantar ()
        {
            try
            {
                // CartaSeleccionada is an enum whose Ninguna value means no hand card is chosen;
                // any other value is cast to an index into Jugador1's hand.
                if (CartasMano.CartaSeleccionada == JuegosCartas.Clases.CartasMano.Ninguna)
                {
                    PopoutAlerta.ShowMessage("Debes seleccionar una carta de la mano", "SELECCIONA UNA CARTA", null);
                    return;
                }

                Carta cartaMano = Juego.Partida.Jugador1.CartasMano[(int)CartasMano.CartaSeleccionada];
                List<Carta> cartasMesa = new List<Carta>();

                // Copies the selection into a new list for the move, while the control's own
                // collection is still used below for the confirmation and the removal.
                foreach(var c in CartasMesa.CartasSeleccionadas)
                {cartasMesa.Add(c);}

                if (cartasMesa.Count == 0)
                {
                    PopoutAlerta.ShowMessage("Debes seleccionar al menos una carta de la mesa!", "SELECCIONA CARTAS", null);
                    return;
                }

                // The move is built before confirmation but validated only after the user
                // confirms.
                Core.JugadaEscobaLevantar jugada = new Core.JugadaEscobaLevantar(cartaMano, cartasMesa);

                    // Cancelling the confirmation only clears both selections and leaves the turn
                    // with the human.
                    PopoutConfirmacion.ConfirmarJugada(CartasMesa.CartasSeleccionadas.ToEnumCartas(), cartaMano.ToEnumCartas(), () =>
                    {
                        if (jugada.JugadaValida())
                        {
                            try
                            {
                                // Selected cards leave the table control before the model applies
                                // the move; the later refresh sets the table from the model again.
                                CartasMesa.RemoverCartasSeleccionadas();
                                Juego.HacerJugada(Juego.Partida.Jugador1, jugada);
                                // An empty table after a pickup means the human swept it, so the
                                // sweep animation plays before the refresh.
                                if (Juego.Partida.Ronda.CartasMesa.Count == 0)
                                {
                                    Screen.ShowAnimation();
                                }
                                RefrescarInterfaz();
                            }
                            catch (Exception ex)
                            {
                                PopoutAlerta.ShowMessage(ex.Message, "ERROR!", null);
                            }
                        }
                        else
                        {
                            // An invalid pickup is not undone: after the error is shown, the
                            // chosen hand card is thrown to the table as a Tirar move, so the turn
                            // is still used.
                            Erronea.MostrarJugadaErronea(CartasMesa.CartasSeleccionadas.ToEnumCartas(), cartaMano, () =>
                            {
                                CartasMano.CartaSeleccionada = JuegosCartas.Clases.CartasMano.Ninguna;
                                CartasMesa.DeseleccionarCartas();
                                Juego.HacerJugada(Juego.Partida.Jugador1, new Core.JugadaEscobaTirar(cartaMano));
                                RefrescarInterfaz();
                            });
                        }
                    }
                 , () => { CartasMano.CartaSeleccionada = JuegosCartas.Clases.CartasMano.Ninguna; CartasMesa.DeseleccionarCartas(); });
            }
            catch (Exception ex)
            {
                PopoutAlerta.ShowMessage(ex.Message, "ERROR!", null);
            }
        }

        private void Tirar ()
        {
            try
            {
                if (CartasMano.CartaSeleccionada == JuegosCartas.Clases.CartasMano.Ninguna)
                {
                    PopoutAlerta.ShowMessage("Debes seleccionar una carta de la mano", "SELECCIONA UNA CARTA", null);
                    return;
                }

                var CartaMano = Juego.Partida.Jugador1.CartasMano[(int)CartasMano.CartaSeleccionada];

                // Table cards selected while throwing suggest a pickup was meant, so a
                // confirmation asks first; cancelling clears the selection and refreshes without a
                // move.
                if (CartasMesa.CartasSeleccionadas.Count > 0)
                {
                    confirmacionTirar.ConfirmarTirar(CartaMano, () => EjecutarTirar(CartaMano), () =>
                    {
                        CartasMano.CartaSeleccionada = JuegosCartas.Clases.CartasMano.Ninguna;
                        CartasMesa.DeseleccionarCartas();
                        RefrescarInterfaz();
                    });
                }
                else
                {
                    CartasMesa.DeseleccionarCartas();
                    EjecutarTirar(CartaMano);
                }
            }
            catch (Exception ex)
            {
                PopoutAlerta.ShowMessage(ex.Message, "ERROR!", null);
            }
        }

        /// <summary>
        /// Shared by both Tirar paths; the move is applied for Jugador1 and the refresh then lets
        /// Continuar start the computer's turn.
        /// </summary>
        private void EjecutarTirar (Carta CartaMano)
        {
            Core.JugadaEscobaTirar jugada = new Core.JugadaEscobaTirar(CartaMano);
            Juego.HacerJugada(Juego.Partida.Jugador1, jugada);
            RefrescarInterfaz();
        }

        private void MostrarCartasRestantes ()
        {
            restantes.MostrarCartasRestantes(Juego.Partida.Ronda.CartasMesa.ToEnumCartas(), juego.Partida.Ronda.UltimoEnLevantar == juego.Partida.Jugador1, () =>
            {
                Juego.Partida.Ronda.LevantarUltimasCartas();
                Continuar();
            });
        }

        private void JugadaAutomatica ()
        {
            // Runs only on Jugador2's turn; on the human's turn Continuar ends here and the screen
            // waits for a button.
            if (Juego.Partida.Ronda.JugadorActual == Juego.Partida.Jugador2)
            {
                UltimaJugada.Visible = false;
                // The engine gets the computer's hand, the table and the sevens each player has
                // captured, human first and computer second, matching ResolverJugada's parameter
                // order.
                var jugada = Juego.Inteligencia.ResolverJugada(Juego.Partida.Jugador2.CartasMano,
                    Juego.Partida.Ronda.CartasMesa,
                    Juego.Partida.Jugador1.MazoJugador.CantidadSietes,
                    Juego.Partida.Jugador2.MazoJugador.CantidadSietes);
                CartasOponente.SetCartaSeleccionada(jugada.CartaMano);
                // The chosen hand card is highlighted first and the move applied 500 ms later, so
                // the human can see what the computer plays.
                Screen.ExecuteWithDelay(500, () =>
                {
                    if (jugada is Core.JugadaEscobaTirar)
                    {
                        try
                        {
                            Juego.HacerJugada(Juego.Partida.Jugador2, jugada);
                            RefrescarInterfaz();
                        }
                        catch (Exception ex)
                        {
                            PopoutAlerta.ShowMessage(ex.Message, "ERROR!", null);
                        }
                    }
                    else if (jugada is Core.JugadaEscobaLevantar)
                    {
                        // A pickup adds a second 500 ms step: the table cards are highlighted,
                        // then removed and the move applied, about one second after the choice in
                        // total.
                        CartasMesa.SetCartasSeleccionadas((jugada as Core.JugadaEscobaLevantar).CartasMesa);
                        Screen.ExecuteWithDelay(500, () =>
                        {
                            try
                            {
                                CartasMesa.RemoverCartasSeleccionadas();
                                Juego.HacerJugada(Juego.Partida.Jugador2, jugada);
                                RefrescarInterfaz();
                            }
                            catch (Exception ex)
                            {
                                PopoutAlerta.ShowMessage(ex.Message, "ERROR!", null);
                            }
                            
                        });
                    }   
                });
            }
        }

        /// <summary>
        /// After 2000 ms the cards left on the table are shown with a flag telling whether the
        /// human was last to pick up; once that view closes, LevantarUltimasCartas is applied to
        /// the round and Continuar reads its new state.
        /// </summary>
        private void MostrarCartasRestantesConDemora()
        {
            Screen.ExecuteWithDelay(2000, () =>
            {
                restantes.MostrarCartasRestantes(Juego.Partida.Ronda.CartasMesa.ToEnumCartas(), juego.Partida.Ronda.UltimoEnLevantar == juego.Partida.Jugador1, () =>
                {
                    Juego.Partida.Ronda.LevantarUltimasCartas();
                    Continuar();
                });
            });
        }

        private void Continuar()
        {
            // Dispatches on the round state: Repartiendo deals and refreshes, which calls back
            // here; MazoTerminado shows the leftover table cards; Terminada opens the result
            // screen; every other state goes to JugadaAutomatica.
            switch (Juego.Partida.Ronda.Estado)
            {
                case Core.RondaEscoba.Estados.Repartiendo:
                    Juego.RepartirMano();
                    RefrescarInterfaz();
                    break;
                case Core.RondaEscoba.Estados.MazoTerminado:
                    MostrarCartasRestantesConDemora();
                    break;
                case Core.RondaEscoba.Estados.Terminada:
                    Screen.NavigateResultado();
                    break;
                default:
                    JugadaAutomatica();
                    break;
            }
        }
    }
}
