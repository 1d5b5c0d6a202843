// Stand-in for the Nini library's RegistryConfigSource (Nini.Config): a section per registry key.
// Written from the caller in 005 (AutoRunAppRegOperate) only. Values are read and written as
// strings; under Mono the registry is Mono's own emulation.
using System.Collections.Generic;
using Microsoft.Win32;

namespace Nini.Config
{
    public class RegistryConfigSource : IConfigSource
    {
        private readonly ConfigCollection _configs = new ConfigCollection();
        private readonly Dictionary<ConfigBase, KeyValuePair<RegistryKey, string>> _mappings = new Dictionary<ConfigBase, KeyValuePair<RegistryKey, string>>();

        public RegistryConfigSource()
        {
        }

        public ConfigCollection Configs
        {
            get { return _configs; }
        }

        /// <summary>
        /// Maps the key at path under baseKey to a section named after the path's last part
        /// (SOFTWARE\...\Run gives "Run"), holding the key's values as they are now. A key that
        /// does not exist gives an empty section; Save creates it.
        /// </summary>
        public void AddMapping(RegistryKey baseKey, string path)
        {
            string name = path.Substring(path.LastIndexOf('\\') + 1);
            ConfigBase config = new ConfigBase(name);
            using (RegistryKey key = baseKey.OpenSubKey(path, false))
            {
                if (key != null)
                {
                    foreach (string valueName in key.GetValueNames())
                    {
                        config.Set(valueName, key.GetValue(valueName));
                    }
                }
            }
            config.RemovedKeys.Clear();
            _configs.Add(config);
            _mappings[config] = new KeyValuePair<RegistryKey, string>(baseKey, path);
        }

        /// <summary>Writes every value of each mapped section and deletes the ones removed.</summary>
        public void Save()
        {
            foreach (KeyValuePair<ConfigBase, KeyValuePair<RegistryKey, string>> mapping in _mappings)
            {
                ConfigBase config = mapping.Key;
                using (RegistryKey key = mapping.Value.Key.CreateSubKey(mapping.Value.Value))
                {
                    foreach (string valueName in config.GetKeys())
                    {
                        key.SetValue(valueName, config.GetString(valueName));
                    }
                    foreach (string valueName in config.RemovedKeys)
                    {
                        key.DeleteValue(valueName, false);
                    }
                }
                config.RemovedKeys.Clear();
            }
        }
    }
}
