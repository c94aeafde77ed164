// Stand-in for the Android host (Mono.Android): no device, no renderer; example/ plays Android's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Java.Lang { public class Object { } }
namespace Android.Runtime { public enum JniHandleOwnership { DoNotTransfer } }
namespace Android.OS { public class Bundle { } }
namespace Android.Net
{
    public class Uri
    {
        private string uri;
        public static Uri Parse(string uriString) => new Uri { uri = uriString };
        public override string ToString() => uri;
    }
}
namespace Android.Content
{
    public class ContentResolver { }
    public class Context : Java.Lang.Object { public ContentResolver ContentResolver; }
}
namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
            private static readonly Dictionary<string, string> values = new();
            public static string GetString(ContentResolver resolver, string name) => values.GetValueOrDefault(name);
            public static void PutString(ContentResolver resolver, string name, string value) => values[name] = value;
        }
    }
}
namespace Android.Views { public class View { } }
namespace Android.Widget
{
    public class LinearLayout : View
    {
        private readonly List<View> children = new();
        public int ChildCount => children.Count;
        public void AddView(View child) => children.Add(child);
    }
}
namespace Android.Webkit
{
    public interface IValueCallback { }
    public class WebSettings { public bool JavaScriptEnabled; }
    public class WebViewClient { public virtual void OnPageFinished(WebView view, string url) { } }
    // Renders nothing: a page is finished as soon as it is loaded.
    public class WebView : View
    {
        private readonly List<string> history = new();
        private WebViewClient client = new();
        public WebSettings Settings = new();
        public string Url;
        public void SetWebViewClient(WebViewClient client) => this.client = client;
        /// <summary>
        /// Here Url is set and OnPageFinished runs synchronously inside LoadUrl, while Android
        /// loads asynchronously and reports both later.
        /// </summary>
        public void LoadUrl(string url)
        {
            history.Add(url);
            client.OnPageFinished(this, Url = url);
        }
        public void GoBack()
        {
            if (history.Count < 2) return;
            history.RemoveAt(history.Count - 1);
            client.OnPageFinished(this, Url = history.Last());
        }
    }
}
namespace Android.App
{
    public class ApplicationAttribute : Attribute { public bool AllowBackup; }
    public class ActivityAttribute : Attribute { public string Label; public bool MainLauncher; }
    public class Application : Context
    {
        public interface IActivityLifecycleCallbacks
        {
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
        }
        /// <summary>
        /// This list is public so the host dispatches the callbacks; Android's Application
        /// dispatches them itself.
        /// </summary>
        public readonly List<IActivityLifecycleCallbacks> LifecycleCallbacks = new();
        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }
        public virtual void OnCreate() { }
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => LifecycleCallbacks.Add(callback);
    }
    public class Activity : Context
    {
        private readonly Dictionary<int, View> views = new();
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        // The host's way to create the activity.
        public void PerformCreate() => OnCreate(null);
        /// <summary>
        /// Empty here, while Android's default finishes the activity.
        /// </summary>
        public virtual void OnBackPressed() { }
        protected virtual void OnDestroy() { }
        // Inflates the shipped Resources/layout/<name>.xml: a view per android:id, as Resource names it.
        public void SetContentView(int layoutResID)
        {
            var resource = GetType().Assembly.GetTypes().First(t => t.Name == "Resource");
            // Unlike Android, the layout comes from reflecting over the app's Resource class and
            // reading the XML file from the output directory. Each element with an id that is not
            // a WebView becomes an empty LinearLayout.
            var layout = resource.GetNestedType("Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResID).Name;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var element in XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/layout", layout + ".xml")).Descendants())
            {
                var id = (string)element.Attribute(android + "id");
                if (id != null)
                    views[(int)resource.GetNestedType("Id").GetField(id.Split('/')[1]).GetValue(null)] =
                        element.Name.LocalName == "WebView" ? new WebView() : new LinearLayout();
            }
        }
        public View FindViewById(int id) => views.GetValueOrDefault(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
    }
    public enum ProgressDialogStyle { Spinner }
    public class ProgressDialog
    {
        private string message;
        public int Progress, Max;
        public ProgressDialog(Context context) { }
        public void SetCancelable(bool flag) { }
        public void SetMessage(string message) => this.message = message;
        public void SetProgressStyle(ProgressDialogStyle style) { }
        public void Show() => Console.WriteLine("ProgressDialog: " + message);
        public void Dismiss() { }
    }
}
