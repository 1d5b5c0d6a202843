/*
 * Converts one XML node into an object and one object into an XML node, handing each type to the
 * first processor that accepts it. Reading takes the type from the node's Type attribute. It then
 * tries simple values, arrays, colors, dictionaries and lists in that order, and falls back to the
 * reflection-based field processor. Writing stamps the Type attribute and then follows the same
 * order. Every processor calls back into these two methods for nested values, so the whole object
 * graph is walked by mutual recursion.
 */
using System;
using System.Xml;
using log4net;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class AllType_Processor : ProcessorBase
    {
        private ILog _log;

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }

        public static object ReadObjectFromXmlNode(XmlNode xmlNode)
        {
            object value = null;

            // A null-reference flag, a missing Type attribute or a type name that cannot be
            // resolved all give a null type here, so such nodes read back as null.
            Type objType = GetObjectTypeFromXmlNode(xmlNode);
            if (objType == null)
            {
                return value;
            }

            if (SimpleObject_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out value))
            {
                return value;
            }

            // Arrays are checked before lists because arrays also implement IList and must be
            // rebuilt by Array_Processor, not by the list path.
            if (Array_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out value))
            {
                return value;
            }

            if (Color_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out value))
            {
                return value;
            }

            if (IDictionary_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out value))
            {
                return value;
            }

            if (IList_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out value))
            {
                return value;
            }

            GeneralClass_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out value);

            return value;

        }

        public static void WriteObjectToXmlNode(object obj, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            if (obj == null)
            {
                // Null is stored as an IsNullReferenceValue flag with no Type attribute, and that
                // is what makes the read side return null.
                AddNullReferenceFlag(xmlDoc, xmlNode);
                return;
            }

            // The Type attribute is written before dispatch, so a skipped delegate still carries
            // it; a later write on the same node may replace it, as the color path does.
            AddObjectTypeToXmlNode(obj, xmlDoc, xmlNode);

            Type objType = obj.GetType();

            // process don't save value of operateFunc
            if (IsDelegateType(objType))
            {
                return;
            }

            if (SimpleObject_Processor.Process_WriteObjectToXmlNode(obj, objType, xmlDoc, xmlNode))
            {
                return;
            }

            if (Array_Processor.Process_WriteObjectToXmlNode(obj, objType, xmlDoc, xmlNode))
            {
                return;
            }

            if (Color_Processor.Process_WriteObjectToXmlNode(obj, objType, xmlDoc, xmlNode))
            {
                return;
            }

            if (IDictionary_Processor.Process_WriteObjectToXmlNode(obj, objType, xmlDoc, xmlNode))
            {
                return;
            }

            if (IList_Processor.Process_WriteObjectToXmlNode(obj, objType, xmlDoc, xmlNode))
            {
                return;
            }
            
            GeneralClass_Processor.Process_WriteObjectToXmlNode(obj, objType, xmlDoc, xmlNode);
            
        }

    }
}
