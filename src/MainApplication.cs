/*
 * Sets up Adjust attribution tracking once per process. On startup it tags sessions with the
 * device's Android ID and builds a production config with verbose logging and background sending.
 * It then registers lifecycle callbacks that forward every activity pause and resume to Adjust.
 * The application object is set as the deeplink listener: a received deeplink is URL-encoded and
 * saved in Preferences under "dlink". The attribution, session and event listener methods have
 * empty bodies.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;

using System.Net;

using Com.Adjust.Sdk;
using Xamarin.Essentials;

namespace jalrovel
{
    [Application(AllowBackup = true)]
    public class MainApplication : Application, IOnAttributionChangedListener, 
        IOnSessionTrackingFailedListener, IOnSessionTrackingSucceededListener,
        IOnEventTrackingFailedListener, IOnEventTrackingSucceededListener,
        IOnDeeplinkResponseListener
    {
        /// <summary>
        /// The Xamarin runtime uses this (IntPtr, JniHandleOwnership) constructor to create the
        /// managed wrapper around the Java application object.
        /// </summary>
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}
        public override void OnCreate()
        {
            base.OnCreate();
            var android_id = Android.Provider.Settings.Secure.GetString(ContentResolver,
                Android.Provider.Settings.Secure.AndroidId);
            // Added before Adjust.OnCreate, so the parameter is in place before any session is
            // tracked.
            Adjust.AddSessionCallbackParameter("App_To_Adjust_DeviceId", android_id);


            AdjustConfig config = new AdjustConfig(this, "ADJUST_ID",
AdjustConfig.EnvironmentProduction);
            config.SetLogLevel(Com.Adjust.Sdk.LogLevel.Verbose);
            config.SetSendInBackground(true);

            // Set the deeplink response delegate.
            config.SetOnDeeplinkResponseListener(this);
            // Every setter call must come before this line, because the config is handed to Adjust
            // here.
            Adjust.OnCreate(config);
            // Registering on the application covers every activity in the process, not just the
            // launcher.
            RegisterActivityLifecycleCallbacks(new ActivityLifecycleCallbacks());


        }
        public void OnAttributionChanged(AdjustAttribution attribution)    {  }
        public void OnFinishedSessionTrackingFailed(AdjustSessionFailure sessionFailure)  { }

        public void OnFinishedSessionTrackingSucceeded(AdjustSessionSuccess sessionSuccess) { }
        public void OnFinishedEventTrackingFailed(AdjustEventFailure eventFailure) { }
        public void OnFinishedEventTrackingSucceeded(AdjustEventSuccess eventSuccess) { }

        public bool LaunchReceivedDeeplink(Android.Net.Uri deeplink)
        {
            Preferences.Set("dlink", WebUtility.UrlEncode(deeplink.ToString()));
            return false;
        }

        /// <summary>
        /// Only pause and resume carry calls; they keep Adjust informed of when the app is in the
        /// foreground.
        /// </summary>
        private class ActivityLifecycleCallbacks : Java.Lang.Object, IActivityLifecycleCallbacks
        {
            public void OnActivityPaused(Activity activity)
            {
                Adjust.OnPause();
            }

            public void OnActivityResumed(Activity activity)
            {
                Adjust.OnResume();
            }

            public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
            {
            }

            public void OnActivityDestroyed(Activity activity)
            {
            }

            public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
            {
            }

            public void OnActivityStarted(Activity activity)
            {
            }

            public void OnActivityStopped(Activity activity)
            {
            }
        }
    }
}
