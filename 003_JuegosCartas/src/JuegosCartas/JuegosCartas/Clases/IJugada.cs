/*
 * Abstract base with no behaviour, where each subclass only supplies its display Nombre.
 */
namespace JuegosCartas.Clases
{
    public abstract class IJugada
    {
        public abstract string Nombre { get; }
    }
}
