/*
 * Tells the player that the chosen hand card will stay on the table. It shows that card, a message
 * naming it and the table cards in a grid, with a continue button. MostrarJugadaErronea fills
 * these views and stores a callback. The button click clears Visible, which raises Dismissed, then
 * plays the accept sound and runs the callback. The method uses views bound in OnCreateView, so it
 * must run after it.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EscobaDe15.Droid;
using JuegosCartas;
using JuegosCartas.Clases;
using JuegosCartas.Controles;
using System;
using System.Collections.Generic;

namespace EscobaDe15.Droid
{
    public class ControlJugadaErronea : Fragment,
        IJugadaErronea
    {
        private TextView txtCartaJugadaErronea;

        private ControlCarta CartaManoJugadaErronea;

        private ControlBotonLargo btnContinuarJugadaErronea;

        private LinearLayout pnlCartasMesaJugadaErronea;

        private View view;

        private Action Continue;

        bool vis;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                view = inflater.Inflate(Resource.Layout.PopoutJugadaErronea, container, false);
            }
            catch (Exception)
            {
                throw;
            }

            txtCartaJugadaErronea = view.FindViewById<TextView>(Resource.Id.txtPopoutCartaJugadaErronea);
            pnlCartasMesaJugadaErronea = view.FindViewById<LinearLayout>(Resource.Id.pnlPopoutCartasMesaJugadaErronea);
            // The continue button and the hand card are fragments, found through the
            // FragmentManager rather than the inflated view.
            btnContinuarJugadaErronea = FragmentManager.FindFragmentById<ControlBotonLargo>(Resource.Id.btnPopoutContinuarJugadaErronea);
            CartaManoJugadaErronea = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.CartaManoJugadaErronea);

            btnContinuarJugadaErronea.Click += BtnAceptarPopoutOnClick;

            return view;
        }

        private void BtnAceptarPopoutOnClick(object sender, EventArgs eventArgs)
        {
            // Hiding first means Dismissed fires before the game continues through the callback.
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Continue != null)
                Continue();
        }




        public void MostrarJugadaErronea(List<Cartas> CartasMesa, Carta CartaMano, Action Continue)
        {
            this.Visible = true;

            // The card view takes a Cartas value, so the Carta is converted; the message uses its
            // upper-cased ToString.
            CartaManoJugadaErronea.CartaVisible = CartaMano.ToEnumCartas();

            txtCartaJugadaErronea.Text = string.Format("TU {0} QUEDARÁ EN LA MESA...", CartaMano.ToString().ToUpper());

            // Clears rows from an earlier call.
            pnlCartasMesaJugadaErronea.RemoveAllViews();


            int id = 101010101;

            LinearLayout HorizontalLayout = new LinearLayout(view.Context);

            HorizontalLayout.Orientation = Orientation.Horizontal;
            HorizontalLayout.SetGravity(GravityFlags.Center);
            HorizontalLayout.Id = id;
            id++;

            foreach (Cartas carta in CartasMesa)
            {
                ImageView imageView = new ImageView(HorizontalLayout.Context);

                // Each image is 53 by 86 dp with 2 dp margins on each side, converted to pixels
                // for the screen density.
                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(
                    ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 53),
                    ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 86));
                layoutParams.LeftMargin = layoutParams.RightMargin = ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 2);
                imageView.LayoutParameters = layoutParams;
                imageView.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, carta.ToString()));
                HorizontalLayout.AddView(imageView);

                // Wraps at four cards per row; nine cards give two full rows here and a row of one
                // after the loop.
                if (HorizontalLayout.ChildCount == 4)
                {
                    // then add it to the vertical layout
                    pnlCartasMesaJugadaErronea.AddView(HorizontalLayout);
                    // and create a new horizontal layout
                    HorizontalLayout = new LinearLayout(view.Context);
                    HorizontalLayout.Orientation = Orientation.Horizontal;
                    HorizontalLayout.SetGravity(GravityFlags.Center);
                    id++;
                }
            }
            // Adds the leftover row; an empty table adds nothing.
            if (HorizontalLayout.ChildCount > 0)
            {
                // new horizontal layout has some views, so add it to vertical layout
                pnlCartasMesaJugadaErronea.AddView(HorizontalLayout);
            }


            // Unlike the remaining-cards popout, the panel is made visible even when there are no
            // table cards.
            pnlCartasMesaJugadaErronea.Visibility = ViewStates.Visible;

            this.Continue = Continue;
        }
        

        public bool Visible
        {
            get
            {
                return vis;
            }
            set
            {
                // Only records the flag; each false assignment raises Dismissed.
                vis = value;
                if (!value && Dismissed != null)
                    Dismissed(this, null);
            }
        }

        public event EventHandler Dismissed;
    }
}
