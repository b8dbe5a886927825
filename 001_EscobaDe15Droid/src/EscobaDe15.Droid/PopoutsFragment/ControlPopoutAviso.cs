/*
 * Shows a titled notice with one continue button. ShowMessage sets the title and message and
 * stores a callback. The click clears Visible, which raises Dismissed, then plays the accept sound
 * and runs the callback.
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
    public class ControlPopoutAviso : Fragment,
        IPopOutAviso
    {
        private TextView txtTitle, txtMessage;

        private ControlBotonLargo btnContinuarPopout;

        private View view;

        private Action Continue;

        bool vis;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                view = inflater.Inflate(Resource.Layout.PopoutAviso, container, false);
            }
            catch (Exception)
            {
                throw;
            }

            txtTitle = view.FindViewById<TextView>(Resource.Id.txtPopoutTitleAviso);
            txtMessage = view.FindViewById<TextView>(Resource.Id.txtPopoutTextAviso);
            // The continue button is a fragment, so it comes from the FragmentManager and must
            // exist when this view is created.
            btnContinuarPopout = FragmentManager.FindFragmentById<ControlBotonLargo>(Resource.Id.btnPopoutContinuarAviso);

            btnContinuarPopout.Click += BtnAceptarPopoutOnClick;

            return view;
        }

        private void BtnAceptarPopoutOnClick(object sender, EventArgs eventArgs)
        {
            this.Visible = false;

            SoundHelper.Play(SoundHelper.Sounds.Aceptar);

            if (Continue != null)
                Continue();
        }




        public void ShowMessage(string Text, string Title, Action Continue)
        {
            this.Visible = true;

            // Only the title is upper-cased; the message keeps its case. A null Title throws here,
            // after Visible is already set.
            this.txtTitle.Text = Title.ToUpper();
            this.txtMessage.Text = Text;

            // Replaces any earlier callback; with a null one, the click only hides the popout and
            // plays the sound.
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
                // Only records the flag; every false assignment raises Dismissed.
                vis = value;
                if (!value && Dismissed != null)
                    Dismissed(this, null);
            }
        }

        public event EventHandler Dismissed;
    }
}
