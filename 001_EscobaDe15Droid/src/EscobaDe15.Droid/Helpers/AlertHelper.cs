/*
 * An extension method that shows a simple dialog. With no action it has a single "Aceptar" button
 * that closes it; with an action, "SI" runs the action and "NO" closes the dialog.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EscobaDe15.Droid
{
    public static class AlertHelper
    {
        public static void ShowAlert(this Context ctx, string Text, string Title, Action okAction = null)
        {
            AlertDialog ad = new AlertDialog.Builder(ctx).Create();
            ad.SetMessage(Text);
            ad.SetTitle(Title);

            if (okAction == null)
                ad.SetButton("Aceptar", delegate { ad.Dismiss(); });
            else
            {
                // SI does not call Dismiss itself; AlertDialog's own button handling closes the
                // dialog after the click.
                ad.SetButton("SI", (sender, args) => { okAction(); } );
                ad.SetButton2("NO", delegate { ad.Dismiss(); } );
            }
            ad.Show();
        }
    }
}
