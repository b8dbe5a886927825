/*
 * Displays one picture for a MagnitudEscoba value. OnCreateView inflates the layout and keeps its
 * ImageView, and setting Magnitud then loads the drawable named from a prefix plus the enum's
 * integer. Set Magnitud only after OnCreateView has run, because only OnCreateView assigns image.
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
    class ControlEscobas : Fragment, 
        IEscobas
    {
        private ImageView image;
        private View view;

        MagnitudEscoba magnitud;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlEscobas, container, false);

            image = view.FindViewById<ImageView>(Resource.Id.imgEscoba);

            return view;
        }

        public MagnitudEscoba Magnitud
        {
            get
            {
                return magnitud;
            }
            set
            {
                magnitud = value;
                // The enum is cast to int before joining, so a value whose integer is 3 asks
                // ImageSourceHelper for "escobas3".
                image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "escobas" + (int)magnitud));
            }
        }
    }
}
