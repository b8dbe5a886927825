/*
 * Card identifiers formed by the suit digit followed by the card number written out. The suit
 * digit matches Palo's integer value (Espada 1, Basto 2, Oro 3, Copa 4), so oro_10 is 3 then 10,
 * giving 310. Cards 8, 9 and the joker have no member here.
 */
namespace JuegosCartas.Clases
{
    //PaloNumero
    public enum Cartas
    {
        espada_1 = 11,
        espada_2 = 12,
        espada_3 = 13,
        espada_4 = 14,
        espada_5 = 15,
        espada_6 = 16,
        espada_7 = 17,
        espada_10 = 110,
        espada_11 = 111,
        espada_12 = 112,
        basto_1 = 21,
        basto_2 = 22,
        basto_3 = 23,
        basto_4 = 24,
        basto_5 = 25,
        basto_6 = 26,
        basto_7 = 27,
        basto_10 = 210,
        basto_11 = 211,
        basto_12 = 212,
        oro_1 = 31,
        oro_2 = 32,
        oro_3 = 33,
        oro_4 = 34,
        oro_5 = 35,
        oro_6 = 36,
        oro_7 = 37,
        oro_10 = 310,
        oro_11 = 311,
        oro_12 = 312,
        copa_1 = 41,
        copa_2 = 42,
        copa_3 = 43,
        copa_4 = 44,
        copa_5 = 45,
        copa_6 = 46,
        copa_7 = 47,
        copa_10 = 410,
        copa_11 = 411,
        copa_12 = 412,

        /// <summary>
        /// Sits one past copa_12 (412) and follows none of the suit-number pattern.
        /// </summary>
        error = 413
    }
}
