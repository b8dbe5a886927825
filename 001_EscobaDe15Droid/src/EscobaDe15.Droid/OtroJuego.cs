/*
 * A fragment for one entry in the other-games list: it shows the name and description of the
 * JuegoExtraAndroid given to CargarJuego, loads its image in the background, and opens the game's
 * store page when tapped. CargarJuego has to be called before the view is created, because
 * OnCreateView calls Refresh, which reads that game's fields.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Clases;
using Uri = Android.Net.Uri;

namespace EscobaDe15.Droid
{
    public class OtroJuego : Android.App.Fragment
    {
        private TextView txtDescripcion;
        private TextView txtTitulo;
        private ImageView imgJuego;

        private View view;

        private JuegoExtraAndroid juego;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.otrojuego, container, false);
            txtDescripcion = view.FindViewById<TextView>(Resource.Id.txtOtrojuegoDescripcion);
            txtTitulo = view.FindViewById<TextView>(Resource.Id.txtReglaTitulo);
            imgJuego = view.FindViewById<ImageView>(Resource.Id.imgOtrojuegoImagen);
            var lyt = view.FindViewById<LinearLayout>(Resource.Id.otroJuegoLayout);
            lyt.Click += (a, e) =>
            {
                var intent = new Intent(Intent.ActionView);
                    // The store app's own URI scheme is tried first. If no activity handles it,
                    // the same id is opened as a web page instead.
                    intent.SetData(Uri.Parse("market://details?id=" + juego.Uid));
                if (!MyStartActivity(intent) )
                {
                    intent.SetData(Uri.Parse("https://play.google.com/store/apps/details?id=" + juego.Uid));
                    MyStartActivity(intent);
                }
            };
            Refresh();
            return view;
        }

        /// <summary>
        /// Returns false instead of throwing when no installed activity can handle the intent, and
        /// that false is what triggers the web fallback.
        /// </summary>
        private bool MyStartActivity(Intent aIntent)
        {
            try
            {
                StartActivity(aIntent);
                return true;
            }
            catch (ActivityNotFoundException)
            {
                return false;
            }
        }

        private void Refresh()
        {
            // FindViewById yields null for an id missing from the layout, so each view is checked
            // before use.
            if(txtTitulo != null) txtTitulo.Text = juego.Nombre;
            if(txtDescripcion != null) txtDescripcion.Text = juego.Descripcion;

            if (imgJuego != null)
            {
                // The download runs in an AsyncTask so the network call stays off the UI thread.
                // The task is given the ImageView to fill when it finishes.
                var img = new SetImageIcon();
                img.img = imgJuego;
                img.Execute(juego.UrlImagen);
            }


        }

        public void CargarJuego(JuegoExtraAndroid Juego)
        {

            this.juego = Juego;


        }




        /// <summary>
        /// A background image loader: RunInBackground fetches and decodes the bitmap into a field,
        /// and OnPostExecute, which AsyncTask runs on the UI thread, puts it into img.
        /// </summary>
        class SetImageIcon : AsyncTask<Java.Lang.String, Java.Lang.Void, Java.Lang.String>
        {
            public ImageView img;
            private Bitmap myBitmap;

            protected override Java.Lang.String RunInBackground(params Java.Lang.String[] parms)
            {
                Java.Net.HttpURLConnection connection = null;
                try
                {
                    Java.Net.URL url = new Java.Net.URL(parms[0].ToString());
                    connection =
                            (Java.Net.HttpURLConnection)url.OpenConnection();
                    connection.DoInput = true;
                    using System.IO.Stream input = connection.InputStream;
                    myBitmap = BitmapFactory.DecodeStream(input);
                }
                catch
                {

                    // Any exception, such as a malformed URL or a network error, leaves no bitmap,
                    // so the image view keeps what the layout gave it.
                    myBitmap = null;
                }
                finally
                {
                    // The connection is released whether or not the download worked.
                    if (connection != null)
                        connection.Disconnect();
                }

                // The returned string carries nothing; the result reaches OnPostExecute through
                // myBitmap instead.
                return new Java.Lang.String();
            }


            protected override void OnPostExecute(Java.Lang.Object result)
            {
                if(myBitmap != null)
                    img.SetImageDrawable(new BitmapDrawable(myBitmap));
            }
        }
    }
}
