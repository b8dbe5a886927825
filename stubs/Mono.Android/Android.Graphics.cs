// Stand-in for Android.Graphics and Android.Graphics.Drawables (Mono.Android): no renderer; members keep
// their values and draw nothing. A Drawable carries the name of the resource it was loaded from.
using System.IO;
using System.Linq;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color { A = (byte)alpha, R = (byte)red, G = (byte)green, B = (byte)blue };
        }

        public static Color White
        {
            get { return Argb(255, 255, 255, 255); }
        }
    }

    public enum TypefaceStyle
    {
        Bold = 1
    }

    public class Typeface
    {
        public static Typeface Default = new Typeface();
    }

    public class Bitmap
    {
        public enum Config
        {
            Argb8888
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap { Width = width, Height = height };
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeResource(Resources res, int id)
        {
            // Always gives a 1x1 bitmap and ignores the resource id; Android decodes the
            // resource's image at its own size.
            return Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            // Reads nothing from the stream and always gives a 1x1 bitmap; Android decodes its
            // image, or gives null when it cannot.
            return Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        }
    }

    public class Rect
    {
        public Rect(int left, int top, int right, int bottom)
        {
        }
    }

    public class RectF
    {
        public RectF(Rect r)
        {
        }
    }

    public class Xfermode
    {
    }

    public static class PorterDuff
    {
        public enum Mode
        {
            SrcIn
        }
    }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode)
        {
        }
    }

    public class Paint
    {
        public enum Style
        {
            Fill,
            Stroke
        }

        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public float StrokeWidth { get; set; }

        public void SetStyle(Style style)
        {
        }

        public Xfermode SetXfermode(Xfermode xfermode)
        {
            return xfermode;
        }
    }

    public class Canvas
    {
        public Canvas(Bitmap bitmap)
        {
        }

        public void DrawARGB(int a, int r, int g, int b)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        internal Drawable(string Nombre)
        {
            this.Nombre = Nombre;
        }

        internal virtual string Nombre { get; private set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) : base("bitmap") { }
    }

    // Shows the drawable of its default state (the empty state set).
    public class StateListDrawable : Drawable
    {
        private Drawable porDefecto;

        public StateListDrawable() : base(null) { }

        public void AddState(int[] stateSet, Drawable drawable)
        {
            if (!stateSet.Any())
            {
                porDefecto = drawable;
            }
        }

        internal override string Nombre
        {
            get { return porDefecto == null ? null : porDefecto.Nombre; }
        }
    }
}
