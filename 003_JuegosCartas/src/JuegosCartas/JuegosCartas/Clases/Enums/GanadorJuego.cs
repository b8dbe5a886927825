/*
 * Game outcome, where Ninguno is used when neither El nor Tu has won.
 */
namespace JuegosCartas.Clases
{
    public enum GanadorJuego
    {
        Ninguno,
        El,
        Tu
    }
}
