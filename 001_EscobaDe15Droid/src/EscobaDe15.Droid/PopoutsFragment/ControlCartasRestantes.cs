/*
 * Shows a popout listing the cards left on the table and who receives them, then waits for the
 * player to continue. MostrarCartasRestantes fills the text and a grid of card images and stores a
 * callback. The continue button's click clears Visible, plays the accept sound and runs that
 * callback. Visible is only a flag here: clearing it raises Dismissed so the hosting code can
 * react. MostrarCartasRestantes uses views bound in OnCreateView, so it must run after it.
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
    public class ControlCartasRestantes : Fragment,
        ICartasRestantes
    {
        private TextView txtCartas, txtNoCartas;

        private ControlBotonLargo btnContinuarPopoutRestantes;

        private LinearLayout pnlCartasMesa;

        private View view;

        /// <summary>
        /// Callback from the latest MostrarCartasRestantes call; each call replaces it rather than
        /// adding to it.
        /// </summary>
        private Action Continue;

        bool vis;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                view = inflater.Inflate(Resource.Layout.CartasRestantes, container, false);
            }
            catch (Exception)
            {
                throw;
            }

            txtCartas = view.FindViewById<TextView>(Resource.Id.txtControlCartas);
            txtNoCartas = view.FindViewById<TextView>(Resource.Id.txtControlNoCartas);
            pnlCartasMesa = view.FindViewById<LinearLayout>(Resource.Id.pnlControlCartas);
            // The continue button is itself a fragment, so it is found through the FragmentManager
            // rather than the inflated view and must exist when this view is created.
            btnContinuarPopoutRestantes = FragmentManager.FindFragmentById<ControlBotonLargo>(Resource.Id.btnContinuarPopoutRestantes);

            btnContinuarPopoutRestantes.Click += BtnAceptarPopoutOnClick;

            return view;
        }

        private void BtnAceptarPopoutOnClick(object sender, EventArgs eventArgs)
        {
            // Clearing Visible first means Dismissed listeners see the popout closed before the
            // game continues through the callback.
            this.Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Continue != null)
                Continue();
        }



        public void MostrarCartasRestantes(List<Cartas> CartasMesa, bool CartasRestantesParaJugadorHumano,
            Action Continue)
        {
            this.Visible = true;

            // Removes rows from any previous call so cards do not pile up.
            pnlCartasMesa.RemoveAllViews();

            int id = 101010101;

            LinearLayout HorizontalLayout = new LinearLayout(view.Context);

            HorizontalLayout.Orientation = Orientation.Horizontal;
            HorizontalLayout.SetGravity(GravityFlags.Center);
            HorizontalLayout.Id = id;
            id++;

            if (CartasMesa.Count > 0)
            {
                // The header agrees in number with the card count, and the suffix names the
                // receiver; one card for the human reads "LA CARTA RESTANTE ES PARA VOS".
                var c = CartasMesa.Count == 1 ? 
                    "LA CARTA RESTANTE ES PARA " : 
                    "LAS CARTAS RESTANTES SON PARA ";
                this.txtCartas.Text = c + 
                    (CartasRestantesParaJugadorHumano ? "VOS" : "EL");
                this.txtCartas.Visibility = ViewStates.Visible;

                foreach (Cartas carta in CartasMesa)
                {
                    ImageView imageView = new ImageView(HorizontalLayout.Context);

                    imageView.SetImageDrawable(ImageSourceHelper.GetDrawable(Resources, carta.ToString()));

                    // Each card image is 53 by 86 dp with 2 dp on each side, converted to pixels
                    // for the screen density.
                    LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(
                        ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 53),
                        ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 86));
                    layoutParams.LeftMargin = layoutParams.RightMargin = ImageSourceHelper.PxFromDp(HorizontalLayout.Context, 2);
                    imageView.LayoutParameters = layoutParams;

                    HorizontalLayout.AddView(imageView);

                    // Rows hold four cards; six cards give one full row added here and a row of
                    // two added after the loop.
                    if (HorizontalLayout.ChildCount == 4)
                    {
                        // then add it to the vertical layout
                        pnlCartasMesa.AddView(HorizontalLayout);
                        // and create a new horizontal layout
                        HorizontalLayout = new LinearLayout(view.Context);
                        HorizontalLayout.Orientation = Orientation.Horizontal;
                        HorizontalLayout.SetGravity(GravityFlags.Center);
                        id++;
                    }
                }
                // Adds the last partial row; skipped when the count is a multiple of four, because
                // the loop already added every row.
                if (HorizontalLayout.ChildCount > 0)
                {
                    // new horizontal layout has some views, so add it to vertical layout
                    pnlCartasMesa.AddView(HorizontalLayout);
                }

                pnlCartasMesa.Visibility = ViewStates.Visible;
                this.txtNoCartas.Visibility = ViewStates.Invisible;
            }
            else
            {
                // With no cards left, the header and grid are hidden and the no-cards message is
                // shown; Invisible keeps their layout space.
                this.txtCartas.Visibility = ViewStates.Invisible;
                pnlCartasMesa.Visibility = ViewStates.Invisible;
                txtNoCartas.Visibility = ViewStates.Visible;
            }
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
                // Only records the flag and does not change any view; every false assignment
                // raises Dismissed, even when it was already false.
                vis = value;
                if (!value && Dismissed != null)
                    Dismissed(this, null);
            }
        }

        public event EventHandler Dismissed;
    }
}
