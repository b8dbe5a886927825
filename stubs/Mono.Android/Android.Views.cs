// Stand-in for Android.Views and Android.Util (Mono.Android): views kept as a tree, no rendering;
// LayoutInflater reads the app's Resources/layout/*.axml and builds views and fragments from it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17
    }

    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; private set; }
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        internal ViewGroup Padre { get; set; }
        internal Drawable Fondo { get; private set; }

        public event EventHandler Click;

        internal virtual bool Clicable
        {
            get { return Click != null; }
        }

        internal virtual IEnumerable<View> Hijos
        {
            get { return Enumerable.Empty<View>(); }
        }

        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        public void SetBackgroundDrawable(Drawable d)
        {
            Fondo = d;
        }

        /// <summary>
        /// Does nothing here and leaves Fondo as it was; Android replaces the background with a
        /// color drawable.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
        }

        // Depth-first, first match, as Android.
        public T FindViewById<T>(int id) where T : View
        {
            return (T)Buscar(id);
        }

        private View Buscar(int id)
        {
            return Id == id ? this : Hijos.Select(h => h.Buscar(id)).FirstOrDefault(v => v != null);
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> hijos = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        internal override IEnumerable<View> Hijos
        {
            get { return hijos; }
        }

        public int ChildCount
        {
            get { return hijos.Count; }
        }

        public View GetChildAt(int index)
        {
            return hijos[index];
        }

        public void AddView(View child)
        {
            // No check that the child already has a parent; Android throws IllegalStateException
            // in that case.
            hijos.Add(child);
            child.Padre = this;
        }

        public void RemoveAllViews()
        {
            // Leaves each removed child's Padre pointing at this group; Android detaches the
            // children from their parent.
            hijos.Clear();
        }

        public void BringChildToFront(View child)
        {
            hijos.Remove(child);
            hijos.Add(child);
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
        }
    }

    public class LayoutInflater
    {
        private readonly Activity actividad;

        internal LayoutInflater(Activity Actividad)
        {
            actividad = Actividad;
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var host = AndroidHost.Actual;
            var xml = XDocument.Load(host.Archivo("layout", host.Nombre("Layout", resource)));
            View vista = Crear(xml.Root, root);
            if (attachToRoot && root != null)
            {
                root.AddView(vista);
                return root;
            }
            return vista;
        }

        // A <fragment class="..."> is created, registered under its id, inflated (OnInflate, OnCreateView) and
        // its view put in its place; any other element is the view of that name, with its children.
        private View Crear(XElement Elemento, ViewGroup Padre)
        {
            View vista;
            if (Elemento.Name.LocalName == "fragment")
            {
                var fragmento = (Fragment)Activator.CreateInstance(AndroidHost.Actual.App.GetType((string)Elemento.Attribute("class"), true));
                actividad.FragmentManager.Registrar(Id(Elemento), fragmento);
                fragmento.OnInflate(actividad, new AtributosXml(Elemento), null);
                vista = fragmento.Crear(actividad, Padre);
            }
            else
            {
                vista = (View)Activator.CreateInstance(Type.GetType("Android.Widget." + Elemento.Name.LocalName, true), actividad);
            }

            var atributos = new AtributosXml(Elemento);
            vista.Id = Id(Elemento);
            // Always the base ViewGroup.LayoutParams; Android asks the parent to make its own
            // kind, such as LinearLayout.LayoutParams with margins.
            vista.LayoutParameters = new ViewGroup.LayoutParams(Medida(atributos.Valor("layout_width")), Medida(atributos.Valor("layout_height")));
            if (atributos.Valor("tag") != null)
            {
                vista.Tag = new Java.Lang.String(atributos.Valor("tag"));
            }
            if (atributos.Valor("visibility") != null)
            {
                vista.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), atributos.Valor("visibility"), true);
            }
            if (vista is TextView && atributos.Valor("text") != null)
            {
                ((TextView)vista).Text = atributos.Valor("text");
            }
            if (vista is LinearLayout && atributos.Valor("orientation") != null)
            {
                ((LinearLayout)vista).Orientation = (Orientation)Enum.Parse(typeof(Orientation), atributos.Valor("orientation"), true);
            }
            if (vista is ViewGroup && Elemento.Name.LocalName != "fragment")
            {
                foreach (var hijo in Elemento.Elements())
                {
                    ((ViewGroup)vista).AddView(Crear(hijo, (ViewGroup)vista));
                }
            }
            return vista;
        }

        private static int Id(XElement Elemento)
        {
            string id = new AtributosXml(Elemento).Valor("id");
            return id == null ? 0 : AndroidHost.Actual.Id("Id", id.Substring(id.IndexOf('/') + 1));
        }

        private static int Medida(string Valor)
        {
            if (Valor == null || Valor == "wrap_content")
            {
                return ViewGroup.LayoutParams.WrapContent;
            }
            if (Valor == "match_parent" || Valor == "fill_parent")
            {
                return ViewGroup.LayoutParams.MatchParent;
            }
            // Strips dp or px and keeps the number, so 48dp gives 48 pixels; Android scales dp by
            // the screen density, and any other unit (sp, for one) makes int.Parse throw here.
            return int.Parse(Valor.Replace("dp", "").Replace("px", ""));
        }
    }
}

namespace Android.Views.InputMethods
{
    // Named by a using line of ControlPopoutInfo.cs; nothing of it is called.
    public class InputMethodManager
    {
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    // The attributes of a layout element, by name without namespace (android:id, local:att_txt...).
    internal class AtributosXml : IAttributeSet
    {
        private readonly XElement elemento;

        internal AtributosXml(XElement Elemento)
        {
            elemento = Elemento;
        }

        internal string Valor(string Nombre)
        {
            return elemento.Attributes().Where(a => a.Name.LocalName == Nombre).Select(a => a.Value).FirstOrDefault();
        }
    }

    public enum ComplexUnitType
    {
        Dip = 1
    }

    public class DisplayMetrics
    {
        public float Density
        {
            // Always 1, so dp values equal pixels; Android gives the screen's real density.
            get { return 1f; }
        }
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density : value;
        }
    }
}
