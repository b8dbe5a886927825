/*
 * One card image that shows either a card face or the card back, and draws a selection frame
 * behind it. CartaVisible and DadaVuelta each redraw the image from the other's current value, so
 * they can be set in either order. A face is looked up by the name of its card enum value. A tap
 * toggles IsSelected and then raises CartaSelected or CartaUnSelected, unless BloqueadaUsuario is
 * set; the hand and opponent controls drive cards through these members. Every property touches
 * the inflated image, so OnCreateView must have run first.
 */
using System;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    public class ControlCarta : Fragment, ICarta
    {
        ImageView image;
        View view;
        bool isSelected;
        bool dadaVuelta;
        Cartas cartaVisible;

        ImageView border;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlCarta, container, false);

            image = view.FindViewById<ImageView>(Resource.Id.image);

            // Resets only the flag; the frame background stays as the layout defines it until
            // IsSelected is next set.
            isSelected = false;
            image.Click += image_Click;

            return view;
        }

        private void image_Click(object sender, EventArgs e)
        {
            if (!BloqueadaUsuario)
            {
                // The new state is stored and drawn before the event fires, so handlers already
                // see it.
                IsSelected = !IsSelected;

                if (IsSelected)
                {
                    if (CartaSelected != null)
                        CartaSelected(this, null);
                }
                else if (CartaUnSelected != null)
                    CartaUnSelected(this, null);
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                // Selection shows only through the background: "frame" when selected, "noframe"
                // otherwise.
                image.SetBackgroundDrawable(value ? ImageSourceHelper.GetDrawable(Resources, "frame") : ImageSourceHelper.GetDrawable(Resources, "noframe"));
            }
        }

        public bool DadaVuelta
        {
            get
            {
                return dadaVuelta;
            }
            set
            {
                dadaVuelta = value;
                if (dadaVuelta)
                {
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "back"));
                }
                else
                {
                    // Turning the card face up draws cartaVisible, which is the enum's default
                    // value if no card was ever assigned.
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, cartaVisible.ToString()));
                }
            }
        }

        public Cartas CartaVisible
        {
            get
            {
                return cartaVisible;
            }
            set
            {
                cartaVisible = value;
                // Assigning a card while it is face down keeps the back showing; the face appears
                // once DadaVuelta is cleared.
                if (!dadaVuelta)
                {
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, cartaVisible.ToString()));
                }
                else
                {
                    image.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, "back"));
                }
            }
        }

        /// <summary>
        /// Acts on the whole inflated view, so hiding the card hides its frame too.
        /// </summary>
        public ViewStates Visibility
        {
            get
            {
                return view.Visibility;
            }
            set
            {
                view.Visibility = value;
            }
        }

        /// <summary>
        /// When true, taps are ignored completely: no toggle and no event.
        /// </summary>
        public bool BloqueadaUsuario { get; set; }

        public event EventHandler CartaSelected;
        public event EventHandler CartaUnSelected;
    }
}
