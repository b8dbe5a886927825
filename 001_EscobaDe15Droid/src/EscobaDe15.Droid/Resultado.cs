/*
 * The end-of-round results screen. OnCreate maps eleven text views per player and builds a
 * ResultadoEscoba from the current gameplay, passing this activity as both IResultado and
 * IResultadoScreen; the value returned by MostrarResultado picks the background and the sound. An
 * interstitial ad is built and loaded at the same time. NavigateJugar and NavigateGameplay show
 * that ad if it has loaded and defer navigation until it closes, otherwise they navigate at once.
 * The static NavigateToGameplay flag tells the close handler which screen to open.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Widget;
using EscobaDe15.Negocio.Screens;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    [Activity(Label = "Escoba de 15", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]

    public class Resultado : Activity, IResultado, IResultadoScreen
    {
        private TextView txtCantSietesEl;
        private TextView txtCantOrosEl;
        private TextView txtCantCartasEl;
        private TextView txtEscobasEl;
        private TextView txtSieteOroEl;
        private TextView txtSetentaEl;
        private TextView txtOrosEl;
        private TextView txtCartasEl;
        private TextView txtRondaEl;
        private TextView txtAnteriorEl;
        private TextView txtTotalEl;
        private TextView txtCantSietesTu;
        private TextView txtCantOrosTu;
        private TextView txtCantCartasTu;
        private TextView txtEscobasTu;
        private TextView txtSieteOroTu;
        private TextView txtSetentaTu;
        private TextView txtOrosTu;
        private TextView txtCartasTu;
        private TextView txtRondaTu;
        private TextView txtAnteriorTu;
        private TextView txtTotalTu;

        private ResultadoEscoba resultado;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.resultado);


            // The EL ids fill the El column and the DE ids the Tu column. Both run from 01 to 11
            // in the same field order, and CargarValor mirrors that order.
            txtCantSietesEl = FindViewById<TextView>(Resource.Id.txtResEL01);
            txtCantOrosEl = FindViewById<TextView>(Resource.Id.txtResEL02);
            txtCantCartasEl = FindViewById<TextView>(Resource.Id.txtResEL03);
            txtEscobasEl = FindViewById<TextView>(Resource.Id.txtResEL04);
            txtSieteOroEl = FindViewById<TextView>(Resource.Id.txtResEL05);
            txtSetentaEl = FindViewById<TextView>(Resource.Id.txtResEL06);
            txtOrosEl = FindViewById<TextView>(Resource.Id.txtResEL07);
            txtCartasEl = FindViewById<TextView>(Resource.Id.txtResEL08);
            txtRondaEl = FindViewById<TextView>(Resource.Id.txtResEL09);
            txtAnteriorEl = FindViewById<TextView>(Resource.Id.txtResEL10);
            txtTotalEl = FindViewById<TextView>(Resource.Id.txtResEL11);

            txtCantSietesTu = FindViewById<TextView>(Resource.Id.txtResDE01);
            txtCantOrosTu = FindViewById<TextView>(Resource.Id.txtResDE02);
            txtCantCartasTu = FindViewById<TextView>(Resource.Id.txtResDE03);
            txtEscobasTu = FindViewById<TextView>(Resource.Id.txtResDE04);
            txtSieteOroTu = FindViewById<TextView>(Resource.Id.txtResDE05);
            txtSetentaTu = FindViewById<TextView>(Resource.Id.txtResDE06);
            txtOrosTu = FindViewById<TextView>(Resource.Id.txtResDE07);
            txtCartasTu = FindViewById<TextView>(Resource.Id.txtResDE08);
            txtRondaTu = FindViewById<TextView>(Resource.Id.txtResDE09);
            txtAnteriorTu = FindViewById<TextView>(Resource.Id.txtResDE10);
            txtTotalTu = FindViewById<TextView>(Resource.Id.txtResDE11);

            var btn = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnResultadoAceptar);
            // The accept button does no navigation itself; it only raises Continuar, with null
            // event args, for its subscribers.
            btn.Click += (a, e) =>
            {
                if (continuar != null)
                    continuar(this, null);
            };

            var back = FindViewById<LinearLayout>(Resource.Id.resultadoBackground);

            resultado = new ResultadoEscoba(Gameplay.GameplayEscoba, this, this);
            // Null means there is no match winner, which gives the default background and the
            // plain result sound. True plays the win sound and false the lose sound, both over the
            // rules-screen background.
            bool? mostrarResultado = resultado.MostrarResultado();

            if (mostrarResultado.HasValue)
            {
                back.SetBackgroundDrawable(ImageSourceHelper.GetDrawable(Resources, "backScreenReglamento"));

                if (mostrarResultado.Value)
                {
                    SoundHelper.Play(SoundHelper.Sounds.Ganaste);
                }
                else
                {
                    SoundHelper.Play(SoundHelper.Sounds.Perdiste);
                }

            }
            else
            {
                back.SetBackgroundDrawable(ImageSourceHelper.GetDrawable(Resources, "backScreenDefault"));
                SoundHelper.Play(SoundHelper.Sounds.Resultado);
            }


            FinalAd = AdHelper.AdWrapper.ConstructFullPageAd(this, "YOUR_AD_UNIT_ID");


            var listener = new AdHelper.AdListenWrapper();

            // A failed load is ignored: AdLoaded stays false, so both navigation methods skip the
            // ad and move on at once.
            listener.AdFailed += (a, e) =>
            {
            };

            listener.AdLoaded += () =>
            {
                // The flag is set only if the ad reports itself loaded when this callback fires.
                if (FinalAd.IsLoaded)
                {
                    AdLoaded = true;
                }

            };

            listener.AdClosed += () =>
            {

                // Navigation from the ad-closed callback is posted to the UI thread before it
                // starts a new screen.
                RunOnUiThread(() =>
                {
                    // NavigateToGameplay was set by whichever navigation method showed the ad:
                    // true restarts the game and false returns to the Jugar menu.
                    if (NavigateToGameplay)
                    {
                        SoundHelper.Play(SoundHelper.Sounds.Adelante);
                        // This is the same reset as in NavigateGameplay: detach the game, drop the
                        // static gameplay, raise Restart, then navigate.
                        Gameplay.GameplayEscoba.Juego = null;
                        Gameplay.GameplayEscoba = null;
                        Gameplay.Restart = true;
                        NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Gameplay);
                    }
                    else
                    {
                        SoundHelper.Play(SoundHelper.Sounds.Adelante);
                        NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Jugar);
                    }


                });

            };


            // The listener is attached before CustomBuild, so the load callbacks reach it.
            FinalAd.AdListener = listener;

            AdHelper.AdWrapper.CustomBuild(FinalAd);

            // AdLoaded is static and shared by every instance, so it is cleared here to drop a
            // value left by an earlier results screen. The AdLoaded callback sets it again once
            // this ad is ready.
            AdLoaded = false;

        }


        public void SetGanador(GanadorJuego ganador)
        {
            // A win for El shows the "perdiste" image, a win for Tu shows "ganaste", and Ninguno
            // shows the neutral "resultado" image. Any other value leaves the image unchanged.
            var image = this.FindViewById<ImageView>(Resource.Id.imgResultado);

            switch (ganador)
            {
                case GanadorJuego.El:
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "perdiste"));
                    break;
                case GanadorJuego.Tu:
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "ganaste"));
                    break;
                case GanadorJuego.Ninguno:
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "resultado"));
                    break;

            }
        }

        public void CargarValor(CampoResultado campo, JugadorResultado jugador, int valor)
        {
            // Any jugador other than El goes to the Tu column, and a campo outside the eleven
            // cases changes nothing. Example: (Escobas, Tu, 3) sets txtEscobasTu to "3".
            if (jugador == JugadorResultado.El)
            {
                switch (campo)
                {
                    case CampoResultado.CantidadSietes:
                        txtCantSietesEl.Text = valor.ToString();
                        return;

                    case CampoResultado.CantidadOros:
                        txtCantOrosEl.Text = valor.ToString();
                        return;

                    case CampoResultado.CantidadCartas:
                        txtCantCartasEl.Text = valor.ToString();
                        return;

                    case CampoResultado.Escobas:
                        txtEscobasEl.Text = valor.ToString();
                        return;

                    case CampoResultado.SieteDeOro:
                        txtSieteOroEl.Text = valor.ToString();
                        return;

                    case CampoResultado.Setenta:
                        txtSetentaEl.Text = valor.ToString();
                        return;
                    case CampoResultado.Oros:
                        txtOrosEl.Text = valor.ToString();
                        return;

                    case CampoResultado.Cartas:
                        txtCartasEl.Text = valor.ToString();
                        return;

                    case CampoResultado.Ronda:
                        txtRondaEl.Text = valor.ToString();
                        return;

                    case CampoResultado.Anterior:
                        txtAnteriorEl.Text = valor.ToString();
                        return;

                    case CampoResultado.Total:
                        txtTotalEl.Text = valor.ToString();
                        return;
                }
            }
            else
            {
                switch (campo)
                {
                    case CampoResultado.CantidadSietes:
                        txtCantSietesTu.Text = valor.ToString();
                        return;

                    case CampoResultado.CantidadOros:
                        txtCantOrosTu.Text = valor.ToString();
                        return;

                    case CampoResultado.CantidadCartas:
                        txtCantCartasTu.Text = valor.ToString();
                        return;

                    case CampoResultado.Escobas:
                        txtEscobasTu.Text = valor.ToString();
                        return;

                    case CampoResultado.SieteDeOro:
                        txtSieteOroTu.Text = valor.ToString();
                        return;

                    case CampoResultado.Setenta:
                        txtSetentaTu.Text = valor.ToString();
                        return;
                    case CampoResultado.Oros:
                        txtOrosTu.Text = valor.ToString();
                        return;

                    case CampoResultado.Cartas:
                        txtCartasTu.Text = valor.ToString();
                        return;

                    case CampoResultado.Ronda:
                        txtRondaTu.Text = valor.ToString();
                        return;

                    case CampoResultado.Anterior:
                        txtAnteriorTu.Text = valor.ToString();
                        return;

                    case CampoResultado.Total:
                        txtTotalTu.Text = valor.ToString();
                        return;
                }
            }
        }

        private EventHandler continuar;
        public event EventHandler Continuar
        {
            add { continuar += value; }
            remove { continuar -= value; }
        }

        /// <summary>
        /// Both flags are static, so they outlive this activity and carry over to any later results
        /// screen.
        /// </summary>
        private static bool NavigateToGameplay;
        private static bool AdLoaded;

        public void NavigateJugar()
        {
            // With a loaded ad, the move to the Jugar menu waits for the AdClosed handler.
            // Otherwise the player goes there straight away.
            if (AdLoaded)
            {
                NavigateToGameplay = false;
                FinalAd.Show();
            }
            else
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Jugar);
            }
        }

        private InterstitialAd FinalAd;
        /// <summary>
        /// The override does not call base, so the back key does nothing here and the screen is
        /// left only through the navigation methods.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        public void NavigateGameplay()
        {
            // With a loaded ad, the restart happens in the AdClosed handler. Without one, it
            // happens here with the same reset steps.
            if (AdLoaded)
            {
                NavigateToGameplay = true;
                FinalAd.Show();
            }
            else
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                Gameplay.GameplayEscoba.Juego = null;
                Gameplay.GameplayEscoba = null;
                Gameplay.Restart = true;
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Gameplay);
            }
        }
    }
}
