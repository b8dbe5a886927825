/*
 * A fragment that shows whose turn it is as a text banner, recolored from the shared Colores
 * palette whenever TurnoActual is assigned.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    public class ControlTurno : Fragment, ITurno
    {
        private TextView txtTurno;

        private View view;

        private Turnos turnoActual;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.turno, container, false);
            txtTurno = view.FindViewById<TextView>(Resource.Id.txtTurno);
            return view;
        }

        public Turnos TurnoActual
        {
            get { return turnoActual; }
            // The setter writes to txtTurno, which is assigned only in OnCreateView, so it relies
            // on the view already existing. Values other than Esperando and TeToca are stored but
            // leave the banner's text and color as they were.
            set
            {
                turnoActual = value;
                switch (turnoActual)
                {
                    case Turnos.Esperando:
                        txtTurno.Text = "ESPERANDO...";
                        txtTurno.SetBackgroundColor(Colores.TurnoEsperando.ToAndroidColor());
                        break;
                    case Turnos.TeToca:
                        txtTurno.Text = "¡TU TURNO!";
                        txtTurno.SetBackgroundColor(Colores.TuTurno.ToAndroidColor());
                        break;
                }
            }
        }
    }
}
