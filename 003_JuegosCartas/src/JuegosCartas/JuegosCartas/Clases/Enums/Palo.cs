/*
 * Card suits, where Comodin is 0 and the four real suits run from 1 to 4. Mazo iterates the range
 * from Espada to Copa.
 */
namespace JuegosCartas.Clases
{
    public enum Palo
    {
        Comodin,
        Espada,
        Basto,
        Oro,
        Copa
    }
}
