/*
 * Shared colour constants, each built with the three-component constructor, so every one has alpha
 * 255.
 */
namespace JuegosCartas.Clases
{
    public static class Colores
    {
        public static ARGBColor CartaSeleccionada = new ARGBColor(241, 196, 15);
        public static ARGBColor TurnoEsperando = new ARGBColor(231, 76, 60);
        public static ARGBColor TuTurno = new ARGBColor(0, 51, 204);
    }
}
