// Stand-in for the Nini library's XmlConfigSource (Nini.Config): sections kept in an XML file.
// Written from the caller in 005 (UILanguageConfig) only; the file layout is this stand-in's own:
//   <ConfigSource><Config Name="section"><Item Key="key" Value="value" /></Config></ConfigSource>
using System.IO;
using System.Xml;

namespace Nini.Config
{
    public class XmlConfigSource : IConfigSource
    {
        private const string c_RootTag = "ConfigSource";
        private const string c_ConfigTag = "Config";
        private const string c_ItemTag = "Item";

        private readonly string _savePath;
        private readonly ConfigCollection _configs = new ConfigCollection();

        /// <summary>
        /// Reads the file at once; a file that does not exist yet gives an empty source that Save
        /// creates.
        /// </summary>
        public XmlConfigSource(string path)
        {
            _savePath = path;
            if (File.Exists(path))
            {
                Load();
            }
        }

        public ConfigCollection Configs
        {
            get { return _configs; }
        }

        public string SavePath
        {
            get { return _savePath; }
        }

        private void Load()
        {
            XmlDocument document = new XmlDocument();
            document.Load(_savePath);
            foreach (XmlNode configNode in document.DocumentElement.SelectNodes(c_ConfigTag))
            {
                ConfigBase config = new ConfigBase(configNode.Attributes["Name"].Value);
                _configs.Add(config);
                foreach (XmlNode itemNode in configNode.SelectNodes(c_ItemTag))
                {
                    config.Set(itemNode.Attributes["Key"].Value, itemNode.Attributes["Value"].Value);
                }
                config.RemovedKeys.Clear();
            }
        }

        /// <summary>Writes the whole file anew from the sections in memory.</summary>
        public void Save()
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = document.CreateElement(c_RootTag);
            document.AppendChild(root);
            foreach (ConfigBase config in _configs.Items)
            {
                XmlElement configElement = document.CreateElement(c_ConfigTag);
                configElement.SetAttribute("Name", config.Name);
                root.AppendChild(configElement);
                foreach (string key in config.GetKeys())
                {
                    XmlElement itemElement = document.CreateElement(c_ItemTag);
                    itemElement.SetAttribute("Key", key);
                    itemElement.SetAttribute("Value", config.GetString(key));
                    configElement.AppendChild(itemElement);
                }
                config.RemovedKeys.Clear();
            }
            document.Save(_savePath);
        }
    }
}
