// Stand-in for an Android phone running the app: a new device starts the app's launcher activity and is
// handed a person's taps and the back key; after each it lets time pass (runs the UI thread's queue) and
// can print the screen. The program (Program.cs) and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    public class Device
    {
        private readonly AndroidHost host;

        public Device()
        {
            host = new AndroidHost(typeof(EscobaDe15.Droid.App).Assembly, AppContext.BaseDirectory);
        }

        public string Activity
        {
            get { return host.ActividadActual == null ? null : host.ActividadActual.GetType().Name; }
        }

        public bool Ended
        {
            get { return host.Terminada; }
        }

        // Since the last print of the screen: the sounds started, the pages opened, what the app threw.
        public List<string> Sounds
        {
            get { return host.Sonidos; }
        }

        public List<string> Pages
        {
            get { return host.Paginas; }
        }

        public List<Exception> Errors
        {
            get { return host.Errores; }
        }

        public string Music
        {
            get { return host.Musica; }
        }

        public void Start()
        {
            Type launcher = host.App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() => host.Abrir(launcher));
        }

        // Clicks the Nth visible view whose id name, tag or type is Name; where it has no Click handler, the first
        // visible view inside it that has one. With an alert shown, Name is the text of one of its buttons.
        public void Tap(string Name, int N = 1)
        {
            var alerta = host.Alerta;
            if (alerta != null && alerta.Botones.Any(b => b.Key == Name))
            {
                Run(() =>
                {
                    alerta.Dismiss();
                    alerta.Botones.First(b => b.Key == Name).Value(alerta, new Android.Content.DialogClickEventArgs());
                });
                return;
            }
            View vista = Find(Name, N);
            View objetivo = Visibles(vista).FirstOrDefault(v => v.Clicable);
            if (objetivo == null)
            {
                throw new ArgumentException("Nothing to tap in " + Name);
            }
            Run(() => objetivo.PerformClick());
        }

        public void Back()
        {
            Run(() => host.ActividadActual.OnBackPressed());
        }

        // The text of the view (or of the first text inside it).
        public string Text(string Name, int N = 1)
        {
            var texto = Visibles(Find(Name, N)).OfType<TextView>().FirstOrDefault();
            return texto == null ? null : texto.Text;
        }

        // The name of the image of the view (or of the first image inside it).
        public string Image(string Name, int N = 1)
        {
            return Images(Name, N).FirstOrDefault();
        }

        // The names of the images of the view and of the visible views inside it.
        public List<string> Images(string Name, int N = 1)
        {
            return Visibles(Find(Name, N)).OfType<ImageView>().Where(i => i.Imagen != null).Select(i => i.Imagen.Nombre).ToList();
        }

        // The name of the background of the view (or of the first background inside it).
        public string Background(string Name, int N = 1)
        {
            return Visibles(Find(Name, N)).Where(v => v.Fondo != null).Select(v => v.Fondo.Nombre).FirstOrDefault();
        }

        public bool Checked(string Name, int N = 1)
        {
            return ((CompoundButton)Find(Name, N)).Checked;
        }

        public bool IsVisible(string Name)
        {
            return Count(Name) > 0;
        }

        public int Count(string Name)
        {
            return Visibles().Count(v => Names(v).Contains(Name));
        }

        // What the screen shows, then forgets the sounds, pages and errors it printed.
        public string Screen()
        {
            var pantalla = new StringBuilder();
            if (Ended)
            {
                pantalla.AppendLine("[the app has ended]");
            }
            else
            {
                pantalla.AppendLine("[" + Activity + "]");
                Imprimir(pantalla, host.ActividadActual.Contenido, 0);
            }
            if (host.Alerta != null)
            {
                pantalla.AppendLine("alert: " + host.Alerta.Titulo + " - " + host.Alerta.Mensaje + " [" + string.Join("] [", host.Alerta.Botones.Select(b => b.Key)) + "]");
            }
            Linea(pantalla, "sounds: ", host.Sonidos);
            Linea(pantalla, "music: ", host.Musica == null ? new List<string>() : new List<string> { host.Musica });
            Linea(pantalla, "opened: ", host.Paginas);
            Linea(pantalla, "error: ", host.Errores.Select(e => e.GetType().Name + ": " + e.Message).ToList());
            host.Sonidos.Clear();
            host.Paginas.Clear();
            host.Errores.Clear();
            return pantalla.ToString();
        }

        private void Run(Action Accion)
        {
            host.Ejecutar(Accion);
            host.PasarTiempo();
        }

        private View Find(string Name, int N)
        {
            View vista = Visibles().Where(v => Names(v).Contains(Name)).Skip(N - 1).FirstOrDefault();
            if (vista == null)
            {
                throw new ArgumentException("No visible view " + Name + (N > 1 ? " " + N : ""));
            }
            return vista;
        }

        private IEnumerable<View> Visibles()
        {
            return host.ActividadActual == null ? Enumerable.Empty<View>() : Visibles(host.ActividadActual.Contenido);
        }

        private static IEnumerable<View> Visibles(View Raiz)
        {
            if (Raiz == null || Raiz.Visibility != ViewStates.Visible)
            {
                return Enumerable.Empty<View>();
            }
            return new[] { Raiz }.Concat(Raiz.Hijos.SelectMany(Visibles));
        }

        private string IdName(View Vista)
        {
            try
            {
                return Vista.Id == 0 ? null : host.Nombre("Id", Vista.Id);
            }
            catch (Android.Content.Res.Resources.NotFoundException)
            {
                return null;
            }
        }

        private string[] Names(View Vista)
        {
            return new[] { IdName(Vista), Vista.Tag == null ? null : Vista.Tag.ToString(), Vista.GetType().Name };
        }

        // Each visible view but plain layouts with neither id nor tag: its name, text, image, background, check.
        private void Imprimir(StringBuilder Pantalla, View Vista, int Nivel)
        {
            if (Vista == null || Vista.Visibility != ViewStates.Visible)
            {
                return;
            }
            string nombre = IdName(Vista) ?? (Vista.Tag == null ? null : Vista.Tag.ToString());
            bool simple = nombre == null && (Vista.GetType() == typeof(LinearLayout) || Vista.GetType() == typeof(RelativeLayout) || Vista.GetType() == typeof(GridLayout));
            if (!simple)
            {
                var linea = new StringBuilder(new string(' ', 2 * Nivel) + (nombre ?? Vista.GetType().Name));
                if (Vista is TextView && !string.IsNullOrEmpty(((TextView)Vista).Text))
                {
                    linea.Append(" \"" + ((TextView)Vista).Text.Trim().Replace("\r\n", "\n").Replace("\n", " | ") + "\"");
                }
                if (Vista is ImageView && ((ImageView)Vista).Imagen != null)
                {
                    linea.Append(" image=" + ((ImageView)Vista).Imagen.Nombre);
                }
                if (Vista.Fondo != null)
                {
                    linea.Append(" background=" + Vista.Fondo.Nombre);
                }
                if (Vista is CompoundButton)
                {
                    linea.Append(((CompoundButton)Vista).Checked ? " [x]" : " [ ]");
                }
                Pantalla.AppendLine(linea.ToString());
                Nivel++;
            }
            foreach (var hijo in Vista.Hijos)
            {
                Imprimir(Pantalla, hijo, Nivel);
            }
        }

        private static void Linea(StringBuilder Pantalla, string Titulo, List<string> Valores)
        {
            if (Valores.Count > 0)
            {
                Pantalla.AppendLine(Titulo + string.Join(", ", Valores));
            }
        }
    }
}
