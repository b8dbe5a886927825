// Stand-in for Android.Widget (Mono.Android): the views the app's layouts and code use; no rendering.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum LayoutRules
    {
        AlignParentBottom = 12
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; }
        public float TextSize { get; set; }

        public void SetTextColor(Color color)
        {
        }

        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        private bool marcado;

        public CompoundButton(Context context) : base(context) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get { return marcado; }
            set
            {
                if (marcado != value)
                {
                    marcado = value;
                    if (CheckedChange != null)
                    {
                        CheckedChange(this, new CheckedChangeEventArgs());
                    }
                }
            }
        }

        internal override bool Clicable
        {
            get { return true; }
        }

        /// <summary>
        /// Always returns true; Android returns what the base click handling gives, which is false
        /// when no click listener is set.
        /// </summary>
        public override bool PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
            return true;
        }

        public class CheckedChangeEventArgs : EventArgs
        {
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        internal Drawable Imagen { get; private set; }

        public void SetImageDrawable(Drawable drawable)
        {
            Imagen = drawable;
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public Orientation Orientation { get; set; }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            /// <summary>
            /// Records no rule, so AlignParentBottom has no effect here; Android keeps it for the
            /// RelativeLayout to place the child by.
            /// </summary>
            public void AddRule(LayoutRules verb)
            {
            }
        }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }
    }
}
