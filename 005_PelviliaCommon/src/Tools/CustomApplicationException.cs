/*
 * An exception that carries only a message, which is passed unchanged to the ApplicationException
 * base.
 */
using System;

namespace Pelvilia.Common.Tools
{
    /// <summary>
    /// 程序自定义异常：携带一条说明文字，调用方捕获后显示或记录其 Message。
    /// </summary>
    public class CustomApplicationException : ApplicationException
    {
        public CustomApplicationException(string message)
            : base(message)
        {
        }
    }
}
