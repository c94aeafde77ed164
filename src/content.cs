/*
 * Launcher activity that shows a non-cancelable "Loading" spinner and stores the Adjust device
 * identifier in Preferences. After a one-second delay it loads a URL built by urlbuilder into a
 * JavaScript-enabled WebView. CustomWebClient dismisses the spinner whenever a page finishes. The
 * first time a URL containing "/m.html" finishes, it calls showads, which loads a banner into
 * banner_container and an interstitial that is shown as soon as it loads. Back presses move the
 * WebView back rather than closing the activity, and OnDestroy releases both ads.
 */
using Android.App;
using Android.OS;
using Android.Webkit;

using Xamarin.Facebook.Ads;
using Xamarin.Essentials;

using System.Threading.Tasks;

using mypclXam;
using Android.Widget;

namespace jalrovel
{
    [Activity(Label = "content", MainLauncher = true)]
    public class content : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.content);
            // Audience Network is initialized here, before showads can create any ad objects.
            AudienceNetworkAds.Initialize(this);

            // Not awaited, so OnCreate returns at once and the load continues after the delay.
            loadpageAsync();


        }
        private ProgressDialog Progressbar;
        private WebView mywebview;
        private InterstitialAd mInterstitialAd;
        /// <summary>
        /// Starts true and is cleared on the first "/m.html" finish, so ads are requested at most
        /// once per activity instance.
        /// </summary>
        private bool adspending = true;
        private mypclXam.MyClass urlbuilder = new mypclXam.MyClass();
        AdView adView;
        public void showdialog()
        {
            Progressbar = new ProgressDialog(this);
            Progressbar.SetCancelable(false);
            Progressbar.SetMessage("Loading");
            Progressbar.SetProgressStyle(ProgressDialogStyle.Spinner);
            Progressbar.Progress = 0;
            Progressbar.Max = 100;
            Progressbar.Show();
        }

        public class JavascriptResult : Java.Lang.Object, IValueCallback
        {
            public string Result;
        }
        public override void OnBackPressed()
        {
            // When the WebView has no history, GoBack does nothing, so back never closes the
            // activity through this override.
            mywebview.GoBack();
        }

        public async Task loadpageAsync()
        {
            showdialog();
            var mydevid = Android.Provider.Settings.Secure.GetString(ContentResolver,
                Android.Provider.Settings.Secure.AndroidId);
            
            try
            {
                // Writes only when nothing is stored yet, so the first Adid saved is kept across
                // launches. Any exception from this block is ignored.
                if (Preferences.Get("adjid", "") == "")
                {
                    Preferences.Set("adjid", Com.Adjust.Sdk.Adjust.Adid);
                }
                
            }
            catch { }
            
            await Task.Delay(1000);
            // The URL combines the fixed package name, this device's Android ID and the fixed code
            // "DBZED".
            loadurl(urlbuilder.buildurl("com.renlevan.trendpro", mydevid, "DBZED"));
        }
        public class CustomWebClient : WebViewClient
        {
            private readonly content mainactivity;
            public CustomWebClient(content mainactivity)
            {
                this.mainactivity = mainactivity;
            }
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                try
                {
                    // Dismiss is also called at the end of loadurl; the empty catch absorbs any
                    // failure from the repeat call.
                    mainactivity.Progressbar.Dismiss();
                }
                catch { }

                if (url.Contains("/m.html"))
                {

                    if (mainactivity.adspending)
                    {
                        mainactivity.adspending = false;
                        mainactivity.showads();
                    }
                }
            }
        }
        /// <summary>
        /// Only OnAdLoaded acts; every other callback is empty.
        /// </summary>
        public class AdListener : Activity, Xamarin.Facebook.Ads.IInterstitialAdListener

        {
            private readonly content mainactivity;
            public AdListener(content mainactivity)
            {
                this.mainactivity = mainactivity;
            }

            public void OnAdClicked(IAd p0)
            {
                
            }

            public void OnAdLoaded(IAd p0)
            {
                // The interstitial is shown as soon as it loads, with no further condition.
                mainactivity.mInterstitialAd.Show();
            }
            public void OnError(IAd p0, AdError p1)
            {
                
            }

            public void OnInterstitialDismissed(IAd p0)
            {
                
            }

            public void OnInterstitialDisplayed(IAd p0)
            {
                
            }

            public void OnLoggingImpression(IAd p0)
            {
                
            }
        }
        public void showads()
        {
            adView = new AdView(this, "FB_BANNER_PLACEMENT_ID", AdSize.BannerHeight50);
            LinearLayout adContainer = (LinearLayout)FindViewById(Resource.Id.banner_container);
            // Add the ad view to your activity layout
            adContainer.AddView(adView);
            // Request an ad
            adView.LoadAd();

            mInterstitialAd = new InterstitialAd(this, "FB_INTERSTITIAL_PLACEMENT_ID");

            // The load result arrives in AdListener, whose OnAdLoaded displays the interstitial.
            mInterstitialAd.LoadAd();
            // Set a listener to get notified on changes or when the user interact with the ad.

            mInterstitialAd.SetAdListener(new AdListener(this));

        }
        protected override void OnDestroy()
        {
            // Null-conditional because both ads exist only if showads has run.
            adView?.Destroy();
            mInterstitialAd?.Destroy();
            base.OnDestroy();
        }


        public void loadurl(string myurl)
        {
            mywebview = FindViewById<WebView>(Resource.Id.webview);

            mywebview.Settings.JavaScriptEnabled = true;



            // With a client set, links open inside the WebView, and page-finish events drive the
            // spinner and ads.
            mywebview.SetWebViewClient(new CustomWebClient(this));





            mywebview.LoadUrl(myurl);

            try
            {
                // LoadUrl returns without waiting, so the spinner is usually dismissed here,
                // before the page finishes.
                Progressbar.Dismiss();
            }
            catch { }
            

        }
    }
       
}
