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
                    return MagnitudEscoba.Ninguno;
                case 1:
                    return MagnitudEscoba.Uno;
                case 2:
                    return MagnitudEscoba.Dos;
                case 3:
                    return MagnitudEscoba.Tres;
                default:
                    return MagnitudEscoba.CuatroOMas;
            }
        }

        public static MagnitudMazoMesa ToMagnitudMazoMesa(this int cantidad)
        {
            if (cantidad == 0)
            {
                return MagnitudMazoMesa.Ninguna;
            }
            if (cantidad >= 1 && cantidad <= 7)
            {
                return MagnitudMazoMesa.FaltanTres;
            }
            if (cantidad > 7 && cantidad <= 17)
            {
                return MagnitudMazoMesa.FaltanDos;
            }
            if (cantidad > 17 && cantidad <= 27)
            {
                return MagnitudMazoMesa.FaltanUna;
            }

            return MagnitudMazoMesa.Todas;
        }

        public static MagnitudMazo ToMagnitudMazo(this int cantidad)
        {
            if (cantidad == 0)
            {
                return MagnitudMazo.Ninguna;
            }
            if (cantidad >= 1 && cantidad <= 10)
            {
                return MagnitudMazo.Muchas;
            }
            if (cantidad > 10 && cantidad <= 17)
            {
                return MagnitudMazo.Suficientes;
            }
            return MagnitudMazo.Pocas;
        }
    }
}
