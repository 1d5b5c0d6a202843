using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 打印数据。发送代码。供测试代码使用
    /// </summary>
    public class SendPrintDataTesterDLL
    {
        /// <summary>
        /// 供UI界面调用，连续循环发送打印数据
        /// </summary>
        /// <param name="m_loopTimes">循环次数</param>
        /// <param name="m_printDataPacketCountOfEachLoop">一次循环所发送的印刷数据包次数</param>
        /// <param name="printDataGenerateMode">打印数据的生成方式</param>
        [DllImport("SendPrintDataTesterDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SPDT_PrintDataSendStart(
            int m_loopTimes, 
            int m_printDataPacketCountOfEachLoop, 
            PrintDataGenerateMode printDataGenerateMode);

        /// <summary>
        /// 放弃打印数据发送操作
        /// </summary>
        [DllImport("SendPrintDataTesterDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SPDT_PrintDataSendAbort();

        /// <summary>
        /// 发送打印数据
        /// </summary>
        /// <param name="frameCount">帧数，就是一次发送几个印刷数据包</param>
        /// <param name="byteCountOfEachFrame">一个印刷数据包的字节数</param>
        /// <param name="printDataGenerateMode">打印数据的生成方式</param>
        [DllImport("SendPrintDataTesterDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SPDT_SendPrintData(
            int frameCount,
            int byteCountOfEachFrame,
            PrintDataGenerateMode printDataGenerateMode);

        /// <summary>
        /// 发送喷头检查印刷数据包
        /// </summary>
        [DllImport("SendPrintDataTesterDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SPDT_CheckNozzle();

        /// <summary>
        /// 供反复测试使用的函数。
        /// </summary>
        [DllImport("SendPrintDataTesterDLL.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SPDT_SendPrintDataTesterDLL_Test();
    }
}
