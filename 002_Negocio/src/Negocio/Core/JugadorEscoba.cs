using JuegosCartas.Clases;

namespace EscobaDe15.Negocio.Core
{
    public class JugadorEscoba : Jugador
    {
        public int EscobasEnRonda { get; set; }

        /// <summary>
        /// Información Relacionada con el mazo de los jugadores para futuras
        /// implementaciones como mostrar mazo del PC y poder realizar alguna inteligencia artificial
        /// (resultados relacionados con el mazo que se lleva)
        /// </summary>
        public MazoJugadorEscoba MazoJugador { get; private set; }

        /// <summary>
        /// Crea un jugador y reinicia su estado
        /// </summary>
        public JugadorEscoba(string Nombre, bool EsHumano) : base(Nombre, EsHumano) { ReiniciarJugador(); }

        public void ReiniciarJugador()
        {
            EscobasEnRonda = 0;
            MazoJugador = new MazoJugadorEscoba();
        }
    }
}
