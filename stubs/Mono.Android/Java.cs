// Stand-in for Xamarin's Java.* bindings (Mono.Android): only what 001_EscobaDe15Droid calls.
// The device is offline: a connection's InputStream throws Java.IO.IOException.
using System;

namespace Java.Lang
{
    public class Object
    {
    }

    public class String : Object
    {
        private readonly string valor;

        public String() : this("") { }

        public String(string valor)
        {
            this.valor = valor;
        }

        public static implicit operator String(string valor)
        {
            return new String(valor);
        }

        public override string ToString()
        {
            return valor;
        }
    }

    public sealed class Void : Object
    {
    }
}

namespace Java.IO
{
    public class IOException : Exception
    {
        public IOException(string mensaje) : base(mensaje) { }
    }
}

namespace Java.Net
{
    public class URL
    {
        private readonly string direccion;

        /// <summary>
        /// Any string is accepted here; the real java.net.URL throws MalformedURLException when the
        /// protocol is missing or unknown.
        /// </summary>
        public URL(string direccion)
        {
            this.direccion = direccion;
        }

        /// <summary>
        /// Gives an HttpURLConnection for every scheme, whereas real Java picks the connection
        /// class by protocol.
        /// </summary>
        public URLConnection OpenConnection()
        {
            return new HttpURLConnection(direccion);
        }
    }

    public class URLConnection
    {
        protected readonly string direccion;

        internal URLConnection(string direccion)
        {
            this.direccion = direccion;
        }

        public bool DoInput { get; set; }

        public System.IO.Stream InputStream
        {
            get { throw new Java.IO.IOException("Sin conexión: el dispositivo no tiene red (" + direccion + ")"); }
        }
    }

    public class HttpURLConnection : URLConnection
    {
        internal HttpURLConnection(string direccion) : base(direccion) { }

        // Offline: no connection was made, so there is nothing to release.
        public void Disconnect()
        {
        }
    }
}
