/*
 * A fragment for the long button layout that works like BotonGenerico. It gets its image names
 * from the layout text attribute in OnInflate, builds a pressed/normal image pair in Refresh when
 * the view is created, and forwards the image's click as its own Click event with itself as
 * sender. OnInflate has to run before OnCreateView, since Refresh needs act and Text.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JuegosCartas.Controles;
using Android.Graphics.Drawables;
using Android.Util;

namespace EscobaDe15.Droid
{
    class ControlBotonLargo : Fragment, IBoton
    {
        ImageView button;
        View view;
        Activity act;
        string text;

        public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.control_boton_largo, container, false);
            button = view.FindViewById<ImageView>(Resource.Id.btnImage);
            button.Click += button_Click;
            Refresh();

            return view;
        }

        public override void OnInflate(Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
            act = activity;
            base.OnInflate(activity, attrs, savedInstanceState);

            // Retrieve styled attributes.
            var a = activity.ObtainStyledAttributes(attrs, Resource.Styleable.CustomAttr);
            // With a Text of "X", Refresh looks up "botonX" and "botonXDown". A null attribute
            // yields "boton" and "botonDown".
            Text = a.GetString(Resource.Styleable.CustomAttr_att_txt);

            // Don't forget this.
            a.Recycle();
        }

        void button_Click(object sender, EventArgs e)
        {
            // Passes null event args, so handlers can use only the sender.
            if (Click != null)
                Click(this, null);
        }

        public event EventHandler Click;

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        void Refresh()
        {
            StateListDrawable states = new StateListDrawable();
            // The order matters: the empty state set at the end matches any state, so it must come
            // after the pressed entry, or the pressed image is never chosen. A name with no
            // drawable gives a null image through the ImageSourceHelper extension.
            states.AddState(new int[] { Android.Resource.Attribute.StatePressed }, act.Resources.GetDrawable("boton" + Text + "Down"));
            states.AddState(new int[] { }, act.Resources.GetDrawable("boton" + Text));

            button.SetImageDrawable(states);
        }
    }
}
