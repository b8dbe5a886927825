/*
 * Launcher activity: it calls App.Initialize with itself and its assets, opens the main page, then
 * calls Finish so it does not stay on the back stack.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace EscobaDe15.Droid
{
    [Activity(Label = "Escoba de 15", MainLauncher = true, Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]

    public class Inicio : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            App.Initialize(this, Assets);
            NavigationHelper.Navigate(this, NavigationHelper.AppScreens.MainPage);
            Finish();
        }
    }
}
