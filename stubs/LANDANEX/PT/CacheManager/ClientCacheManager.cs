// Stand-in for the platform's LANDANEX.PT.CacheManager.ClientCacheManager: a process-wide cache of
// objects by key (the print code keeps its ticket services here).
using System.Collections.Generic;

namespace LANDANEX.PT.CacheManager
{
    public static class ClientCacheManager
    {
        private static readonly Dictionary<string, object> cache = new Dictionary<string, object>();

        public static bool ExistCacheObject(string key)
        {
            lock (cache) return cache.ContainsKey(key);
        }

        public static object GetCacheObject(string key)
        {
            object value;
            lock (cache) return cache.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>Keeps the object under the key, replacing what was there.</summary>
        public static void AddCacheObject(string key, object value)
        {
            lock (cache) cache[key] = value;
        }
    }
}
