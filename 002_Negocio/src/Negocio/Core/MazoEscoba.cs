/*
 * Builds the Escoba deck from the base forty-card deck by replacing its tens, elevens and twelves
 * with this class's static cards, whose third constructor argument differs from the card number.
 * Those statics, plus SieteOro, are shared instances that other code, such as ResultadoRonda,
 * looks up.
 */
using JuegosCartas.Clases;

namespace EscobaDe15.Negocio.Core
{
    public class MazoEscoba : Mazo
    {
        public MazoEscoba() : base(Mazo.ModoMazo.CuarentaCartas)
        {
            // Each removal comes before its four Add calls, so the newly added cards are not
            // themselves removed.
            Cartas.RemoverPorNumero(10);
            Cartas.Add(DiezBasto);
            Cartas.Add(DiezOro);
            Cartas.Add(DiezCopa);
            Cartas.Add(DiezEspada);

            Cartas.RemoverPorNumero(11);
            Cartas.Add(OnceBasto);
            Cartas.Add(OnceEspada);
            Cartas.Add(OnceOro);
            Cartas.Add(OnceCopa);

            Cartas.RemoverPorNumero(12);
            Cartas.Add(DoceOro);
            Cartas.Add(DoceBasto);
            Cartas.Add(DoceCopa);
            Cartas.Add(DoceEspada);
        }

        /// <summary>
        /// SieteOro is not added to the deck here; ResultadoRonda checks the players' piles for
        /// this instance.
        /// </summary>
        public static Carta SieteOro = new Carta(7, Palo.Oro, 0);
        public static Carta DiezOro = new Carta(10, Palo.Oro, 8);
        public static Carta OnceOro = new Carta(11, Palo.Oro, 9);
        public static Carta DoceOro = new Carta(12, Palo.Oro, 10);

        public static Carta DiezBasto = new Carta(10, Palo.Basto, 8);
        public static Carta OnceBasto = new Carta(11, Palo.Basto, 9);
        public static Carta DoceBasto = new Carta(12, Palo.Basto, 10);

        public static Carta DiezCopa = new Carta(10, Palo.Copa, 8);
        public static Carta OnceCopa = new Carta(11, Palo.Copa, 9);
        public static Carta DoceCopa = new Carta(12, Palo.Copa, 10);

        public static Carta DiezEspada = new Carta(10, Palo.Espada, 8);
        public static Carta OnceEspada = new Carta(11, Palo.Espada, 9);
        public static Carta DoceEspada = new Carta(12, Palo.Espada, 10);
    }
}
