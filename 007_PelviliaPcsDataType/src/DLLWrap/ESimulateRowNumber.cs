namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// 墨量计算时模拟的行数 (value = row count)
    /// </summary>
    public enum ESimulateRowNumber : byte
    {
        /// <summary>
        /// 面积：24层，12行
        /// </summary>
        面积_24层_12行 = 12,
    }
}
