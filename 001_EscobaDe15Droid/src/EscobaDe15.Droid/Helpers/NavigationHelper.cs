/*
 * Opens a screen by finding a class in this assembly whose name matches the enum member name,
 * ignoring case, and whose direct base type is Activity. For example, Jugar opens a class named
 * jugar in any casing. If nothing matches, no screen opens.
 */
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

            Type activityType = types.FirstOrDefault(t => t.Name.ToLower() == screen.ToString().ToLower() && t.BaseType == typeof(Activity));
            if(activityType != null)
            {
                Intent intent = new Intent(page, activityType);
                // With ClearTop, if the target is already in the back stack, the activities above
                // it are closed, so repeated navigation does not keep growing the stack.
                intent.AddFlags(ActivityFlags.ClearTop);
                page.StartActivity(intent);
            }
        }
    }
}
