// Stand-in for Xamarin.Essentials' Preferences, which throws off a device: a store in memory.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly Dictionary<string, string> store = new();
        public static string Get(string key, string defaultValue) => store.TryGetValue(key, out var value) ? value : defaultValue;
        public static void Set(string key, string value)
        {
            if (value == null) store.Remove(key);
            else store[key] = value;
        }
    }
}
