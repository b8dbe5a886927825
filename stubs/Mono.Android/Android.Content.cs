// Stand-in for Android.Content, Android.Content.PM and Android.Content.Res (Mono.Android): starting
// activities, shared preferences kept for the device's life, the app's resources and assets.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.Host;
using Android.Util;

namespace Android.Content
{
    public class Context
    {
        private Resources resources;

        public Resources Resources
        {
            get { return resources ?? (resources = new Resources()); }
        }

        public AssetManager Assets
        {
            get { return new AssetManager(); }
        }

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            var preferencias = AndroidHost.Actual.Preferencias;
            if (!preferencias.ContainsKey(name))
            {
                preferencias[name] = new Dictionary<string, string>();
            }
            return new SharedPreferences(preferencias[name]);
        }

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs)
        {
            return new TypedArray((AtributosXml)set, attrs);
        }

        // An Intent for an activity of the app opens it on the stack (ClearTop: an earlier instance of it and
        // all above are closed first); one with an action asks for another app: the device has only a browser.
        public void StartActivity(Intent intent)
        {
            var host = AndroidHost.Actual;
            if (intent.Action != null)
            {
                string uri = intent.Data == null ? null : intent.Data.ToString();
                if (uri != null && (uri.StartsWith("http://") || uri.StartsWith("https://")))
                {
                    host.Paginas.Add(uri);
                    return;
                }
                throw new ActivityNotFoundException("No Activity found to handle Intent { act=" + intent.Action + " dat=" + uri + " }");
            }

            if (host.ActividadActual != null)
            {
                host.ActividadActual.Pausar();
            }
            if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                int anterior = host.Pila.FindIndex(a => a.GetType() == intent.Tipo);
                if (anterior >= 0)
                {
                    host.Pila.RemoveRange(anterior, host.Pila.Count - anterior);
                }
            }
            host.Abrir(intent.Tipo);
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        internal Type Tipo { get; private set; }
        internal string Action { get; private set; }
        internal Android.Net.Uri Data { get; private set; }
        internal ActivityFlags Flags { get; private set; }

        public Intent(Context packageContext, Type type)
        {
            Tipo = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }

    public interface ISharedPreferences
    {
        bool Contains(string key);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly Dictionary<string, string> valores;
        private readonly Dictionary<string, string> cambios = new Dictionary<string, string>();

        internal SharedPreferences(Dictionary<string, string> Valores)
        {
            valores = Valores;
        }

        public bool Contains(string key)
        {
            return valores.ContainsKey(key);
        }

        public string GetString(string key, string defValue)
        {
            string valor;
            return valores.TryGetValue(key, out valor) ? valor : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new SharedPreferences(valores);
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            cambios[key] = value;
            return this;
        }

        public bool Commit()
        {
            foreach (var cambio in cambios)
            {
                valores[cambio.Key] = cambio.Value;
            }
            // Always returns true; Android's Commit returns false when writing the preferences to
            // storage fails.
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string name) : base(name) { }
        }

        public DisplayMetrics DisplayMetrics
        {
            get { return new DisplayMetrics(); }
        }

        public Configuration Configuration
        {
            get { return new Configuration(); }
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            string nombre = AndroidHost.Actual.Nombre("Drawable", id);
            AndroidHost.Actual.Archivo("drawable", nombre);
            return new Android.Graphics.Drawables.Drawable(nombre);
        }
    }

    public class Configuration
    {
        public ScreenLayout ScreenLayout
        {
            // Always SizeNormal, whatever the device; on Android this reflects the screen's actual
            // size class.
            get { return ScreenLayout.SizeNormal; }
        }
    }

    [Flags]
    public enum ScreenLayout
    {
        SizeNormal = 2,
        SizeLarge = 3,
        SizeMask = 15
    }

    public class AssetManager
    {
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(AndroidHost.Actual.Carpeta, "Assets", fileName));
        }
    }

    public class TypedArray
    {
        private readonly AtributosXml atributos;
        private readonly int[] ids;

        internal TypedArray(AtributosXml Atributos, int[] Ids)
        {
            atributos = Atributos;
            ids = Ids;
        }

        // The XML attribute named like the Resource.Attribute field whose id stands at index.
        public string GetString(int index)
        {
            return atributos.Valor(AndroidHost.Actual.Nombre("Attribute", ids[index]));
        }

        /// <summary>
        /// Does nothing here; Android hands the array back to a shared pool, after which it must
        /// not be read.
        /// </summary>
        public void Recycle()
        {
        }
    }
}
