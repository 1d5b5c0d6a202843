/*
 * A plain data pair that links a head board type number to an array of directory names; it has no
 * logic, and either member may be unset.
 */
using System;
namespace Pelvilia.Pcs.DataType.Config.ConfigFile
{
    public class HeadBoardTypeVsDirName
    {
        private UInt16 _headBoardType;
        public UInt16 HeadBoardType
        {
            set { _headBoardType = value; }
            get { return _headBoardType; }
        }

        private String[] _dirName_Array;
        public String[] DirName_Array
        {
            set { _dirName_Array = value; }
            get { return _dirName_Array; }
        }
    }
}
