using Xamarin.Essentials;

namespace mypclXam
{
    public class MyClass
    {
        // The publisher puts its own server here.
        private string server = "https://SERVER_URL/";

        /// <summary>
        /// "adjid" and "dlink" are read as the app stored them; dlink is already URL-encoded.
        /// </summary>
        public string buildurl(string package, string devid, string key)
        {
            return server + "?package=" + package + "&devid=" + devid + "&adjid=" + Preferences.Get("adjid", "")
                + "&dlink=" + Preferences.Get("dlink", "") + "&key=" + key;
        }
    }
}
