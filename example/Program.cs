// Plays Android's part: starts the app as a device would, then follows its screen.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;

using Android.App;
using Android.Webkit;
using Android.Widget;
using Xamarin.Essentials;

namespace example
{
    public class Device
    {
        public Application application;
        public Activity activity;
        public WebView webview;

        // Starts the Application and the launcher activity as Android would, and waits for the first page.
        public Device(string androidid, string deeplink)
        {
            // Every type of the app's assembly is gathered once; Single then throws unless exactly
            // one type carries ApplicationAttribute and exactly one activity is MainLauncher.
            var types = typeof(jalrovel.Resource).Assembly.GetTypes();
            // The Android ID and the deferred deep link are set before the Application exists, so
            // they are in place before any app code runs.
            Android.Provider.Settings.Secure.PutString(null, Android.Provider.Settings.Secure.AndroidId, androidid);
            Com.Adjust.Sdk.Adjust.DeferredDeeplink = deeplink;
            // The Application is built through its (IntPtr, JniHandleOwnership) constructor with a
            // zero handle, the signature Android's runtime calls.
            application = (Application)Activator.CreateInstance(types.Single(t => t.IsDefined(typeof(ApplicationAttribute))),
                IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            activity = (Activity)Activator.CreateInstance(types.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            activity.PerformCreate();
            // Resume is delivered to each registered callback in order, only after PerformCreate,
            // keeping Android's create-then-resume order.
            application.LifecycleCallbacks.ForEach(c => c.OnActivityResumed(activity));
            // The constructor then polls every 50 ms until the page has a URL, with no timeout.
            webview = activity.FindViewById<WebView>(jalrovel.Resource.Id.webview);
            while (webview.Url == null) Thread.Sleep(50);
        }

        // Loads a link relative to the current page, as the page would.
        public void follow(string link) => webview.LoadUrl(new Uri(new Uri(webview.Url), link).ToString());

        /// <summary>
        /// Counts the views added to banner_container; with no banner loaded it is 0.
        /// </summary>
        public int banners() => activity.FindViewById<LinearLayout>(jalrovel.Resource.Id.banner_container).ChildCount;

        /// <summary>
        /// Pause reaches the lifecycle callbacks only; no method of the activity itself is called.
        /// </summary>
        public void pause() => application.LifecycleCallbacks.ForEach(c => c.OnActivityPaused(activity));

        public static void Main(string[] args)
        {
            // The Android ID is required; the deep link is optional and null when absent.
            var device = new Device(args[0], args.ElementAtOrDefault(1));
            Console.WriteLine("first page: " + device.webview.Url);
            device.follow("m.html");
            Console.WriteLine("link: " + device.webview.Url + ", banners: " + device.banners());
            device.activity.OnBackPressed();
            Console.WriteLine("back: " + device.webview.Url);
            device.pause();
            Console.WriteLine("dlink: " + Preferences.Get("dlink", "") + ", adjid: " + Preferences.Get("adjid", ""));
        }
    }
}
