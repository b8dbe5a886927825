namespace JuegosCartas.Clases
{
    /// <summary>
    /// Hand slot index where Ninguna (-1) means no selection and Carta1–Carta3 map to 0-based list
    /// positions 0–2.
    /// </summary>
    public enum CartasMano
    {
        Ninguna = -1,
        Carta1 = 0,
        Carta2 = 1,
        Carta3 = 2
    }
}
