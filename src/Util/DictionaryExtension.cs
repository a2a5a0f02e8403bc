/*
 * Adds an extension that appends a value to the list stored under a key, creating that list on
 * first use.
 */
using System.Collections.Generic;

namespace Vector.HardwareConfigurator.Plugins.Util
{
    public static class DictionaryExtension
    {

        public static void AddToList<TKey, TValue>(this IDictionary<TKey, List<TValue>> dict, TKey key, TValue value)
        {
            if (!dict.ContainsKey(key))
                dict[key] = new List<TValue>();

            dict[key].Add(value);
        }
    }
}
