namespace JuegosCartas.Clases
{
    /// <summary>
    /// Selects which of the two players, Tu or El, a result value belongs to.
    /// </summary>
    public enum JugadorResultado
    {
        Tu,
        El
    }
}
