/*
 * Displays one picture for a MagnitudMazoMesa value. OnCreateView inflates the layout and keeps
 * its ImageView. The Magnitud setter stores the value and replaces the drawable. It relies on
 * OnCreateView having run, because image is assigned nowhere else.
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
    class ControlMazoMesa : Fragment, 
        IMazoMesa
    {
        private ImageView image;
        private View view;

        MagnitudMazoMesa magnitud;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlMazoMesa, container, false);

            image = view.FindViewById<ImageView>(Resource.Id.imgMazoMesa);

            return view;
        }

        public MagnitudMazoMesa Magnitud
        {
            get
            {
                return magnitud;
            }
            set
            {
                magnitud = value;
                // The drawable name is "mazoMesa" followed by the enum's integer, so a value of 2
                // looks up "mazoMesa2"; the getter only returns the stored field.
                image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "mazoMesa" + (int)magnitud));
            }
        }
    }
}
