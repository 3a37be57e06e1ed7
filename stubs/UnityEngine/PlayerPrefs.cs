// Stand-in for Unity's PlayerPrefs (the engine cannot be had here): ints by key in PlayerPrefs.json in the data folder, written on every change.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
        }

        private static DataFile<Store> file = new DataFile<Store>("PlayerPrefs.json");

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return file.Data.Ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            file.Data.Ints[key] = value;
            Save();
        }

        public static void Save()
        {
            file.Save();
        }

        internal static void Reset()
        {
            file.Reset();
        }
    }
}
