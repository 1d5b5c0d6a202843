/*
 * Writes integers, floating-point numbers, decimal, bool, char, enums and strings as the element's
 * text using ToString. Reading parses that text with the Parse method for the type named in the
 * Type attribute. The write side checks IsMatchType first. The read side tries the primitive
 * parsers, then enums, then strings, and returns false for any other type so the dispatcher moves
 * on.
 */
using System;
using System.Linq;
using System.Xml;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    /// <summary>
    /// 基本类型：int,string,enum. 这些类型被归纳到"简单对象"里面
    /// </summary>
    class SimpleObject_Processor : ProcessorBase
    {
        public static bool Process_ReadObjectFromXmlNode(XmlNode xmlNode, Type objType, out object obj)
        {
            obj = null;

            // The Parse calls throw on text that does not fit the type, such as "300" for a byte,
            // and the exception propagates to the caller.
            if (Process_ReadObject_Primitive(objType, xmlNode.InnerText, out obj))
            {
                return true;
            }

            if (objType.IsEnum)
            {
                // Enum.Parse accepts the name ToString wrote, comma-separated names for flag
                // combinations, and plain numbers for values without a name; matching is
                // case-sensitive.
                obj = Enum.Parse(objType, xmlNode.InnerText, false);

                return true;
            }

            if (objType.Equals(typeof(String)))
            {
                obj = xmlNode.InnerText;
                return true;
            }

            return false;
        }

        public static bool Process_WriteObjectToXmlNode(object obj, Type objType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            // Null never reaches here, because the dispatcher writes the null flag before any
            // processor runs.
            if (!IsMatchType(objType))
            {
                return false;
            }

            // ToString here and the Parse calls on read both use the current culture, so a value
            // such as 1.5 reads back correctly only under a culture with the same number format it
            // was written with.
            xmlNode.InnerText = obj.ToString();

            return true;
        }

        public static bool IsMatchType(Type objType)
        {
            if (IsPrimitiveType(objType))
            {
                return true;
            }

            if (objType.IsEnum)
            {
                return true;
            }

            if (objType == typeof(string))
            {
                return true;
            }

            return false;
        }

        public static bool IsMatchType(object obj)
        {
            if (obj == null)
            {
                return true;
            }

            return IsMatchType(obj.GetType());
        }

        /// <summary>
        /// Example: type Int32 with text "42" gives a boxed 42; bool text "True", as bool.ToString
        /// writes it, gives true; char text must be exactly one character.
        /// </summary>
        private static bool Process_ReadObject_Primitive(Type type, string objString, out object obj)
        {
            obj = null;

            if (type == typeof(int))
            {
                obj = int.Parse(objString);

                return true;
            }

            if (type == typeof(uint))
            {
                obj = uint.Parse(objString);

                return true;
            }

            if (type == typeof(short))
            {
                obj = short.Parse(objString);

                return true;
            }

            if (type == typeof(ushort))
            {
                obj = ushort.Parse(objString);

                return true;
            }

            if (type == typeof(long))
            {
                obj = long.Parse(objString);

                return true;
            }

            if (type == typeof(ulong))
            {
                obj = ulong.Parse(objString);

                return true;
            }

            if (type == typeof(byte))
            {
                obj = byte.Parse(objString);

                return true;
            }

            if (type == typeof(sbyte))
            {
                obj = sbyte.Parse(objString);

                return true;
            }

            if (type == typeof(bool))
            {
                obj = bool.Parse(objString);

                return true;
            }

            if (type == typeof(float))
            {
                obj = float.Parse(objString);

                return true;
            }

            if (type == typeof(double))
            {
                obj = double.Parse(objString);

                return true;
            }

            if (type == typeof(char))
            {
                obj = char.Parse(objString);

                return true;
            }

            if (type == typeof(decimal))
            {
                obj = decimal.Parse(objString);

                return true;
            }

            if (type == typeof(string))
            {
                obj = objString;

                return true;
            }

            // Any other type, enums included, falls through with false.
            return false;
        }

        /// <summary>
        /// int,uint,bool,byte,...
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private static bool IsPrimitiveType(Type t)
        {
            // Covers the same thirteen types as Process_ReadObject_Primitive, which keeps writing
            // and reading symmetric; value types not listed, such as DateTime, go on to the field
            // processor.
            if (t == typeof(System.Int32))
            {
                return true;
            }

            if (t == typeof(System.UInt32))
            {
                return true;
            }

            if (t == typeof(System.Int16))
            {
                return true;
            }

            if (t == typeof(System.UInt16))
            {
                return true;
            }

            if (t == typeof(System.Int64))
            {
                return true;
            }

            if (t == typeof(System.UInt64))
            {
                return true;
            }

            if (t == typeof(System.Byte))
            {
                return true;
            }

            if (t == typeof(System.SByte))
            {
                return true;
            }

            if (t == typeof(System.Boolean))
            {
                return true;
            }

            if (t == typeof(System.Single))
            {
                return true;
            }

            if (t == typeof(System.Double))
            {
                return true;
            }

            if (t == typeof(System.Char))
            {
                return true;
            }
            if (t == typeof(System.Decimal))
            {
                return true;
            }

            return false;
        }
    }
}
