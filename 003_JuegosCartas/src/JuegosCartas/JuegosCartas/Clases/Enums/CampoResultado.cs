/*
 * Identifies each score field that IResultado.CargarValor fills for one of the two players.
 */
namespace JuegosCartas.Clases
{
    public enum CampoResultado
    {
        CantidadSietes,
        CantidadOros,
        CantidadCartas,
        Escobas,
        SieteDeOro,
        Setenta,
        Oros,
        Cartas,
        Ronda,
        Anterior,
        Total
    }
}
