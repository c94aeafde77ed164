// Stand-in for the Adjust SDK binding (Com.Adjust.Sdk), an attribution service: it sends nothing.
using System;
using System.Collections.Generic;

namespace Com.Adjust.Sdk
{
    public enum LogLevel { Info, Verbose }
    public interface IOnAttributionChangedListener { }
    public interface IOnSessionTrackingFailedListener { }
    public interface IOnSessionTrackingSucceededListener { }
    public interface IOnEventTrackingFailedListener { }
    public interface IOnEventTrackingSucceededListener { }
    public interface IOnDeeplinkResponseListener
    {
        bool LaunchReceivedDeeplink(Android.Net.Uri deeplink);
    }
    public class AdjustAttribution { }
    public class AdjustSessionFailure { }
    public class AdjustSessionSuccess { }
    public class AdjustEventFailure { }
    public class AdjustEventSuccess { }

    public class AdjustConfig
    {
        public const string EnvironmentProduction = "production";
        public string Environment;
        public LogLevel LogLevel;
        public bool SendInBackground;
        public IOnDeeplinkResponseListener DeeplinkResponseListener;
        public AdjustConfig(Android.Content.Context context, string appToken, string environment) => Environment = environment;
        public void SetLogLevel(LogLevel logLevel) => LogLevel = logLevel;
        public void SetSendInBackground(bool sendInBackground) => SendInBackground = sendInBackground;
        public void SetOnDeeplinkResponseListener(IOnDeeplinkResponseListener listener) => DeeplinkResponseListener = listener;
    }

    public static class Adjust
    {
        private static readonly Dictionary<string, string> SessionCallbackParameters = new();
        public static AdjustConfig Config;
        public static string Adid;
        // The deep link an attribution would carry; the host sets it.
        public static string DeferredDeeplink;
        private static bool started;

        public static void AddSessionCallbackParameter(string key, string value) => SessionCallbackParameters[key] = value;
        public static void OnCreate(AdjustConfig config)
        {
            Config = config;
            // Adid here is a fresh random GUID at OnCreate, while the real SDK receives the adid
            // from Adjust's servers.
            Adid = Guid.NewGuid().ToString("N");
            started = false;
        }
        public static void OnResume()
        {
            log("session start " + string.Join(", ", SessionCallbackParameters));
            // The deep link goes out synchronously on the first resume and the return value is
            // dropped, while the real SDK waits for attribution and opens the link when true comes
            // back.
            if (!started && DeferredDeeplink != null)
                Config.DeeplinkResponseListener?.LaunchReceivedDeeplink(Android.Net.Uri.Parse(DeferredDeeplink));
            started = true;
        }
        public static void OnPause() => log("session pause");
        private static void log(string message)
        {
            if (Config?.LogLevel == LogLevel.Verbose) Console.WriteLine("Adjust: " + message);
        }
    }
}
