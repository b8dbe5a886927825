/*
 * Declares ICarta, an interface with no members to implement.
 */
namespace JuegosCartas.Controles
{
    public interface ICarta
    {
    }
}
