/*
 * Shows a count in a text view and hides its panel whenever the count is zero or less.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    class ControlCantidadEscobas : Fragment, ICantidadEscobas
    {
        TextView txtCantidad;
        RelativeLayout pnlCantidad;
        View view;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlCantidadEscobas, container, false);

            txtCantidad = view.FindViewById<TextView>(Resource.Id.txtCantidad);
            pnlCantidad = view.FindViewById<RelativeLayout>(Resource.Id.pnlCantidad);

            return view;
        }

        public void SetCantidad(int Cantidad)
        {
            txtCantidad.Text = Cantidad.ToString();
            // Invisible rather than Gone keeps the panel's space in the layout; e.g. 0 hides the
            // panel, while 3 shows it with the text "3".
            if (Cantidad > 0)
                pnlCantidad.Visibility = ViewStates.Visible;
            else
                pnlCantidad.Visibility = ViewStates.Invisible;
        }
    }
}
