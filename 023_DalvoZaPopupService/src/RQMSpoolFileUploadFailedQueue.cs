using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace DalvoZa.Popup.Service
{
    /// <summary>
    /// Spool file uplaod failure queue
    /// which will be stored as in memory cache 
    /// to block all the spool files which failed to upload
    /// and will be auto cleared based on set time limit
    /// to accomodate reprocessing after sometime
    /// </summary>
    public static class RQMSpoolFileUploadFailedQueue
    {
        /// <summary>
        /// Represent the instance of in memory cache
        /// </summary>
        public static ObjectCache Instance = MemoryCache.Default;

        /// <summary>
        /// Fetch the value of key from the spool queue cache
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T GetCachedItem<T>(string key)
        {
            var result = default(T);
            try
            {
               
                // Every key is stored with the "Spool_" prefix, so keys in the shared
                // MemoryCache.Default do not clash with other users of the cache. A null key
                // throws a NullReferenceException.
                if (Instance.Contains($"Spool_{key.ToString()}"))
                {
                    // The cast throws InvalidCastException when the entry holds a different type.
                    // An absent or expired key returns default(T).
                    result = (T)Instance.Get($"Spool_{key.ToString()}");
                }

                return result;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetch the collection of items stored in spool cache
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>KeyValuePair</returns>
        public static List<KeyValuePair<string,T>> GetAllCachedItems<T>()
        {
            try
            {
                List<KeyValuePair<string,T>> keyValuePairs = new List<KeyValuePair<string, T>>();
                // A snapshot of the keys is taken first, so entries expiring during the loop
                // cannot break the enumeration. Get then returns null for those, and they are
                // skipped. Returned keys still carry the "Spool_" prefix.
                var keys = Instance.Select(kvp => kvp.Key).ToList();
                foreach (var key in keys)
                {
                    if (key.StartsWith("Spool_"))
                    {
                        var values = (T)Instance.Get(key);
                        if (values != null)
                        {
                            keyValuePairs.Add(new KeyValuePair<string, T>(key, values));
                        }
                    }
                }
                return keyValuePairs;
            }catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Create cache item for spool queue
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="list"></param>
        public static void SetCachedItem<T>(string key, T list)
        {
            try
            {
                // Add fails when the key exists, and Set then replaces the entry. Either way the
                // item expires 15 minutes after this call, so a failed upload becomes eligible for
                // retry after 15 minutes.
                if (!Instance.Add($"Spool_{key.ToString()}", list, new CacheItemPolicy { AbsoluteExpiration = DateTime.Now.AddMinutes(15) })) //15mins
                {
                    Instance.Set($"Spool_{key.ToString()}", list, new CacheItemPolicy { AbsoluteExpiration = DateTime.Now.AddMinutes(15) });
                }

            }
            catch (Exception)
            {
                throw new Exception($"Unable to create cache for Spool_{key.ToString()}");
            }
        }

        /// <summary>
        /// Remove an item from spool queue cache
        /// </summary>
        /// <param name="key"></param>
        public static void RemoveCachedItem(string key)
        {
            try
            {
               
                // Remove of a key that does not exist is harmless, so the Contains check only
                // avoids a needless call.
                if (Instance.Contains($"Spool_{key.ToString()}"))
                {
                    Instance.Remove($"Spool_{key.ToString()}");
                }

               
            }catch(Exception ex)
            {
                throw ex;
            }
        }

    }
}
