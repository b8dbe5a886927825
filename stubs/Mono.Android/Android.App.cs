// Stand-in for Android.App (Mono.Android): activities on the device's stack, fragments, alerts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        private readonly FragmentManager fragmentManager;

        public Activity()
        {
            fragmentManager = new FragmentManager(this);
        }

        internal View Contenido { get; private set; }

        public FragmentManager FragmentManager
        {
            get { return fragmentManager; }
        }

        internal void Crear()
        {
            OnCreate(null);
        }

        internal void Pausar()
        {
            OnPause();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPause()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            AndroidHost.Actual.Cerrar(this);
        }

        public void SetContentView(int layoutResID)
        {
            Contenido = new LayoutInflater(this).Inflate(layoutResID, null, false);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Contenido == null ? null : Contenido.FindViewById<T>(id);
        }

        public void RunOnUiThread(Action action)
        {
            // Runs the action at once on the calling thread; Android runs it at once only when
            // called on the UI thread and otherwise queues it there.
            action();
        }
    }

    public class Fragment
    {
        internal Activity Actividad { get; set; }

        public View View { get; internal set; }

        public FragmentManager FragmentManager
        {
            get { return Actividad.FragmentManager; }
        }

        public Android.Content.Res.Resources Resources
        {
            get { return Actividad.Resources; }
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnInflate(Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
        }

        public void StartActivity(Intent intent)
        {
            Actividad.StartActivity(intent);
        }

        // Makes the fragment's view inside Contenedor, as an inflate or a transaction does.
        internal View Crear(Activity Actividad, ViewGroup Contenedor)
        {
            this.Actividad = Actividad;
            View = OnCreateView(new LayoutInflater(Actividad), Contenedor, null);
            return View;
        }
    }

    public class FragmentManager
    {
        private readonly Activity actividad;
        private readonly Dictionary<int, Fragment> fragmentos = new Dictionary<int, Fragment>();

        internal FragmentManager(Activity Actividad)
        {
            actividad = Actividad;
        }

        internal void Registrar(int Id, Fragment Fragmento)
        {
            fragmentos[Id] = Fragmento;
        }

        public T FindFragmentById<T>(int id) where T : Fragment
        {
            Fragment fragmento;
            return fragmentos.TryGetValue(id, out fragmento) ? (T)fragmento : null;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(actividad);
        }
    }

    public class FragmentTransaction
    {
        private readonly Activity actividad;
        private readonly List<Action> operaciones = new List<Action>();

        internal FragmentTransaction(Activity Actividad)
        {
            actividad = Actividad;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            operaciones.Add(() =>
            {
                var contenedor = actividad.FindViewById<ViewGroup>(containerViewId);
                var vista = fragment.Crear(actividad, contenedor);
                if (vista != null)
                {
                    contenedor.AddView(vista);
                }
            });
            return this;
        }

        public FragmentTransaction Hide(Fragment fragment)
        {
            operaciones.Add(() => fragment.View.Visibility = ViewStates.Gone);
            return this;
        }

        public FragmentTransaction Show(Fragment fragment)
        {
            operaciones.Add(() => fragment.View.Visibility = ViewStates.Visible);
            return this;
        }

        /// <summary>
        /// Applies the queued operations at once and always returns 0; Android schedules the commit
        /// for later and returns a back stack id, or a negative number when the transaction was not
        /// added to the back stack.
        /// </summary>
        public int Commit()
        {
            operaciones.ForEach(o => o());
            operaciones.Clear();
            return 0;
        }
    }

    public class AlertDialog
    {
        internal string Titulo { get; private set; }
        internal string Mensaje { get; private set; }
        internal readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> Botones = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

        public void SetTitle(string title)
        {
            Titulo = title;
        }

        public void SetMessage(string message)
        {
            Mensaje = message;
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            Botones.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
        }

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler)
        {
            // Adds to the same list as SetButton, so both calls stack up; in Android each sets its
            // own distinct button (positive, negative), and setting one again replaces it.
            SetButton(text, handler);
        }

        public void Show()
        {
            AndroidHost.Actual.Alerta = this;
        }

        public void Dismiss()
        {
            if (AndroidHost.Actual.Alerta == this)
            {
                AndroidHost.Actual.Alerta = null;
            }
        }

        public class Builder
        {
            public Builder(Context context)
            {
            }

            public AlertDialog Create()
            {
                return new AlertDialog();
            }
        }
    }
}
