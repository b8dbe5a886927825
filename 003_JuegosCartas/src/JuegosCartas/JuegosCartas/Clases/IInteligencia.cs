/*
 * An empty interface that declares no members for implementers to supply.
 */
namespace JuegosCartas.Clases
{
    public interface IInteligencia
    {
    }
}
