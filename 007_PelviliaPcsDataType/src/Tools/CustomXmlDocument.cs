/*
 * Declares a public class holding only an empty parameterless constructor.
 */
using Pelvilia.Common;
using log4net;

namespace Pelvilia.Pcs.DataType.Tools
{
    public class CustomXmlDocument
    {
        public CustomXmlDocument()
        {

        }
    }
}
