/*
 * Asks whether the player wants to throw a given hand card onto the table, showing the card and a
 * question with yes and no buttons. ConfirmarTirar sets the display and stores two callbacks. A
 * button click clears Visible, which raises Dismissed, then plays the accept sound and runs the
 * matching callback.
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

namespace EscobaDe15.Droid
{
    public class ControlConfirmacionTirar : Fragment,
        IPopoutConfirmacionTirar
    {
        private TextView txtCarta;

        private ControlBotonPopout btnPopoutSi, btnPopoutNo;

        private ControlCarta CartaMano;

        private View view;

        private Action Positive;
        private Action Negative;

        bool vis;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                view = inflater.Inflate(Resource.Layout.ConfirmacionTirar, container, false);
            }
            catch (Exception)
            {
                throw;
            }

            txtCarta = view.FindViewById<TextView>(Resource.Id.txtControlCarta);
            // The buttons and the card view are fragments looked up through the FragmentManager;
            // they must exist when this view is created.
            btnPopoutNo = FragmentManager.FindFragmentById<ControlBotonPopout>(Resource.Id.btnControlNo);
            btnPopoutSi = FragmentManager.FindFragmentById<ControlBotonPopout>(Resource.Id.btnControlSi);
            CartaMano = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.CartaManoTirar);

            btnPopoutSi.Click += btnPopoutSiOnClick;
            btnPopoutNo.Click += btnPopoutNoOnClick;

            return view;
        }

        private void btnPopoutNoOnClick(object sender, EventArgs eventArgs)
        {
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Negative != null)
                Negative();
        }

        private void btnPopoutSiOnClick(object sender, EventArgs eventArgs)
        {
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Positive != null)
                Positive();
        }




        public void ConfirmarTirar(Carta CartaMano, Action Positivo, Action Negativo)
        {
            Visible = true;

            // The card view takes a Cartas value, so the Carta argument is converted with
            // ToEnumCartas; the question uses its upper-cased ToString.
            this.CartaMano.CartaVisible = CartaMano.ToEnumCartas();

            this.txtCarta.Text = string.Format("¿DESEAS TIRAR EL {0} ?", CartaMano.ToString().ToUpper());

            // These replace the callbacks of any earlier call.
            this.Positive = Positivo;
            this.Negative = Negativo;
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
