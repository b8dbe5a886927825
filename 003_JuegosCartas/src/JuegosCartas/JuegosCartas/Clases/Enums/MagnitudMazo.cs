namespace JuegosCartas.Clases
{
    /// <summary>
    /// Coarse steps for how large a deck pile is shown, from Nada to Mucho.
    /// </summary>
    public enum MagnitudMazo
    {
        Nada,
        Poco,
        Algo,
        Mucho
    }
}
