// Stand-in for Google Mobile Ads (Xamarin.GooglePlayServices.Ads, Android.Gms.Ads): there is no ad service.
// AdView.LoadAd shows nothing; InterstitialAd.LoadAd tells its AdListener OnAdFailedToLoad, IsLoaded stays
// false, and Show does nothing.
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const int ErrorCodeNoFill = 3;

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdListener
    {
        public virtual void OnAdClosed()
        {
        }

        public virtual void OnAdFailedToLoad(int errorCode)
        {
        }

        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdOpened()
        {
        }
    }

    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public string AdUnitId { get; set; }
        public AdSize AdSize { get; set; }

        public void LoadAd(AdRequest request)
        {
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        public bool IsLoaded
        {
            get { return false; }
        }

        /// <summary>
        /// The request is ignored and the failure is reported inside this call, whereas the real
        /// SDK loads asynchronously and calls the listener later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (AdListener != null)
            {
                AdListener.OnAdFailedToLoad(AdRequest.ErrorCodeNoFill);
            }
        }

        public void Show()
        {
        }
    }
}
