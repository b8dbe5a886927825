/*
 * Converts the library's ARGBColor into an Android Color by passing its alpha, red, green and blue
 * channels to Color.Argb.
 */
using JuegosCartas.Clases;

namespace EscobaDe15.Droid
{
    public static class ExtensionMethods
    {
        public static Android.Graphics.Color ToAndroidColor(this ARGBColor color)
        {
            return Android.Graphics.Color.Argb(color.A, color.R, color.G, color.B);
        }


    }
}
