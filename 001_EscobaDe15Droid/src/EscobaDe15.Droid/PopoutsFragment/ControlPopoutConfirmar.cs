/*
 * Shows a titled question with two buttons and runs one of two callbacks. ShowConfirmation sets
 * the text and stores both callbacks. The Salir button runs Positive and the Cancelar button runs
 * Negative, each after clearing Visible, which raises Dismissed, and playing the accept sound.
 */
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EscobaDe15.Droid;
using JuegosCartas;
using JuegosCartas.Controles;
using System;

namespace EscobaDe15.Droid
{
    public class ControlPopoutConfirmar : Fragment,
        IPopoutConfirmar
    {
        private TextView txtTitle, txtText;

        private ControlBotonPopout btnPopoutSalir, btnPopoutCancelar;

        private View view;

        private Action Positive;
        private Action Negative;

        bool vis;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                view = inflater.Inflate(Resource.Layout.PopoutConfirmar, container, false);
            }
            catch (Exception)
            {
                throw;
            }

            txtTitle = view.FindViewById<TextView>(Resource.Id.txtPopoutTitle);
            txtText = view.FindViewById<TextView>(Resource.Id.txtPopoutText);
            // Both buttons are fragments found through the FragmentManager; they must exist when
            // this view is created.
            btnPopoutSalir = FragmentManager.FindFragmentById<ControlBotonPopout>(Resource.Id.btnPopoutSalir);
            btnPopoutCancelar = FragmentManager.FindFragmentById<ControlBotonPopout>(Resource.Id.btnPopoutCancelar);

            btnPopoutCancelar.Click += btnPopoutCancelarOnClick;
            btnPopoutSalir.Click += btnPopoutSalirOnClick;

            return view;
        }

        private void btnPopoutCancelarOnClick(object sender, EventArgs eventArgs)
        {
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            // With a null Negative, cancel only hides the popout and plays the sound.
            if(Negative != null)
                Negative();
        }

        private void btnPopoutSalirOnClick(object sender, EventArgs eventArgs)
        {
            Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if(Positive != null)
                Positive();
        }




        public void ShowConfirmation(string Text, string Title, Action Positive, Action Negative)
        {
            this.Visible = true;

            this.txtText.Text = Text;
            // The title is upper-cased but the text is not; a null Title throws after the text is
            // already set.
            this.txtTitle.Text = Title.ToUpper();

            // Both callbacks replace those of any earlier call.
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
                // Only records the flag; each false assignment raises Dismissed, even when it was
                // already false.
                vis = value;
                if (!value && Dismissed != null)
                    Dismissed(this, null);
            }
        }

        public event EventHandler Dismissed;
    }
}
