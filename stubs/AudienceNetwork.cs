// Stand-in for the Audience Network binding (Xamarin.Facebook.Ads), an ad service: no network, no ads.
using System;

using Android.Content;

namespace Xamarin.Facebook.Ads
{
    public interface IAd { }
    public class AdError { }
    public interface IInterstitialAdListener
    {
        void OnAdLoaded(IAd p0);
    }
    public static class AudienceNetworkAds
    {
        public static void Initialize(Context context) { }
    }
    public class AdSize
    {
        public static readonly AdSize BannerHeight50 = new();
    }
    public class AdView : Android.Views.View
    {
        public AdView(Context context, string placementId, AdSize adSize) { }
        public void LoadAd() { }
        public void Destroy() { }
    }
    // Loads once LoadAd has been called and a listener is set, in either order.
    public class InterstitialAd : IAd
    {
        private readonly string placementId;
        private bool requested;
        private IInterstitialAdListener listener;
        public InterstitialAd(Context context, string placementId) => this.placementId = placementId;
        public void LoadAd()
        {
            requested = true;
            listener?.OnAdLoaded(this);
        }
        public void SetAdListener(IInterstitialAdListener listener)
        {
            this.listener = listener;
            if (requested) listener.OnAdLoaded(this);
        }
        public void Show() => Console.WriteLine("Interstitial shown: " + placementId);
        public void Destroy() { }
    }
}
