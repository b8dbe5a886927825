/*
 * Shows an information popup with both players' scores and entries from a play log, then waits for
 * its accept button. MostrarInfo fills the popup and stores a continuation, and the accept click
 * hides the popup and runs that continuation. Visibility is a flag rather than a view state, and
 * switching it to false raises Dismissed, so dismissal listeners hear about it before the
 * continuation runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    public class ControlPopoutInfo : Fragment, IInformacion
    {

        private TextView txtJugadaAnt;
        private TextView txtJugada;
        private ControlPuntaje Puntaje;
        private ControlBotonLargo btnAceptarPopout;

        private View view;

        private Action Continue;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.popoutInfo, container, false);
            txtJugada = view.FindViewById<TextView>(Resource.Id.txtINFOJugada);
            txtJugadaAnt = view.FindViewById<TextView>(Resource.Id.txtINFOJugadaAnt);
            // The score panel and the accept button are fragments, so they are looked up through
            // the FragmentManager, not in the inflated view.
            Puntaje = FragmentManager.FindFragmentById<ControlPuntaje>(Resource.Id.ctlINFOPuntaje);

            btnAceptarPopout = FragmentManager.FindFragmentById<ControlBotonLargo>(Resource.Id.btnINFOAceptar);
            btnAceptarPopout.Click += BtnAceptarPopoutOnClick;
            return view;
        }

        private void BtnAceptarPopoutOnClick(object sender, EventArgs eventArgs)
        {
            // Hiding first raises Dismissed, and only then is the stored continuation invoked.
            Visible = false;
            SoundHelper.Play(SoundHelper.Sounds.Aceptar);
            if (Continue != null)
                Continue();
        }


        private bool vis;
        public void MostrarInfo(int PuntosTu, int PuntosEl, Dictionary<string, string> Log, Action Continue)
        {
            Visible = true;

            Puntaje.CargarPuntaje(PuntosTu, PuntosEl);

            // With a null log, both text views keep whatever they showed from an earlier call.
            if (Log != null)
            {
                var last = Log.LastOrDefault();
                txtJugadaAnt.Text = last.Value;

                var first = Log.FirstOrDefault();
                // With a single entry, first and last are the same pair, so only the previous-play
                // line shows. An empty log gives two default pairs with null keys, which also
                // compare equal and leave the previous line with null text.
                if (first.Key != last.Key)
                {
                    txtJugada.Text = first.Value;
                    txtJugada.Visibility = ViewStates.Visible;
                }
                else
                {
                    txtJugada.Visibility = ViewStates.Invisible;
                }
            }
            
            // Each call replaces any continuation left from an earlier call that was never
            // accepted.
            this.Continue = Continue;
        }

        public bool Visible
        {
            get { return vis; }
            // Only a change to false notifies, with null event args. Setting true raises nothing.
            set { vis = value; if (!value && dismissed != null) dismissed(this, null); }
        }

        private EventHandler dismissed;
        public event EventHandler Dismissed
        {
            add { dismissed += value; }
            remove { dismissed -= value; }
        }
    }
}
