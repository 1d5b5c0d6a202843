/*
 * Stores System.Drawing.Color values through a private CustomColor holder with separate alpha,
 * red, green and blue byte fields, and converts them back on read. Writing wraps the color and
 * re-enters the dispatcher on the same node, so the general field processor writes the holder's
 * fields. Reading builds the holder through that same field processor and then rebuilds a Color
 * from the four bytes.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Pelvilia.Common.CustomXmlSerialize.TypeProcessor
{
    class Color_Processor : ProcessorBase
    {
        public static bool Process_ReadObjectFromXmlNode(XmlNode xmlNode, Type objType, out object obj)
        {
            obj = null;
            if (!IsMatchType_ReadObjectFromXmlNode(objType))
            {
                return false;
            }

            // 读取特殊的颜色格式
            if (!GeneralClass_Processor.Process_ReadObjectFromXmlNode(xmlNode, objType, out obj))
            {
                return false;
            }

            // Example: holder fields Alpha=255, Red=0, Green=128, Blue=64 become
            // Color.FromArgb(255, 0, 128, 64).
            CustomColor customColor = obj as CustomColor;
            if (customColor != null)
            {
                // 转回为常规颜色格式
                obj = Color.FromArgb(customColor.Alpha, customColor.Red, customColor.Green, customColor.Blue);
            }

            return true;
        }

        public static bool Process_WriteObjectToXmlNode(object obj, Type objType, XmlDocument xmlDoc, XmlNode xmlNode)
        {
            if (!IsMatchType_WriteObjectToXmlNode(objType))
            {
                return false;
            }

            // 存储颜色为特殊格式，这样容易看懂ARGB分量
            CustomColor customColor = new CustomColor((Color)obj);

            // Writing on the same node appends a second Type attribute.
            // XmlAttributeCollection.Append replaces the earlier one of the same name, so the node
            // ends up tagged with CustomColor's type, which is the type the read side matches.
            AllType_Processor.WriteObjectToXmlNode(customColor, xmlDoc, xmlNode);

            return true;
        }

        private static bool IsMatchType_WriteObjectToXmlNode(Type objType)
        {
            return objType.Equals(typeof(System.Drawing.Color));
        }

        private static bool IsMatchType_ReadObjectFromXmlNode(Type objType)
        {
            return objType.Equals(typeof(CustomColor));            
        }

        /// <summary>
        /// The field processor creates this holder through its parameterless constructor and sets
        /// the m_ fields directly by name, so renaming those fields stops colors saved before the
        /// rename from reading back.
        /// </summary>
        private class CustomColor
        {
            private byte m_alpha;
            public byte Alpha
            {
                get { return m_alpha; }
                set { m_alpha = value; }
            }

            private byte m_red;
            public byte Red
            {
                get { return m_red; }
                set { m_red = value; }
            }

            private byte m_green;
            public byte Green
            {
                get { return m_green; }
                set { m_green = value; }
            }

            private byte m_blue;
            public byte Blue
            {
                get { return m_blue; }
                set { m_blue = value; }
            }
            

            public CustomColor()
            {
            }

            public CustomColor(Color color)
            {
                SetValue(color);
            }

            public void SetValue(Color color)
            {
                Alpha = color.A;
                Red = color.R;
                Green = color.G;
                Blue = color.B;
            }
        }
    }

   
}
