/*
 * Public entry points. Serialize puts an object under a CustomSerializeNode root element and can
 * save it to a file or stream. Deserialize loads XML, finds that root and passes it to the type
 * dispatcher, which takes the object's type from the root's Type attribute. Two field attributes
 * steer the field processor: one leaves a field out of the saved XML, the other attaches a comment
 * to it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize.TypeProcessor;
using log4net;

namespace Pelvilia.Common.CustomXmlSerialize
{
    /// <summary>
    /// Fields carrying this attribute are not written, so after reading they hold only their
    /// constructor values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DisableCustomXmlSerializeAttribute : System.Attribute { }

    /// <summary>
    /// Content is written as a Comment attribute on the field's element and is ignored when
    /// reading.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CustomCommentAttribute : System.Attribute
    {
        private string m_content;

        public CustomCommentAttribute(string content)
        {
            Content = content;
        }
        public string Content
        {
            get { return m_content; }
            set { m_content = value; }
        }
    }

    public class CustomXmlSerializeProcessor
    {
        private static ILog log;
        static CustomXmlSerializeProcessor()
        {
            Initialize_logger();
        }

        static void Initialize_logger()
        {
            log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
        }

        public static XmlNode Serialize(object obj, XmlDocument xmlDoc)
        {
            XmlNode node = null;
            // The root is created but not attached; the file and stream overloads append it to the
            // document, and other callers must place it themselves.
            node = xmlDoc.CreateElement(ConstTagString.CustomSerializeNode);
            TypeProcessor.AllType_Processor.WriteObjectToXmlNode(obj, xmlDoc, node);
            return node;
        }

        public static void Serialize(object obj, string xmlFullPath)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlNode node = Serialize(obj, xmlDoc);
            xmlDoc.AppendChild(node);

            FileInfo fileInfo = new FileInfo(xmlFullPath);
            // Missing parent folders are created first, so saving into a new directory works.
            if (!Directory.Exists(fileInfo.DirectoryName))
            {
                Directory.CreateDirectory(fileInfo.DirectoryName);
            }

            xmlDoc.Save(xmlFullPath);
        }

        public static void Serialize(object obj, Stream outStream)
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlNode node = Serialize(obj, xmlDoc);
            xmlDoc.AppendChild(node);
            xmlDoc.Save(outStream);
        }

        public static object Deserialize(string xmlFullPath, Type objType)
        {
            object obj = null;
            // Any exception here, whether from a missing file, malformed XML or a type that cannot
            // be built, is logged and turns into a null return; the stream overload lets
            // exceptions through instead.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Clearing XmlResolver keeps the loader from fetching external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlFullPath);
                obj = Deserialize_XmlDoc(xmlDoc, objType);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return obj;
        }

        public static object Deserialize(Stream stream, Type objType)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(stream);
            return Deserialize_XmlDoc(xmlDoc, objType);
        }

        public static object Deserialize_XmlDoc(XmlDocument xmlDoc, Type objType)
        {
            // Only top-level nodes are scanned, so the XML declaration is passed over and the root
            // element itself must be CustomSerializeNode.
            foreach (XmlNode node in xmlDoc.ChildNodes)
            {
                if (node.Name == ConstTagString.CustomSerializeNode)
                {
                    return Deserialize(node, objType);
                }
            }

            throw new ApplicationException("Xml file format error.");
        }


        public static object Deserialize(XmlNode rootNode, Type objType)
        {
            if (rootNode == null)
            {
                return null;
            }

            if (!rootNode.Name.Equals(ConstTagString.CustomSerializeNode))
            {
                throw new ApplicationException(ConstTagString.CustomSerializeNode + " != " + rootNode.Name);
            }

            return TypeProcessor.AllType_Processor.ReadObjectFromXmlNode(rootNode);
        }
    }
}




namespace Pelvilia.Common.CustomXmlSerialize
{
    internal class Usage
    {
        [CustomComment("这里的注释会序列化到XML文件中")]
        public int m_iTestValue = 3;
    }
}
