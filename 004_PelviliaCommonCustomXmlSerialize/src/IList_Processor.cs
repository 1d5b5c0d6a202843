/*
 * Handles types implementing the non-generic IList; arrays also match but are taken earlier by
 * Array_Processor. Items are written as SubItem children. Reading creates an instance through its
 * parameterless constructor and calls Add for each decoded child in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class IList_Processor : ProcessorBase
    {
        public static bool Process_ReadObjectFromXmlNode(XmlNode xmlNode, Type objType, out object obj)
        {
            obj = null;
            if (!IsMatchType(objType))
            {
                return false;
            }

            // create object.
            string objTypeName = objType.FullName;
            obj = objType.Assembly.CreateInstance(objTypeName);

            IList writeList = obj as IList;
            // With no children the new list is returned empty.
            if (xmlNode.ChildNodes != null)
            {
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    // Add goes through the non-generic interface, so each decoded item, null
                    // included, must be accepted by the list's element type or Add throws.
                    writeList.Add(AllType_Processor.ReadObjectFromXmlNode(node));               
                    
                }
            }
  

        

            return true;
        }

        public static bool Process_WriteObjectToXmlNode(object obj, Type objType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            if (!IsMatchType(objType))
            {
                return false;
            }

            foreach (object item in obj as IList)
            {
                AddSubXmlNodeByObject(xmlDoc, xmlNode, item, ConstTagString.SubItem);
            }

            return true;
        }

        public static bool IsMatchType(Type objType)
        {
            return objType.GetInterface("IList") != null;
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
