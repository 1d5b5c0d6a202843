namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 单个喷头的参数：喷头号及其数值（温度、脉宽）
    /// </summary>
    public class HeadParam_Base
    {
        /// <summary>
        /// 喷头号
        /// </summary>
        public int m_headId;
        /// <summary>
        /// 参数值
        /// </summary>
        public float[] m_value;
    }
}
