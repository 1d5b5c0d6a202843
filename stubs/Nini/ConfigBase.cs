// Stand-in for the Nini library's section class (Nini.Config): the values of one section in memory,
// with the keys removed since the last save. Written from the callers in 005 only.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nini.Config
{
    public class ConfigBase : IConfig
    {
        private readonly string _name;
        private readonly List<string> _keys = new List<string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly List<string> _removedKeys = new List<string>();

        public ConfigBase(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }

        public string[] GetKeys()
        {
            return _keys.ToArray();
        }

        public string GetString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        public void Set(string key, object value)
        {
            if (!_values.ContainsKey(key))
            {
                _keys.Add(key);
            }
            _values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            _removedKeys.Remove(key);
        }

        public void Remove(string key)
        {
            if (_values.Remove(key))
            {
                _keys.Remove(key);
            }
            if (!_removedKeys.Contains(key))
            {
                _removedKeys.Add(key);
            }
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        /// <summary>Keys removed since the last save, for stores that delete them one by one.</summary>
        internal IList<string> RemovedKeys
        {
            get { return _removedKeys; }
        }
    }
}
