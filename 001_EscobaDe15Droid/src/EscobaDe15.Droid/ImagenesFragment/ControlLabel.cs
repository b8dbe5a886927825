/*
 * Wraps one TextView from the ControlLabel layout as an IText fragment, so shared game code can
 * read, set, show or hide a label. The TextView is bound only in OnCreateView, so the Text setter
 * and both Visible accessors need that call first; only the Text getter tolerates the earlier
 * state, returning an empty string.
 */
using Android.App;
using Android.OS;
using Android.Views;
using EscobaDe15.Droid;
using JuegosCartas;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

using Android.Graphics;
using Android.Widget;
using EscobaDe15.Negocio;


namespace EscobaDe15.Droid
{
    class ControlLabel : Fragment,
        IText
    {
        private TextView txtTexto;
        private View view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlLabel, container, false);

            txtTexto = view.FindViewById<TextView>(Resource.Id.lblControlText);

            return view;
        }

        public string Text
        {
            get
            {
                if (txtTexto != null)
                    return txtTexto.Text;
                return "";
            }
            set
            {
                txtTexto.Text = value;
            }
        }

        public bool Visible
        {
            get
            {
                return txtTexto.Visibility == ViewStates.Visible;
            }
            set
            {
                // Hiding uses Gone, so the label also gives up its layout space.
                txtTexto.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }
    }

}
