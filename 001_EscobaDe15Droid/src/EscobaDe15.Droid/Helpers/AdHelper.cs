/*
 * Thin wrappers over Google Mobile Ads interstitials. AdWrapper creates an interstitial for an ad
 * unit id and starts loading it with a default request, and AdListenWrapper turns the SDK's
 * listener callbacks into C# events. ConstructFullPageAd must come before CustomBuild, which is
 * the call that starts loading.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Gms.Ads;

namespace EscobaDe15.Droid
{
    public class AdHelper
    {
        public static class AdWrapper
        {
            public static InterstitialAd ConstructFullPageAd(Context con, string UnitID)
            {
                return new InterstitialAd(con)
                {
                    AdUnitId = UnitID
                };
            }

            /// <summary>
            /// LoadAd returns at once and loading goes on in the background. The same instance is
            /// returned, so this call can be chained after ConstructFullPageAd.
            /// </summary>
            public static InterstitialAd CustomBuild(InterstitialAd ad)
            {
                AdRequest request = BuildRequest();

                // Start loading the ad in the background.
                ad.LoadAd(request);

                return ad;
            }

            /// <summary>
            /// The builder is given no options, so the request carries no targeting or test-device
            /// settings.
            /// </summary>
            public static AdRequest BuildRequest()
            {
                AdRequest.Builder builder = new AdRequest.Builder();

                return builder.Build();
            }
        }

        public class AdListenWrapper : AdListener
        {
            public delegate void AdClosedEvent();
            public delegate void AdLoadedEvent();
            public delegate void AdOpenedEvent();

            /// <summary>
            /// Because AdFailed uses a plain EventHandler, the error code is passed as the sender,
            /// as a boxed int, with null args. Handlers must cast sender to int to read it.
            /// </summary>
            public override void OnAdFailedToLoad(int errorCode)
            {
                if (this.AdFailed != null)
                    AdFailed(errorCode, null);

                base.OnAdFailedToLoad(errorCode);
            }

            public event EventHandler AdFailed;

            /// <summary>
            /// Each override raises its own event first, then calls the base implementation.
            /// </summary>
            public override void OnAdLoaded()
            {
                if (this.AdLoaded != null)
                    AdLoaded();

                base.OnAdLoaded();
            }

            public event AdLoadedEvent AdLoaded;

            public override void OnAdClosed()
            {
                if (this.AdClosed != null)
                    AdClosed();

                base.OnAdClosed();
            }

            public event AdClosedEvent AdClosed;

            public override void OnAdOpened()
            {
                if (this.AdOpened != null)
                    AdOpened();

                base.OnAdOpened();
            }

            public event AdOpenedEvent AdOpened;
        }
    }
}
