/*
 * Fragment that inflates a score layout and shows two integer scores in its two text views.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EscobaDe15.Droid
{
    public class ControlPuntaje : Fragment
    {
        TextView txtEl;
        TextView txtTu;

        View view;

        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.puntaje, container, false);
            txtEl = view.FindViewById<TextView>(Resource.Id.txtPuntajeContrincante);
            txtTu = view.FindViewById<TextView>(Resource.Id.txtPuntajeTu);
            return view;
        }

        /// <summary>
        /// Call only after OnCreateView has assigned the text views. Tu goes to the player's view
        /// and El to the opponent's, so CargarPuntaje(7, 3) shows 7 and 3.
        /// </summary>
        public void CargarPuntaje(int Tu, int El)
        {
            txtEl.Text = El.ToString();
            txtTu.Text = Tu.ToString();
        }

    }
}
