/*
 * Holds how many copies to repeat along X and Y and the spacing between them; the values are plain
 * fields with no validation and no saving in this class.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.Config.Job
{
    public class Copy_Config
    {
        /// <summary>
        /// Each axis defaults to a single copy, and both spacings default to 0.
        /// </summary>
        int _xCopyCount = 1;
        public int XCopyCount
        {
            get { return _xCopyCount; }
            set
            {
                _xCopyCount = value;
            }
        }

        float _xCopySpace_mm;
        public float XCopySpace_mm
        {
            get { return _xCopySpace_mm; }
            set { _xCopySpace_mm = value; }
        }

        int _yCopyCount = 1;
        public int YCopyCount
        {
            get { return _yCopyCount; }
            set
            {
                _yCopyCount = value;
            }
        }

        float _yCopySpace_mm;
        public float YCopySpace_mm
        {
            get { return _yCopySpace_mm; }
            set { _yCopySpace_mm = value; }
        }
    }
}
