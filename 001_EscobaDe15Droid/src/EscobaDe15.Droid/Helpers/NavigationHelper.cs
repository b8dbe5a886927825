using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EscobaDe15.Droid
{
    public static class NavigationHelper
    {
        public enum AppScreens { MainPage, MasJuegos, Configurar, Jugar, ComoJugar, Reglamento, Resultado, Gameplay }
        public static void Navigate(this Activity page, AppScreens screen)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            Type[] types = assem.GetTypes();

            Type t1 = types.FirstOrDefault(t => t.Name.ToLower() == screen.ToString().ToLower() && t.BaseType == typeof(Activity));
            if(t1 != null)
            {
                Intent page1 = new Intent(page, t1);
                page1.AddFlags(ActivityFlags.ClearTop);
                page.StartActivity(page1);
            }
        }
    }
}
