using System;

namespace Pelvilia.Common.Attribute
{
    /// <summary>
    /// 标记一个类由程序的 XML 序列化处理（参数类）。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomXmlSerializeClassAttribute : System.Attribute
    {
    }
}
