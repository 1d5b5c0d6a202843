namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 波形数据读写方式
    /// </summary>
    public enum EWaveDataIOMode
    {
        /// <summary>
        /// 写入板卡
        /// </summary>
        Write,
    }
}
