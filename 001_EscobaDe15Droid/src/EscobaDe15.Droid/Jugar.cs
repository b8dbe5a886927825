/*
 * A portrait menu screen with two buttons: one starts a fresh game and the other opens the
 * how-to-play screen. The back key returns to the main page.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using JuegosCartas.Clases;

namespace EscobaDe15.Droid
{
    [Activity(Label = "Escoba de 15", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]

    public class Jugar : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.jugar);

            var btnJugar = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnJUGARJugar);
            btnJugar.Click += (a, e) =>
            {
                // A new Anotador's string form overwrites the saved Record, and "Tu" is stored as
                // JugadorMano, so the new match starts with a blank score and the human player as
                // hand.
                App.Settings.SetSetting(AvailableSettings.Record, new Anotador().ToString());
                App.Settings.SetSetting(AvailableSettings.JugadorMano, "Tu");

                // The game is detached from the current gameplay object before the static
                // reference is dropped. Restart is then raised before navigating, which is the
                // same reset sequence Resultado uses to play again.
                if (Gameplay.GameplayEscoba != null)
                    Gameplay.GameplayEscoba.Juego = null;

                Gameplay.GameplayEscoba = null;

                SoundHelper.Play(SoundHelper.Sounds.Adelante);

                Gameplay.Restart = true;
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.Gameplay);
            };

            var btnComo = FragmentManager.FindFragmentById<BotonGenerico>(Resource.Id.btnJUGARComoJugar);
            btnComo.Click += (a, e) =>
            {
                SoundHelper.Play(SoundHelper.Sounds.Adelante);
                NavigationHelper.Navigate(this, NavigationHelper.AppScreens.ComoJugar);
            };
        }

        public override void OnBackPressed()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.MainPage);

        }
    }
}
