/*
 * Displays one picture for a MagnitudMazo value. OnCreateView inflates the layout and keeps its
 * ImageView. Setting Magnitud stores the value and swaps in the matching drawable. OnCreateView
 * must come first, since it is the only place image is assigned.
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
    class ControlMazo : Fragment, 
        IMazo
    {
        private ImageView image;
        private View view;

        MagnitudMazo magnitud;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlMazo, container, false);

            image = view.FindViewById<ImageView>(Resource.Id.imgMazo);

            return view;
        }

        public MagnitudMazo Magnitud
        {
            get
            {
                return magnitud;
            }
            set
            {
                magnitud = value;
                // The resource name is "mazo" followed by the enum's integer, so a value of 0
                // looks up "mazo0"; the getter returns only the stored field.
                image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "mazo" + (int)magnitud));
            }
        }
    }
}
