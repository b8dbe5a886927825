// Stand-in for the Android system that hosts the app: one device's state (activity stack, the UI thread's
// message queue with its own clock, shared preferences, what was played or opened), the ids of the app's
// Resource class, and the app's Resources/ and Assets/ folders. Internal: the device (stubs/AndroidDevice)
// drives it; the app sees only the Android API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.App;

[assembly: InternalsVisibleTo("AndroidDevice")]

namespace Android.Host
{
    internal class AndroidHost
    {
        internal static AndroidHost Actual;

        internal readonly Assembly App;
        internal readonly string Carpeta;
        internal readonly List<Activity> Pila = new List<Activity>();
        internal readonly Dictionary<string, Dictionary<string, string>> Preferencias = new Dictionary<string, Dictionary<string, string>>();
        internal readonly List<string> Sonidos = new List<string>();
        internal readonly List<string> Paginas = new List<string>();
        internal readonly List<Exception> Errores = new List<Exception>();
        internal AlertDialog Alerta;
        internal string Musica;
        internal bool Terminada;

        private readonly Type resource;
        private readonly List<Tuple<long, long, Action>> cola = new List<Tuple<long, long, Action>>();
        private long ahora;
        private long secuencia;

        internal AndroidHost(Assembly App, string Carpeta)
        {
            this.App = App;
            this.Carpeta = Carpeta;
            resource = App.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            Actual = this;
        }

        internal Activity ActividadActual
        {
            get { return Pila.LastOrDefault(); }
        }

        internal void Publicar(Action Accion, long Demora)
        {
            cola.Add(Tuple.Create(ahora + Math.Max(0, Demora), secuencia++, Accion));
        }

        // Lets time pass: runs the queue in order of due time until it is empty; an action's error is kept.
        internal void PasarTiempo()
        {
            while (cola.Count > 0)
            {
                var siguiente = cola.OrderBy(t => t.Item1).ThenBy(t => t.Item2).First();
                cola.Remove(siguiente);
                ahora = siguiente.Item1;
                Ejecutar(siguiente.Item3);
            }
        }

        internal void Ejecutar(Action Accion)
        {
            try
            {
                Accion();
            }
            catch (Exception ex)
            {
                Errores.Add(ex);
            }
        }

        internal void Abrir(Type Tipo)
        {
            var actividad = (Activity)Activator.CreateInstance(Tipo);
            Pila.Add(actividad);
            actividad.Crear();
        }

        internal void Cerrar(Activity Actividad)
        {
            Pila.Remove(Actividad);
            Terminada = Pila.Count == 0;
        }

        private Type Clase(string Tipo)
        {
            return resource.GetNestedType(Tipo);
        }

        internal int Id(string Tipo, string Nombre)
        {
            FieldInfo campo = Clase(Tipo).GetField(Nombre);
            if (campo == null)
            {
                throw new Android.Content.Res.Resources.NotFoundException("Resource." + Tipo + "." + Nombre);
            }
            return (int)campo.GetValue(null);
        }

        internal string Nombre(string Tipo, int Id)
        {
            FieldInfo campo = Clase(Tipo).GetFields().FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == Id);
            if (campo == null)
            {
                throw new Android.Content.Res.Resources.NotFoundException("Resource." + Tipo + " #0x" + Id.ToString("x"));
            }
            return campo.Name;
        }

        // The file of a resource (Resources/drawable/back.png...); as on Android, a missing one is NotFoundException.
        internal string Archivo(string Carpeta, string Nombre)
        {
            string dir = Path.Combine(this.Carpeta, "Resources", Carpeta);
            string archivo = Directory.Exists(dir) ? Directory.GetFiles(dir, Nombre + ".*").FirstOrDefault() : null;
            if (archivo == null)
            {
                throw new Android.Content.Res.Resources.NotFoundException("Resources/" + Carpeta + "/" + Nombre);
            }
            return archivo;
        }
    }
}
