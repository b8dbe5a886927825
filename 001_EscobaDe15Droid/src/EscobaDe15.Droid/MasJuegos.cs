/*
 * Lists other games. Each line of the bundled juegos.txt asset is parsed into a JuegoExtraAndroid
 * and shown as its own OtroJuego fragment inside the masJuegosJuegos layout.
 */
using System.IO;
using System.Text;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using JuegosCartas.Clases;

namespace EscobaDe15.Droid
{
    [Activity(Label = "Escoba de 15", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]

    public class MasJuegos : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.masJuegos);

            using Stream open = Assets.Open("juegos.txt");
            using StreamReader reader = new StreamReader(open, Encoding.UTF8);

            // Every line is read here, before the using declarations dispose the reader and stream
            // at the end of OnCreate.
            CargarJuegos(reader);


        }

        public override void OnBackPressed()
        {
            SoundHelper.Play(SoundHelper.Sounds.Atras);
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.MainPage);
        }

        void CargarJuegos(StreamReader data)
        {
            LinearLayout lyt = FindViewById<LinearLayout>(Resource.Id.masJuegosJuegos);
            // The layout is cleared first, so the list is rebuilt from the file rather than
            // appended to.
            lyt.RemoveAllViews();

            var line = data.ReadLine();

            // Reading stops at the end of the file or at the first empty line, so nothing after a
            // blank line is shown.
            while (!string.IsNullOrEmpty(line))
            {
                FragmentTransaction transaction = FragmentManager.BeginTransaction();
                var juego = new OtroJuego();

                // The game is handed over before the commit. Because a transaction commit runs
                // later, OtroJuego's OnCreateView finds its game already set.
                juego.CargarJuego(JuegoExtraAndroid.FromString(line));


                transaction.Add(lyt.Id, juego);
                transaction.Commit();

                line = data.ReadLine();
            }

            
        }



    }
}
