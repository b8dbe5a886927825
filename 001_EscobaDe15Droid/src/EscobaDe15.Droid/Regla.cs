/*
 * Fragment that shows a rule's title and text. SetRegla stores both strings and Refresh copies
 * them into the text views. OnCreateView calls Refresh after inflating, so strings set before the
 * view existed still appear.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Clases;

namespace EscobaDe15.Droid
{
    public class Regla : Android.App.Fragment
    {
        private TextView txtRegla;
        private TextView txtTitulo;

        private View view;

        private string titulo;
        private string regla;

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.regla, container, false);
            txtRegla = view.FindViewById<TextView>(Resource.Id.txtRegla);
            txtTitulo = view.FindViewById<TextView>(Resource.Id.txtReglaTitulo);
            Refresh();
            return view;
        }

        private void Refresh()
        {
            // These null checks let SetRegla run before OnCreateView; the text is shown later.
            if (txtTitulo != null)
                txtTitulo.Text = titulo;

            if (txtRegla != null)
                txtRegla.Text = regla;
        }

        public void SetRegla(string Titulo, string Regla)
        {
            this.titulo = Titulo.ToUpper();
            // Each "|" becomes a line break, so "a|b" shows as two lines.
            this.regla = Regla.Replace("|", "\r\n");
            Refresh();

        }
    }
}
