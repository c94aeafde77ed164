/*
 * xUnit tests that start the app through example.Device and check the Adjust configuration, the
 * logged session calls, the stored deep link, the first page's URL and the banner and interstitial
 * counts. xUnit builds a new instance for each test, so the constructor routes console output into
 * that test's own StringWriter. It also clears the "adjid" and "dlink" entries, because
 * Preferences keeps them in a static store across tests.
 */
using System;
using System.IO;

using Com.Adjust.Sdk;
using example;
using Xamarin.Essentials;
using Xunit;

namespace tests
{
    // The stand-ins keep static state, so the tests stay in one class and run in turn.
    public class AppTests
    {
        /// <summary>
        /// Passed as the Android ID; it comes back in the first page's devid query parameter and in
        /// the session start log line.
        /// </summary>
        private const string devid = "3f2a9c41d0e7b6a5";
        private readonly StringWriter log = new();

        public AppTests()
        {
            Console.SetOut(log);
            Preferences.Set("adjid", null);
            Preferences.Set("dlink", null);
        }

        [Fact]
        public void appstart()
        {
            var device = new Device(devid, null);
            Assert.Equal(AdjustConfig.EnvironmentProduction, Adjust.Config.Environment);
            Assert.Equal(LogLevel.Verbose, Adjust.Config.LogLevel);
            Assert.True(Adjust.Config.SendInBackground);
            Assert.Same(device.application, Adjust.Config.DeeplinkResponseListener);
            Assert.Single(device.application.LifecycleCallbacks);
        }

        [Fact]
        public void sessiontracking()
        {
            new Device(devid, null).pause();
            // KeyValuePair prints as "[key, value]", so string.Join over the one session callback
            // parameter gives "[App_To_Adjust_DeviceId, 3f2a9c41d0e7b6a5]".
            Assert.Contains("Adjust: session start [App_To_Adjust_DeviceId, " + devid + "]", log.ToString());
            Assert.Contains("Adjust: session pause", log.ToString());
        }

        [Fact]
        public void deeplink_stored_encoded_and_replaced()
        {
            var device = new Device(devid, "trendpro://offer?id=7&src=fb");
            // Every reserved character is percent-encoded: ':' becomes %3A, '/' %2F, '?' %3F, '='
            // %3D and '&' %26.
            Assert.Equal("trendpro%3A%2F%2Foffer%3Fid%3D7%26src%3Dfb", Preferences.Get("dlink", ""));
            // A later deep link makes the listener return false and overwrites the stored dlink
            // rather than keeping the first one.
            Assert.False(((IOnDeeplinkResponseListener)device.application).LaunchReceivedDeeplink(Android.Net.Uri.Parse("trendpro://b")));
            Assert.Equal("trendpro%3A%2F%2Fb", Preferences.Get("dlink", ""));
        }

        [Fact]
        public void contentscreen_and_saved_adjid()
        {
            var device = new Device(devid, null);
            var adid = Adjust.Adid;
            Assert.Contains("ProgressDialog: Loading", log.ToString());
            // With no deep link, dlink is empty between "&dlink=" and "&key=".
            Assert.Equal("https://SERVER_URL/?package=com.renlevan.trendpro&devid=" + devid + "&adjid=" + adid
                + "&dlink=&key=DBZED", device.webview.Url);
            Assert.True(device.webview.Settings.JavaScriptEnabled);
            // The second Device still expects the first adid, although Adjust.OnCreate draws a new
            // Adid each time, so the adjid saved in Preferences by the first start is what goes
            // into the URL.
            Assert.EndsWith("&adjid=" + adid + "&dlink=trendpro%3A%2F%2Fa&key=DBZED", new Device(devid, "trendpro://a").webview.Url);
        }

        [Fact]
        public void ads_only_on_first_m_html()
        {
            var device = new Device(devid, null);
            device.follow("page.html");
            Assert.Equal(0, device.banners());
            device.follow("m.html?x=1");
            device.follow("m.html");
            Assert.Equal(1, device.banners());
            // Splitting on the marker gives two parts only when it occurs exactly once, so the
            // interstitial was shown once across both m.html loads.
            Assert.Equal(2, log.ToString().Split("Interstitial shown: FB_INTERSTITIAL_PLACEMENT_ID").Length);
        }

        [Fact]
        public void back_steps_through_history()
        {
            var device = new Device(devid, null);
            var first = device.webview.Url;
            device.follow("m.html");
            // Back removes the m.html entry from the WebView history and reloads the page before
            // it.
            device.activity.OnBackPressed();
            Assert.Equal(first, device.webview.Url);
        }
    }
}
