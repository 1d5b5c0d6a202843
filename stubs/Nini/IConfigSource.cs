// Stand-in for the Nini library's IConfigSource (Nini.Config): a store of named sections.
// Written from the callers in 005 (UILanguageConfig, AutoRunAppRegOperate) only.
namespace Nini.Config
{
    public interface IConfigSource
    {
        /// <summary>The sections, by name.</summary>
        ConfigCollection Configs { get; }

        /// <summary>Writes every section's changes back to the store.</summary>
        void Save();
    }
}
