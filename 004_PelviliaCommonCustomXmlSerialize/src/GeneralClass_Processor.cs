/*
 * Fallback processor for any type the others decline. It saves every instance field, public and
 * non-public, as a child element named after the field. It restores objects by creating an
 * instance and setting each field whose name matches a child element. Each field value goes back
 * through the general dispatcher, so nested objects recurse.
 */
using System;
using System.Xml;
using log4net;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class GeneralClass_Processor : ProcessorBase
    {
        private static ILog log;
        static GeneralClass_Processor()
        {
            Initialize_logger();
        }

        static void Initialize_logger()
        {
            log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString());
        }

        public static bool Process_ReadObjectFromXmlNode(XmlNode xmlNode, Type objType, out object obj)
        {
            // The instance comes from Assembly.CreateInstance with no arguments, and fields absent
            // from the XML keep whatever that constructor set.
            obj = objType.Assembly.CreateInstance(objType.FullName);

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // An element that names no field on the type is logged and skipped, and the read
                // goes on.
                if (objType.GetField(node.Name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public) == null)
                {
                    log.Error("Can not find the field :" + node.Name);
                    continue;
                }

                object tmpValue = AllType_Processor.ReadObjectFromXmlNode(node);
                objType.InvokeMember(node.Name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.SetField, null, obj, new object[] { tmpValue });
            }

            return true;
        }


        public static bool Process_WriteObjectToXmlNode(object obj, Type objType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            foreach (System.Reflection.FieldInfo fieldInfo in objType.GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                // Fields marked DisableCustomXmlSerialize and delegate-typed fields are left out,
                // so after reading they hold only constructor values.
                if (IsMarkAs_DisableCustomSerializeAttribute(fieldInfo))
                {
                    continue;
                }

                if (IsDelegateType(fieldInfo.FieldType))
                {
                    continue;
                }

                XmlNode newNode = AddSubXmlNodeByObject(xmlDoc, xmlNode, fieldInfo.GetValue(obj), fieldInfo.Name);
                // CustomComment text, if present, is added as a Comment attribute on the field's
                // element; the read side ignores it.
                AddCommentByFieldInfo(xmlDoc, newNode, fieldInfo);
            }

            return true;
        }

        public static bool IsMatchType(Type objType)
        {
            // Always true, because this is the fallback that accepts every type.
            return true;
        }


        private static void AddCommentByFieldInfo(XmlDocument xmlDoc, XmlNode xmlNode, System.Reflection.FieldInfo fieldInfo)
        {
            object[] attributes = fieldInfo.GetCustomAttributes(typeof(CustomCommentAttribute), false);
            if (attributes == null || attributes.Length <= 0)
            {
                return;
            }

            CustomCommentAttribute attribute = attributes[0] as CustomCommentAttribute;
            if (attribute == null)
            {
                return;
            }

            AddAttribute(xmlDoc, xmlNode, ConstTagString.Comment, attribute.Content);
        }

    }
}
