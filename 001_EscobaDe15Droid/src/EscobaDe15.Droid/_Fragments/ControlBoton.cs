/*
 * An image button fragment whose picture is chosen by its text, with one image while pressed and
 * another otherwise. OnInflate reads the text from a layout attribute and keeps the activity, and
 * Refresh loads both images from that activity's resources. So the fragment must be inflated from
 * XML, which runs OnInflate, before OnCreateView builds the image. Taps on the image are passed on
 * through the public Click event, with this fragment as the sender.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Controles;
using Android.Util;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace EscobaDe15.Droid
{
    class ControlBoton : Fragment, IBoton
    {
        ImageView button;
        View view;
        Activity act;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlBoton, container, false);

            button = view.FindViewById<ImageView>(Resource.Id.button);

            button.Click += button_Click;
            Refresh();

            return view;
        }

        public override void OnInflate(Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
            act = activity;
            base.OnInflate(activity, attrs, savedInstanceState);
            // Reads the custom text attribute from the XML tag; the styled-attribute array is
            // recycled once the value is copied out.
            TypedArray a = activity.ObtainStyledAttributes(attrs, Resource.Styleable.CustomAttr);
            text = a.GetString(Resource.Styleable.CustomAttr_att_txt);
            a.Recycle();
        }

        private void button_Click(object sender, EventArgs e)
        {
            // Raised with a null EventArgs, so handlers must not read it.
            if (Click != null)
                Click(this, null);
        }

        public event EventHandler Click;
        string text;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // Before OnCreateView there is no image yet, and the text set here is applied when
                // OnCreateView calls Refresh.
                if (button != null)
                    Refresh();
            }
        }

        private void Refresh()
        {
            // Builds the image from the text, e.g. Text "Ok" loads "botonOkDown" while pressed and
            // "botonOk" otherwise; the empty state set goes last because a state list uses the
            // first entry that matches.
            StateListDrawable states = new StateListDrawable();
            states.AddState(new int[] { Android.Resource.Attribute.StatePressed },
                ImageSourceHelper.GetDrawable(act.Resources, "boton" + Text + "Down"));
            states.AddState(new int[] { }, ImageSourceHelper.GetDrawable(act.Resources, "boton" + Text));

            button.SetImageDrawable(states);
        }
    }
}
