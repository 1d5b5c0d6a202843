namespace Pelvilia.Pcs.UI.Common.InkTank
{
    /// <summary>
    /// 墨盒状态
    /// </summary>
    public enum InkTankStatus
    {
        /// <summary>
        /// 空
        /// </summary>
        Empty,
        /// <summary>
        /// 调墨
        /// </summary>
        Pumping,
        /// <summary>
        /// 满
        /// </summary>
        Full
    }
}
