/*
 * Immutable colour value holding alpha, red, green and blue components, with the three-component
 * constructor defaulting alpha to 255, fully opaque on the usual 0–255 scale.
 */
namespace JuegosCartas.Clases
{
    public class ARGBColor
    {
        public int A { get; private set; }
        public int R { get; private set; }
        public int G { get; private set; }
        public int B { get; private set; }

        public ARGBColor(int r, int g, int b) : this(255, r, g, b) { }
        public ARGBColor(int a, int r, int g, int b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }
    }
}
