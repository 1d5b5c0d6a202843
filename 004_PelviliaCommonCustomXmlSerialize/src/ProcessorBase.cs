/*
 * Shared helpers for all processors: writing the Type attribute and the null flag, reading them
 * back, creating child elements that recurse into the dispatcher, and resolving a saved type name.
 * The Type attribute holds the full type name without its assembly. Reading therefore relies on
 * the assembly search in GetTypeByTypeName for types outside the core library and this assembly.
 */
using System;
using System.Linq;
using System.Xml;
using log4net;
using System.Reflection;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class ProcessorBase
    {
        private static ILog _log;

        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;

            }
        }

        /// <summary>
        /// Value is NULL?
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        protected static bool ObjectIsNullReferenceValue(XmlNode xmlNode)
        {
            // A missing node counts as null, so an absent Key or Value element decodes to null.
            if (xmlNode == null)
            {
                return true;
            }

            if (xmlNode.Attributes == null)
            {
                return false;
            }

            // 添加 "IsNullReferenceValue" 属性标记空引用变量存储
            if (xmlNode.Attributes[ConstTagString.IsNullReferenceValue] != null)
            {
                return true;
            }

            return false;
        }

        protected static void AddNullReferenceFlag(XmlDocument xmlDoc, XmlNode xmlNode)
        {
            // The attribute is created with an empty value; only its presence matters to
            // ObjectIsNullReferenceValue.
            XmlAttribute xmlAtt = xmlDoc.CreateAttribute(ConstTagString.IsNullReferenceValue);
            xmlNode.Attributes.Append(xmlAtt);
        }

        protected static bool IsDelegateType(Type type)
        {
            if (type == null)
            {
                return false;
            }
            bool result = false;

            // Walking the base-type chain catches every delegate type, since each derives from
            // System.Delegate through MulticastDelegate.
            while (type != null)
            {
                if (type == typeof(System.Delegate))
                {
                    result = true;
                    break;
                }

                type = type.BaseType;
            }

            return result;
        }

        protected static bool IsMarkAs_DisableCustomSerializeAttribute(System.Reflection.FieldInfo fieldInfo)
        {
            object[] attributes = fieldInfo.GetCustomAttributes(typeof(DisableCustomXmlSerializeAttribute), false);
            if (attributes == null || attributes.Length <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the child element and attaches it before recursing, so nested writers add to a
        /// node that is already in the tree. This method and the dispatcher's write call each other
        /// for every nested value.
        /// </summary>
        protected static XmlNode AddSubXmlNodeByObject(XmlDocument xmlDoc, XmlNode parent, object obj, string subXmlNodeName)
        {
            XmlNode newNode = xmlDoc.CreateElement(subXmlNodeName);
            parent.AppendChild(newNode);

            AllType_Processor.WriteObjectToXmlNode(obj, xmlDoc, newNode);

            return newNode;
        }

        protected static void AddObjectTypeToXmlNode(object obj, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            // FullName leaves out the assembly name, so reading may need to search loaded
            // assemblies to resolve it.
            AddAttribute(xmlDoc, xmlNode, ConstTagString.Type, obj.GetType().FullName);
        }

        protected static void AddAttribute(XmlDocument xmlDoc, XmlNode xmlNode, string attName, string attValue)
        {
            // XmlAttributeCollection.Append replaces an existing attribute of the same name, so
            // writing Type twice on one node keeps only the last value.
            XmlAttribute xmlAtt = xmlDoc.CreateAttribute(attName);
            xmlAtt.Value = attValue;
            xmlNode.Attributes.Append(xmlAtt);
        }

        /// <summary>
        /// 从节点信息获取对象的类型信息
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        protected static Type GetObjectTypeFromXmlNode(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return null;
            }

            // A node flagged as null gives no type even if it carries a Type attribute.
            if (ObjectIsNullReferenceValue(xmlNode))
            {
                return null;
            }

            string typeName = GetAttributeValue(xmlNode, ConstTagString.Type);
            if (typeName == null)
            {
                return null;
            }

            Type tmpType = GetTypeByTypeName(typeName);
            if (tmpType == null)
            {
                // A name that cannot be resolved is logged with the element name and returned as
                // null, so the value reads back as null and the read does not fail.
                log.Error(xmlNode.Name);
            }
            return tmpType;
        }

        protected static string GetAttributeValue(XmlNode xmlNode, string attName)
        {
            // Attributes is null for non-element nodes such as text, so those also give null.
            if (xmlNode == null || xmlNode.Attributes == null)
            {
                return null;
            }

            XmlAttribute xmlAtt = xmlNode.Attributes[attName];
            if (xmlAtt == null)
            {
                return null;
            }

            return xmlAtt.Value;
        }

        protected static Type GetTypeByTypeName(string typeName)
        {
            if (typeName == null)
            {
                return null;
            }

            // Type.GetType with no assembly name looks only in the calling assembly and the core
            // library. Otherwise every assembly already loaded in the AppDomain is searched, and
            // the first match wins.
            Type tmpType = Type.GetType(typeName);
            if (tmpType != null)
            {
                return tmpType;
            }
            else
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    tmpType = assembly.GetType(typeName);
                    if (tmpType != null)
                    {
                        break;
                    }
                }
            }

            return tmpType;
        }
    }
}
