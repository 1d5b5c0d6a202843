/*
 * Handles types implementing the non-generic IDictionary interface, found by that interface name.
 * Each entry is written as a DictionaryEntry element holding a Key child and a Value child, each
 * encoded by the general dispatcher. Reading creates a fresh instance and adds the decoded pairs
 * in document order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using log4net;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class IDictionary_Processor : ProcessorBase
    {
        public static bool Process_ReadObjectFromXmlNode(XmlNode xmlNode, Type objType, out object obj)
        {
            obj = null;
            if (!IsMatchType(objType))
            {
                return false;
            }

            // No children means an empty dictionary, created through the same parameterless
            // construction as the filled case.
            if (xmlNode.ChildNodes == null || xmlNode.ChildNodes.Count <= 0)
            {
                obj = objType.Assembly.CreateInstance(objType.FullName);
                return true;
            }

            string objTypeName = objType.FullName;
            obj = objType.Assembly.CreateInstance(objTypeName);

            IDictionary writeDict = obj as IDictionary;

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // A missing Key or Value element makes SelectSingleNode return null, which the
                // dispatcher decodes as a null value.
                XmlNode keyNode = node.SelectSingleNode(ConstTagString.Key);
                XmlNode valueNode = node.SelectSingleNode(ConstTagString.Value);
                // IDictionary.Add throws on a key already present, so duplicate keys in the XML
                // stop the read with an exception; a Dictionary also rejects a null key.
                writeDict.Add(AllType_Processor.ReadObjectFromXmlNode(keyNode), AllType_Processor.ReadObjectFromXmlNode(valueNode));
            }

            return true;
        }

        public static bool Process_WriteObjectToXmlNode(object obj, Type objType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            if (!IsMatchType(objType))
            {
                return false;
            }


            // Entries are enumerated as DictionaryEntry values, so each key and value records its
            // own runtime type in its Type attribute rather than the dictionary's type arguments.
            foreach (DictionaryEntry dictionaryEntry in obj as IDictionary)
            {
                AddSubXmlNodeByDictionaryEntry(xmlDoc, xmlNode, dictionaryEntry);
            }

            return true;
        }

        public static bool IsMatchType(Type objType)
        {
            // Example: Dictionary<string,int> matches because it also implements the non-generic
            // IDictionary; a type implementing only IDictionary<,> does not, since the generic
            // interface's name ends in a backtick arity suffix.
            return objType.GetInterface("IDictionary") != null;
        }

        public static bool IsMatchType(object obj)
        {
            if (obj == null)
            {
                return true;
            }

            return IsMatchType(obj.GetType());
        }

        private static void AddKeyAndValueTypeToXmlNode(Type keyType, Type valueType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            if (keyType != null)
                AddAttribute(xmlDoc, xmlNode, ConstTagString.KeyType, keyType.FullName);

            if (valueType != null)
                AddAttribute(xmlDoc, xmlNode, ConstTagString.ValueType, valueType.FullName);
        }

        private static void GetKeyAndValueType(DictionaryEntry dictionaryEntry, ref Type keyType, ref Type valueType)
        {
            if (keyType == null && dictionaryEntry.Key != null)
            {
                keyType = dictionaryEntry.Key.GetType();
            }

            if (valueType == null && dictionaryEntry.Value != null)
            {
                valueType = dictionaryEntry.Value.GetType();
            }
        }

        private static XmlNode AddSubXmlNodeByDictionaryEntry(XmlDocument xmlDoc, XmlNode parentNode, DictionaryEntry dictionaryEntry)
        {
            XmlNode newNode = xmlDoc.CreateElement(ConstTagString.DictionaryEntry);
            parentNode.AppendChild(newNode);

            AddSubXmlNodeByObject(xmlDoc, newNode, dictionaryEntry.Key, ConstTagString.Key);
            AddSubXmlNodeByObject(xmlDoc, newNode, dictionaryEntry.Value, ConstTagString.Value);

            return newNode;

        }
    }
}
