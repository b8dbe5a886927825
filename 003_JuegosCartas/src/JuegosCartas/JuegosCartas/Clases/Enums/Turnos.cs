/*
 * Two turn states a turn indicator is set to.
 */
namespace JuegosCartas.Clases
{
    public enum Turnos
    {
        TeToca,
        Esperando
    }
}
