/*
 * Extension methods on int that sort a count into coarse enum bands. ToMagnitudEscoba keeps 0 to 3
 * exact. ToMagnitudMazoMesa uses 0, 1-7, 8-17, 18-27 and above, and ToMagnitudMazo uses 0, 1-10,
 * 11-17 and above. A value outside the listed ranges, negatives included, falls into the last
 * band.
 */
using JuegosCartas.Clases;

namespace EscobaDe15.Negocio
{
    public static class MetodosExtension
    {
        public static MagnitudEscoba ToMagnitudEscoba(this int cantidad)
        {
            switch (cantidad)
            {
                case 0:
                    return MagnitudEscoba.Cero;
                case 1:
                    return MagnitudEscoba.Una;
                case 2:
                    return MagnitudEscoba.Dos;
                case 3:
                    return MagnitudEscoba.Tres;
                default:
                    return MagnitudEscoba.Mas;
            }
        }

        public static MagnitudMazoMesa ToMagnitudMazoMesa(this int cantidad)
        {
            if (cantidad == 0)
            {
                return MagnitudMazoMesa.Nada;
            }
            if (cantidad >= 1 && cantidad <= 7)
            {
                return MagnitudMazoMesa.Poco;
            }
            if (cantidad > 7 && cantidad <= 17)
            {
                return MagnitudMazoMesa.Algo;
            }
            if (cantidad > 17 && cantidad <= 27)
            {
                return MagnitudMazoMesa.Mucho;
            }

            return MagnitudMazoMesa.Todo;
        }

        /// <summary>
        /// Example: 10 is Poco and 11 is Algo, and any count above 17 or below 0 returns Mucho.
        /// </summary>
        public static MagnitudMazo ToMagnitudMazo(this int cantidad)
        {
            if (cantidad == 0)
            {
                return MagnitudMazo.Nada;
            }
            if (cantidad >= 1 && cantidad <= 10)
            {
                return MagnitudMazo.Poco;
            }
            if (cantidad > 10 && cantidad <= 17)
            {
                return MagnitudMazo.Algo;
            }
            return MagnitudMazo.Mucho;
        }
    }
}
