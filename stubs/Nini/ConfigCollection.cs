// Stand-in for the Nini library's ConfigCollection (Nini.Config): the sections of a source by name.
// Written from the callers in 005 only.
using System.Collections;
using System.Collections.Generic;

namespace Nini.Config
{
    public class ConfigCollection : IEnumerable<IConfig>
    {
        private readonly List<ConfigBase> _configs = new List<ConfigBase>();

        /// <summary>
        /// The section of that name; a section not in the store yet is created empty, so values
        /// can be set into it and saved.
        /// </summary>
        public IConfig this[string name]
        {
            get
            {
                ConfigBase config = _configs.Find(item => item.Name == name);
                if (config == null)
                {
                    config = new ConfigBase(name);
                    _configs.Add(config);
                }
                return config;
            }
        }

        public int Count
        {
            get { return _configs.Count; }
        }

        internal void Add(ConfigBase config)
        {
            _configs.Add(config);
        }

        internal IList<ConfigBase> Items
        {
            get { return _configs; }
        }

        public IEnumerator<IConfig> GetEnumerator()
        {
            foreach (ConfigBase config in _configs)
            {
                yield return config;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
