namespace JuegosCartas.Clases
{
    /// <summary>
    /// Coarse steps for how many escobas a control displays, from Cero through Mas.
    /// </summary>
    public enum MagnitudEscoba
    {
        Cero,
        Una,
        Dos,
        Tres,
        Mas
    }
}
