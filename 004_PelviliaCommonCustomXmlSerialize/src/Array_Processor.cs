/*
 * Handles array types. Each element becomes a SubItem child written through the general
 * dispatcher. Reading decodes the children in document order and copies them into a new array of
 * the declared element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using log4net;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class Array_Processor : ProcessorBase
    {
        public static bool Process_ReadObjectFromXmlNode(XmlNode xmlNode, Type objType, out object obj)
        {
            obj = null;
            if (!IsMatchType(objType))
            {
                return false;
            }

            // A node with no children means an empty array, so a zero-length array of the element
            // type is returned rather than null.
            if (xmlNode.ChildNodes == null || xmlNode.ChildNodes.Count <= 0)
            {
                obj = Array.CreateInstance(objType.GetElementType(), 0);
                return true;
            }

            List<object> lstObj = new List<object>();
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                lstObj.Add(AllType_Processor.ReadObjectFromXmlNode(node));
            }

            // Example: an int[] {1, 2} is written as two SubItem nodes; reading decodes them into
            // a list [1, 2] and copies it into a new Int32 array of length 2.
            Array valueArray = Array.CreateInstance(objType.GetElementType(), lstObj.Count);
            for (int i = 0; i < valueArray.Length; i++)
            {
                valueArray.SetValue(lstObj[i], i);
            }

            obj = valueArray;
            return true;
        }

        public static bool Process_WriteObjectToXmlNode(object obj, Type objType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            if (!IsMatchType(objType))
            {
                return false;
            }

            Array arrObjValues = obj as Array;
            foreach (object item in arrObjValues)
            {
                AddSubXmlNodeByObject(xmlDoc, xmlNode, item, ConstTagString.SubItem);
            }

            return true;
        }

        public static bool IsMatchType(Type objType)
        {
            return objType.IsArray;
        }

        public static bool IsMatchType(object obj)
        {
            if (obj == null)
            {
                return true;
            }

            return IsMatchType(obj.GetType());
        }

    }
}
