namespace JuegosCartas.Clases
{
    /// <summary>
    /// Ordered from empty to whole, with values 0 to 4.
    /// </summary>
    public enum MagnitudMazoMesa
    {
        Nada,
        Poco,
        Algo,
        Mucho,
        Todo
    }
}
