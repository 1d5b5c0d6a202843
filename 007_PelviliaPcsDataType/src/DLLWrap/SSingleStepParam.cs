using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    //单次测试相关参数
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SSingleStepParam
    {
        //喷嘴位置
        public int headNozzle;
        //启始步数
        public int pulse;
        //校正喷嘴位置
        public int correctDetailNozzle;
    }
}
