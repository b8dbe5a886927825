/*
 * Android screens of a card game. Gameplay loads the table fragments, passes them and itself to a
 * GameplayEscoba engine, and then acts as that engine's surface for popups, delays, animation and
 * navigation. Configurar builds a settings form from App.Settings and keeps edits in a pending map
 * until Save writes them. Reglamento and ComoJugar show rule text from static collections, which
 * must be filled before those screens open or their OnCreate throws. MainPage routes to the other
 * screens. Every Gameplay popup shares the pnlPopout overlay: each show method fills one fragment,
 * hides the others, shows that one, and hooks a one-shot Dismissed handler that hides it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EscobaDe15.Negocio.Screens;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    [Activity(Label = "Escoba de 15", 
        Icon = "@drawable/icon", 
        ScreenOrientation = ScreenOrientation.Portrait, 
        Theme = "@android:style/Theme.NoTitleBar")]
    public class Gameplay : Activity,
        IGameplayScreen,
        IPopoutConfirmacion,
        IPopOutAviso,
        IPopoutConfirmar,
        IInformacion,
        IJugadaErronea,
        ICartasRestantes,
        IPopoutConfirmacionTirar
    {
        /// <summary>
        /// Kept across activity instances. OnCreate builds a new engine only when Restart is true;
        /// otherwise the engine from an earlier OnCreate stays in place.
        /// </summary>
        public static GameplayEscoba GameplayEscoba;

        #region Propiedades

        /// <summary>
        /// Reflects whether the popup overlay is showing. The setter posts the change to the UI
        /// thread, so a read right after a set from another thread can still return the old state.
        /// </summary>
        public bool Visible
        {
            get { return pnlPopout.Visibility == ViewStates.Visible; }
            set
            {
                RunOnUiThread(() =>
                {
                    pnlPopout.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                });
            }
        }
        #endregion

        private ControlCartasMano CartasMano;
        private ControlCartasOponente CartasOponente;
        private ControlBoton btnTirar;
        private ControlBoton btnLevantar;
        private ControlCartasMesa CartasMesa;
        private ControlMazoMesa MazoMesa;
        private ControlEscobas EscobasUsuario;
        private ControlEscobas EscobasOponente;
        private ControlMazo MazoUsuario;
        private ControlMazo MazoOponente;
        private ControlCantidadEscobas CantidadEscobasUsuario;
        private ControlCantidadEscobas CantidadEscobasOponente;
        private ControlLabel UltimaJugada;
        private ControlTurno Turno;

        private ControlBoton BotonMusic;
        private ControlBoton BotonInfo;

        private LinearLayout pnlPopout;
        private ControlPopoutInfo PopoutInfo;
        private ControlPopoutAviso PopoutAviso;
        private ControlPopoutConfirmar PopoutConfirmar;
        private ControlConfirmacionTirar ConfirmacionTirar;
        private ControlCartasRestantes CartasRestantes;
        private ControlConfirmacionJugada ConfirmacionJugada;
        private ControlJugadaErronea JugadaErronea;

        private ImageView imgEscoba;

        /// <summary>
        /// OnCreate reads this flag but never clears it, so every recreation while it stays true
        /// builds a new engine.
        /// </summary>
        public static bool Restart; 

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                SetContentView(Resource.Layout.GameplayScreen);

                // The fragments are declared in the layout, so these lookups only find them after
                // SetContentView has inflated it.
                CartasMano = FragmentManager.FindFragmentById<ControlCartasMano>(Resource.Id.CartasMano);
                CartasOponente = FragmentManager.FindFragmentById<ControlCartasOponente>(Resource.Id.CartasOponente);

                btnTirar = FragmentManager.FindFragmentById<ControlBoton>(Resource.Id.btnTirar);
                btnLevantar = FragmentManager.FindFragmentById<ControlBoton>(Resource.Id.btnLevantar);

                CartasMesa = FragmentManager.FindFragmentById<ControlCartasMesa>(Resource.Id.CartasMesa);
                MazoMesa = FragmentManager.FindFragmentById<ControlMazoMesa>(Resource.Id.MazoMesa);
                EscobasUsuario = FragmentManager.FindFragmentById<ControlEscobas>(Resource.Id.EscobasUsuario);
                EscobasOponente = FragmentManager.FindFragmentById<ControlEscobas>(Resource.Id.EscobasOponente);
                MazoUsuario = FragmentManager.FindFragmentById<ControlMazo>(Resource.Id.MazoUsuario);
                MazoOponente = FragmentManager.FindFragmentById<ControlMazo>(Resource.Id.MazoOponente);
                CantidadEscobasUsuario = FragmentManager.FindFragmentById<ControlCantidadEscobas>(Resource.Id.CantidadEscobasUsuario);
                CantidadEscobasOponente = FragmentManager.FindFragmentById<ControlCantidadEscobas>(Resource.Id.CantidadEscobasOponente);
                UltimaJugada = FragmentManager.FindFragmentById<ControlLabel>(Resource.Id.UltimaJugada);
                Turno = FragmentManager.FindFragmentById<ControlTurno>(Resource.Id.Turno);

                BotonMusic = FragmentManager.FindFragmentById<ControlBoton>(Resource.Id.BotonSound);
                BotonInfo = FragmentManager.FindFragmentById<ControlBoton>(Resource.Id.BotonInfo);

                PopoutInfo = FragmentManager.FindFragmentById<ControlPopoutInfo>(Resource.Id.PopoutInfo);
                PopoutAviso = FragmentManager.FindFragmentById<ControlPopoutAviso>(Resource.Id.PopoutAviso);
                PopoutConfirmar = FragmentManager.FindFragmentById<ControlPopoutConfirmar>(Resource.Id.PopoutConfirmar);
                ConfirmacionTirar = FragmentManager.FindFragmentById<ControlConfirmacionTirar>(Resource.Id.PopoutTirar);
                CartasRestantes = FragmentManager.FindFragmentById<ControlCartasRestantes>(Resource.Id.CartasRestantes);
                ConfirmacionJugada = FragmentManager.FindFragmentById<ControlConfirmacionJugada>(Resource.Id.ConfirmacionJugada);
                JugadaErronea = FragmentManager.FindFragmentById<ControlJugadaErronea>(Resource.Id.pnlJugadaErronea);

                pnlPopout = FindViewById<LinearLayout>(Resource.Id.pnlPopout);
                imgEscoba = FindViewById<ImageView>(Resource.Id.imgEscoba);

                // Toggles music by parsing the stored string, negating it and storing
                // bool.ToString(). For example, "True" becomes "False". Boolean.Parse throws if
                // the stored value is not a boolean string.
                BotonMusic.Click += (a, b) =>
                {
                    App.Settings.SetSetting(AvailableSettings.MusicOn, (!Boolean.Parse(App.Settings.GetSetting(AvailableSettings.MusicOn))).ToString());
                    RefreshMusic();
                };
            }
            catch(Exception)
            {
                throw;
            }

                // The activity fills several engine roles (screen, popups and information panels),
                // so the positional order of these arguments must match the engine constructor.
                if(Restart)
                { 
                    GameplayEscoba = new GameplayEscoba(this,
                        btnTirar,
                        btnLevantar,
                        this,
                        this,
                        this,
                        UltimaJugada,

                        CartasMano,
                        CartasOponente,
                        CartasMesa,
                        MazoUsuario,
                        MazoOponente,
                        MazoMesa,
                        EscobasUsuario,
                        EscobasOponente,
                        Turno,

                        CantidadEscobasUsuario,
                        CantidadEscobasOponente,
                        App.Settings,

                        BotonInfo,
                        this,
                        this,
                        this,
                        this
                        );
                    // The engine is started right after construction, once every control it was
                    // given has been looked up.
                    GameplayEscoba.Inicializar();
                }

            // Runs on every creation, so the music button label matches the stored setting whether
            // or not a new engine was built.
            RefreshMusic();

            // The banner is added 500 ms after creation. A Handler built here is tied to the UI
            // thread's looper, so LoadAd runs on that thread.
            new Handler().PostDelayed(LoadAd, 500);
        }

        /// <summary>
        /// Builds a banner in code and attaches it to the root RelativeLayout. If that root is not
        /// found, the request is still sent but the view is never added, so nothing appears.
        /// </summary>
        private void LoadAd()
        {
            this.RunOnUiThread(() =>
            {
                var adView = new AdView(this);

                adView.AdUnitId = "ca-app-pub-0000000000000000/0000000000";
                adView.AdSize = AdSize.SmartBanner;

                // RelativeLayout parameters are used because the banner is added to a
                // RelativeLayout, where the AlignParentBottom rule takes effect.
                var layoutParams = new RelativeLayout.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.WrapContent);

                layoutParams.AddRule(LayoutRules.AlignParentBottom);
                adView.LayoutParameters = layoutParams;

                var request = AdHelper.AdWrapper.BuildRequest();
                adView.LoadAd(request);

                var pnlBase = FindViewById<RelativeLayout>(Resource.Id.pnlGameplayScreen);
                if (pnlBase != null)
                {
                    pnlBase.AddView(adView);
                    // Bringing the banner to the front keeps it drawn above game views that share
                    // the bottom of the layout.
                    pnlBase.BringChildToFront(adView);
                }
            });
        }

        /// <summary>
        /// Back is ignored while any popup overlay is visible. Otherwise the activity does not
        /// finish by itself; it only raises BackSelected, and its subscribers decide what happens.
        /// </summary>
        public override void OnBackPressed()
        {
            if(!Visible)
            { 
                SoundHelper.Play(SoundHelper.Sounds.Atras);
                BackSelected?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Sets the button text from the stored setting: "True" gives MusicOn and "False" gives
        /// MusicOff. Any other stored value makes Boolean.Parse throw.
        /// </summary>
        public void RefreshMusic()
        {
            if (Boolean.Parse(App.Settings.GetSetting(AvailableSettings.MusicOn)))
            {
                BotonMusic.Text = "MusicOn";
            }
            else
            {
                BotonMusic.Text = "MusicOff";
            }
        }

        public void NavigateResultado()
        {
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Resultado);
        }

        public void NavigateJugar()
        {
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Jugar);
        }

        /// <summary>
        /// Waits the given interval and then marshals the action to the UI thread. The Handler is
        /// created on the calling thread, so the caller needs a Looper, as the UI thread has.
        /// </summary>
        public void ExecuteWithDelay(int IntervalInMilliSeconds, System.Action Action)
        {
            new Handler().PostDelayed(() => RunOnUiThread(Action), IntervalInMilliSeconds);
        }

        #region BOTONES
        /// <summary>
        /// Raised with null event args from OnBackPressed when no popup is showing.
        /// </summary>
        public event EventHandler BackSelected;
        #endregion

        #region Imagenes

        /// <summary>
        /// Plays the sound and shows the image at once, then hides it 1000 ms later through
        /// ExecuteWithDelay.
        /// </summary>
        public void ShowAnimation()
        {
            SoundHelper.Play(SoundHelper.Sounds.Escoba);
            RunOnUiThread(() =>
            {
                imgEscoba.Visibility = ViewStates.Visible;
            });
            ExecuteWithDelay(1000, () =>
            {
                try
                {
                    imgEscoba.Visibility = ViewStates.Gone;
                }
                catch (Exception) { }
            });
        }

        #endregion

        #region Popouts


        /// <summary>
        /// Every popup method below follows this sequence on the UI thread: fill the fragment's
        /// content, make it the only visible popup, then show the shared overlay. The Dismissed
        /// handler is declared as null first so that the lambda can refer to itself and
        /// unsubscribe, which makes it fire once per showing.
        /// </summary>
        public void ConfirmarJugada(List<Cartas> cMesa, Cartas cMano, Action Positivo, Action Negativo)
        {
            RunOnUiThread(() =>
            {
                ConfirmacionJugada.ConfirmarJugada(cMesa, cMano, Positivo, Negativo);
                ShowFragment(ConfirmacionJugada);
                pnlPopout.Visibility = ViewStates.Visible;
                // Without the self-removal, handlers would pile up across showings, and each
                // dismissal would re-run the hide steps once for every earlier call.
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    ConfirmacionJugada.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(ConfirmacionJugada).Commit();
                });
                ConfirmacionJugada.Dismissed += ocultar;
            });
        }

        /// <summary>
        /// Same sequence as ConfirmarJugada, for a message with a single continue action.
        /// </summary>
        public void ShowMessage(String Text, String Title, Action Continue)
        {
            RunOnUiThread(() =>
            {
                PopoutAviso.ShowMessage(Text, Title, Continue);
                ShowFragment(PopoutAviso);
                pnlPopout.Visibility = ViewStates.Visible;
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    PopoutAviso.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(PopoutAviso).Commit();
                });
                PopoutAviso.Dismissed += ocultar;
            });
        }

        /// <summary>
        /// Same sequence as ConfirmarJugada, for a yes/no confirmation. Which action runs on which
        /// answer is decided inside the fragment.
        /// </summary>
        public void ShowConfirmation(String Text, String Title, Action Positive, Action Negative)
        {
            RunOnUiThread(() =>
            {
                PopoutConfirmar.ShowConfirmation(Text, Title, Positive, Negative);
                ShowFragment(PopoutConfirmar);
                pnlPopout.Visibility = ViewStates.Visible;
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    PopoutConfirmar.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(PopoutConfirmar).Commit();
                });
                PopoutConfirmar.Dismissed += ocultar;
            });
        }

        /// <summary>
        /// Same sequence as ConfirmarJugada. It passes both scores and the log dictionary on to the
        /// info fragment.
        /// </summary>
        public void MostrarInfo(Int32 PuntosTu, Int32 PuntosEl, Dictionary<String, String> Log, Action Continue)
        {
            RunOnUiThread(() =>
            {
                PopoutInfo.MostrarInfo(PuntosTu, PuntosEl, Log, Continue);
                ShowFragment(PopoutInfo);
                pnlPopout.Visibility = ViewStates.Visible;
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    PopoutInfo.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(PopoutInfo).Commit();
                });
                PopoutInfo.Dismissed += ocultar;
            });
        }

        /// <summary>
        /// Same sequence as ConfirmarJugada, for showing the table cards and hand card of a
        /// rejected play.
        /// </summary>
        public void MostrarJugadaErronea(List<Cartas> CartasMesa, Carta CartaMano, Action Continue)
        {
            RunOnUiThread(() =>
            {
                JugadaErronea.MostrarJugadaErronea(CartasMesa, CartaMano, Continue);
                ShowFragment(JugadaErronea);
                pnlPopout.Visibility = ViewStates.Visible;
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    JugadaErronea.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(JugadaErronea).Commit();
                });
                JugadaErronea.Dismissed += ocultar;
            });
        }

        /// <summary>
        /// Same sequence as ConfirmarJugada. The boolean tells the fragment whether the remaining
        /// cards go to the human player.
        /// </summary>
        public void MostrarCartasRestantes(List<Cartas> CartasMesa, Boolean CartasRestantesParaJugadorHumano, Action Continue)
        {
            RunOnUiThread(() =>
            {
                CartasRestantes.MostrarCartasRestantes(CartasMesa, CartasRestantesParaJugadorHumano, Continue);
                ShowFragment(CartasRestantes);
                pnlPopout.Visibility = ViewStates.Visible;
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    CartasRestantes.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(CartasRestantes).Commit();
                });
                CartasRestantes.Dismissed += ocultar;
            });
        }

        /// <summary>
        /// Same sequence as ConfirmarJugada, for confirming a throw of a single hand card.
        /// </summary>
        public void ConfirmarTirar(Carta cMano, Action Positivo, Action Negativo)
        {
            RunOnUiThread(() =>
            {
                ConfirmacionTirar.ConfirmarTirar(cMano, Positivo, Negativo);
                ShowFragment(ConfirmacionTirar);
                pnlPopout.Visibility = ViewStates.Visible;
                EventHandler ocultar = null;
                ocultar = (a, b) => RunOnUiThread(() =>
                {
                    ConfirmacionTirar.Dismissed -= ocultar;
                    pnlPopout.Visibility = ViewStates.Gone;
                    FragmentManager.BeginTransaction().Hide(ConfirmacionTirar).Commit();
                });
                ConfirmacionTirar.Dismissed += ocultar;
            });
        }

        #endregion

        /// <summary>
        /// Hides all seven popup fragments, including f itself, and then shows f, each in its own
        /// transaction. Commits run in order, so the final Show leaves exactly f visible among
        /// them.
        /// </summary>
        void ShowFragment(Fragment f)
        {
            FragmentManager.BeginTransaction().Hide(PopoutInfo).Commit();
            FragmentManager.BeginTransaction().Hide(PopoutConfirmar).Commit();
            FragmentManager.BeginTransaction().Hide(PopoutAviso).Commit();
            FragmentManager.BeginTransaction().Hide(ConfirmacionTirar).Commit();
            FragmentManager.BeginTransaction().Hide(CartasRestantes).Commit();
            FragmentManager.BeginTransaction().Hide(ConfirmacionJugada).Commit();
            FragmentManager.BeginTransaction().Hide(JugadaErronea).Commit();
            FragmentManager.BeginTransaction().Show(f).Commit();
        }
    }

    [Activity(Label = "Escoba de 15", 
        Icon = "@drawable/icon", 
        ScreenOrientation = ScreenOrientation.Portrait, 
        Theme = "@android:style/Theme.NoTitleBar")]
    public class Configurar : Activity
    {
        /// <summary>
        /// Set to true on the first change that differs from the stored value. Only CargarSettings
        /// resets it, so it stays true even after the user reverts the change.
        /// </summary>
        public Boolean Modified;

        /// <summary>
        /// Pending edits keyed by setting. A key is present only while its checkbox differs from
        /// the stored value.
        /// </summary>
        Dictionary<AvailableSettings, Object> tempValues;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ConfigScreen);

            CargarSettings();

            var btnSave = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnOKConfig);
            btnSave.Click += (a, b) => 
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                Save();
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.MainPage); 
            };
        }

        /// <summary>
        /// Rebuilds the form from scratch: it clears pending edits and removes old rows, so calling
        /// it again does not duplicate rows.
        /// </summary>
        void CargarSettings()
        {
            Modified = false;
            tempValues = new Dictionary<AvailableSettings, object>();
            var pn = FindViewById<LinearLayout>(Resource.Id.pnlConfig);
            pn.RemoveAllViews();

            if (App.Settings.SettingsList == null)
                throw new Exception("SETTINGS NO CONFIGURADOS");

            // Each setting that is user-resettable or user-configurable gets a labelled row. Only
            // configurable boolean settings also get a checkbox, so other rows show just the
            // label.
            foreach(var s in App.Settings.SettingsList.Where(s => s.UserResetable || s.UserConfigurable))
            {
                var pnlL = new LinearLayout(this) { Orientation = Orientation.Horizontal };
                var lbl = new TextView(this) { Text = s.NombreMostrar.ToUpper(), TextSize = 14 };
                lbl.SetTextColor(Android.Graphics.Color.White);
                lbl.SetTypeface(Android.Graphics.Typeface.Default, Android.Graphics.TypefaceStyle.Bold);
                // The label column is a fixed 200 dp, converted to pixels so the checkboxes line
                // up across rows.
                lbl.LayoutParameters = new LinearLayout.LayoutParams(ImageSourceHelper.PxFromDp(this, 200), LinearLayout.LayoutParams.WrapContent);
                pnlL.AddView(lbl);
                var val = App.Settings.GetSetting(s.Nombre);

                if(s.UserConfigurable && s.Tipo == typeof(Boolean))
                {
                    var tog = new CheckBox(this);
                    tog.Text = "";
                    tog.Checked = Boolean.Parse(val);
                    // Compares against the stored string on every change. For example, if the
                    // stored value is "False", checking gives "True", which differs, so the edit
                    // is recorded; unchecking gives "False", which matches, so the pending entry
                    // is removed.
                    tog.CheckedChange += (a, b) => 
                    {
                        var isChecked = tog.Checked;
                        if(isChecked.ToString() != App.Settings.GetSetting(s.Nombre))
                        {
                            Modified = true;
                            tempValues[s.Nombre] = isChecked;
                        }
                        else
                            tempValues.Remove(s.Nombre);
                    };

                    pnlL.AddView(tog);
                }

                pn.AddView(pnlL);
            }
        }

        /// <summary>
        /// Writes each pending value as its ToString() text, so booleans are stored as "True" or
        /// "False". With no pending edits, nothing is written.
        /// </summary>
        public void Save()
        {
            foreach(var v in tempValues)
            {
                App.Settings.SetSetting(v.Key, v.Value.ToString());
            }
        }

        /// <summary>
        /// Leaves for the main page without calling Save, so pending edits are dropped.
        /// </summary>
        public override void OnBackPressed()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.MainPage);
        }
    }

    [Activity(Label = "Escoba de 15", 
        Icon = "@drawable/icon", 
        ScreenOrientation = ScreenOrientation.Portrait, 
        Theme = "@android:style/Theme.NoTitleBar")]
    public class Reglamento : Activity
    {
        /// <summary>
        /// Rule title mapped to rule text. It must be filled, with at least one entry, before this
        /// screen opens, or CargarReglamento throws.
        /// </summary>
        public static Dictionary<string, string> Reglas;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Reglamento);

            CargarReglamento();

            var btnOk = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnOkReglas);
            btnOk.Click += (a, b) => 
            {
                SoundHelper.Play(SoundHelper.Sounds.Atras);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.ComoJugar); 
            };
        }

        public override void OnBackPressed()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.ComoJugar);
        }

        void CargarReglamento()
        {
            if (Reglas == null || Reglas.Count == 0)
                throw new Exception("REGLAMENTO NO CARGADO!");

            var pnlLayout = FindViewById<LinearLayout>(Resource.Id.pnlReglas);
            pnlLayout.RemoveAllViews();

            // Adds one Regla fragment per entry to pnlReglas, each in its own committed
            // transaction, so they are appended in the dictionary's enumeration order.
            foreach (var t in Reglas)
            {
                var tran = FragmentManager.BeginTransaction();
                var fragment = new Regla();
                fragment.SetRegla(t.Key, t.Value);

                tran.Add(pnlLayout.Id, fragment);
                tran.Commit();
            }
        }
    }

    [Activity(Label = "Escoba de 15", 
        Icon = "@drawable/icon", 
        ScreenOrientation = ScreenOrientation.Portrait, 
        Theme = "@android:style/Theme.NoTitleBar")]
    public class ComoJugar : Activity
    {
        /// <summary>
        /// Must hold exactly three entries: index 0 is the game objective, 1 covers winning and
        /// losing, and 2 is the warning text.
        /// </summary>
        public static List<string> ReglasCortas;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ComoJugarScreen);

            CargarReglas();

            var btnReglamento = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnVerReglamento);
            btnReglamento.Click += (a, b) => 
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Reglamento); 
            };
        }

        public override void OnBackPressed()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Jugar);
        }

        void CargarReglas()
        {
            // Any count other than three throws before any fragment is touched, so the three fixed
            // slots are never left partly filled.
            if (ReglasCortas == null || ReglasCortas.Count != 3)
                throw new Exception("Debe Haber 3 Reglas Cortas (Objetivo, Ganar y Perder, Atención");

            FragmentManager.FindFragmentById<Regla>(Resource.Id.reglaComoJugar_1).SetRegla("Objetivo Del Juego:", ReglasCortas[0]);
            FragmentManager.FindFragmentById<Regla>(Resource.Id.reglaComoJugar_2).SetRegla("Ganar y Perder:", ReglasCortas[1]);
            FragmentManager.FindFragmentById<Regla>(Resource.Id.reglaComoJugar_3).SetRegla("Atención:", ReglasCortas[2]);
        }
    }

    [Activity(Label = "Escoba de 15", 
        Icon = "@drawable/icon", 
        ScreenOrientation = ScreenOrientation.Portrait, 
        Theme = "@android:style/Theme.NoTitleBar")]
    public class MainPage : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.MainScreen);

            SoundHelper.Play(SoundHelper.Sounds.Home);

            var btnPlay = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnVistaPlay);
            btnPlay.Click += (a, b) => 
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Jugar); 
            };

            var btnSettings = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnSettings);
            btnSettings.Click += (a, b) => 
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Configurar); 
            };

            var btnMasJuegos = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnMasJuegos);
            btnMasJuegos.Click += (a, b) =>
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.MasJuegos);
            };
        }

        /// <summary>
        /// Plays on every pause, so leaving through a button plays the forward sound and then this
        /// one.
        /// </summary>
        protected override void OnPause()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            base.OnPause();
        }

        /// <summary>
        /// Plays the back sound, then falls through to the default behaviour, which finishes this
        /// activity.
        /// </summary>
        public override void OnBackPressed()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            base.OnBackPressed();
        }
    }
}
