/*
 * Asks the player to confirm a play by showing the hand card and the table cards it would take,
 * with yes and no buttons. ConfirmarJugada fills the card view and a grid of table-card images and
 * stores two callbacks. Each button clears Visible, which raises Dismissed, then plays the accept
 * sound and runs its own callback. ConfirmarJugada uses views bound in OnCreateView, so it must
 * come after it.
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
    public class ControlConfirmacionJugada : Fragment,
        IPopoutConfirmacion
    {
        private ControlBotonPopout btnJugadaSi, btnJugadaNo;

        private ControlCarta CartaManoJugada;
        private LinearLayout pnlCartasMesaJugada;

        private View view;

        /// <summary>
        /// Yes and no callbacks, overwritten by each ConfirmarJugada call.
        /// </summary>
        private Action Positive;
        private Action Negative;

        bool vis;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                view = inflater.Inflate(Resource.Layout.ConfirmacionJugada, container, false);
            }
            catch (Exception)
            {
                throw;
            }

            // The buttons and the hand card are fragments, so they are found through the
            // FragmentManager rather than the inflated view.
            btnJugadaNo = FragmentManager.FindFragmentById<ControlBotonPopout>(Resource.Id.btnJugadaNo);
            btnJugadaSi = FragmentManager.FindFragmentById<ControlBotonPopout>(Resource.Id.btnJugadaSi);
            CartaManoJugada = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.CartaManoJugada);
            pnlCartasMesaJugada = view.FindViewById<LinearLayout>(Resource.Id.pnlCartasMesaJugada);

            btnJugadaSi.Click += btnPopoutSiOnClick;
            btnJugadaNo.Click += btnPopoutNoOnClick;

            return view;
        }

        private void btnPopoutNoOnClick(object sender, EventArgs eventArgs)
        {
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Negative != null)
                Negative();
        }

        /// <summary>
        /// Same order as the no button: hide and raise Dismissed, play the sound, then run the yes
        /// callback.
        /// </summary>
        private void btnPopoutSiOnClick(object sender, EventArgs eventArgs)
        {
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Positive != null)
                Positive();
        }




        public void ConfirmarJugada(List<Cartas> CartasMesa, Cartas CartaMano,
            Action Positive, Action Negative)
        {
            Visible = true;

            // The hand card is shown for reference only, so it is locked against the user and
            // unselected before its card is set.
            CartaManoJugada.BloqueadaUsuario = true;
            CartaManoJugada.IsSelected = false;
            CartaManoJugada.CartaVisible = CartaMano;

            // Drops rows left over from a previous confirmation.
            pnlCartasMesaJugada.RemoveAllViews();


            int id = 101010101;

            LinearLayout HorizontalLayout = new LinearLayout(view.Context);

            HorizontalLayout.Orientation = Orientation.Horizontal;
            HorizontalLayout.SetGravity(GravityFlags.Center);
            HorizontalLayout.Id = id;
            id++;

            foreach (Cartas carta in CartasMesa)
            {
                ImageView imageView = new ImageView(HorizontalLayout.Context);

                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams( 
                    ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 53),
                    ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 86));
                layoutParams.LeftMargin = layoutParams.RightMargin = ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 2);
                imageView.LayoutParameters = layoutParams;
                imageView.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, carta.ToString()));
                HorizontalLayout.AddView(imageView);

                // This popout wraps at three cards per row, not four; five table cards give a row
                // of three here and a row of two after the loop.
                if (HorizontalLayout.ChildCount == 3)
                {
                    // then add it to the vertical layout
                    pnlCartasMesaJugada.AddView(HorizontalLayout);
                    // and create a new horizontal layout
                    HorizontalLayout = new LinearLayout(view.Context);
                    HorizontalLayout.Orientation = Orientation.Horizontal;
                    HorizontalLayout.SetGravity(GravityFlags.Center);
                    id++;
                }
            }
            // Adds the final partial row; with no table cards nothing is added and the panel stays
            // empty.
            if (HorizontalLayout.ChildCount > 0)
            {
                // new horizontal layout has some views, so add it to vertical layout
                pnlCartasMesaJugada.AddView(HorizontalLayout);
            }
            

            this.Positive = Positive;
            this.Negative = Negative;
        }


        public bool Visible
        {
            get
            {
                return vis;
            }
            set
            {
                // Only records the flag; every false assignment raises Dismissed.
                vis = value;
                if (!value && Dismissed != null)
                    Dismissed(this, null);
            }
        }

        public event EventHandler Dismissed;
    }
}
