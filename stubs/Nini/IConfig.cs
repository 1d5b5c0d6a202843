// Stand-in for the Nini library's IConfig (Nini.Config): one named section of key/value settings.
// Written from the callers in 005 (UILanguageConfig, AutoRunAppRegOperate) only.
namespace Nini.Config
{
    public interface IConfig
    {
        /// <summary>Name of the section.</summary>
        string Name { get; }

        /// <summary>The keys in the order they were read or first set.</summary>
        string[] GetKeys();

        /// <summary>The value of the key as text; null when the key is absent.</summary>
        string GetString(string key);

        /// <summary>Sets the key (added if absent); written by the source's Save.</summary>
        void Set(string key, object value);

        /// <summary>Removes the key; removed from the store by the source's Save.</summary>
        void Remove(string key);

        bool Contains(string key);
    }
}
