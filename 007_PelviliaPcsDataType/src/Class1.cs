/*
 * Declares a public class containing nothing but an empty parameterless constructor.
 */
using Pelvilia.Common.CustomXmlSerialize;
using System.Xml.Serialization;
using System.Windows.Forms;
using log4net;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType
{
    public class Class1
    {
        public Class1()
        {

        }
    }

}
