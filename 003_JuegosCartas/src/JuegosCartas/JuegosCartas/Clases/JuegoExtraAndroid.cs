/*
 * Describes another game entry with name, description, id and image id, parsed from a
 * semicolon-separated line. UrlImagen builds the image address by inserting ImagenUid into a fixed
 * template that requests a 200-pixel size.
 */
using System;

namespace JuegosCartas.Clases
{
    public class JuegoExtraAndroid
    {
        public String Nombre { get; private set; }
        public String Descripcion { get; private set; }
        public String Uid { get; private set; }
        public String ImagenUid { get; private set; }

        public String UrlImagen
        {
            get
            {
                return String.Format("http://assets-01.app.lk/icons/2/{0}?size=200", ImagenUid);
            }
        }

        public JuegoExtraAndroid(String Nombre, String Descripcion, String Uid, String ImagenUid)
        {
            this.Nombre = Nombre;
            this.Descripcion = Descripcion;
            this.Uid = Uid;
            this.ImagenUid = ImagenUid;
        }

        /// <summary>
        /// Takes the first four ';' fields in order Nombre;Descripcion;Uid;ImagenUid, ignoring any
        /// extra fields. A line with fewer than four fields throws IndexOutOfRangeException.
        /// </summary>
        public static JuegoExtraAndroid FromString(string line)
        {
            string[] juegostr = line.Split(new char[] { ';' });
            return new JuegoExtraAndroid(juegostr[0], juegostr[1], juegostr[2], juegostr[3]);
        }
    }
}
