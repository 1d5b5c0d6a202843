namespace Pelvilia.Pcs.DataType.Param
{
    /// <summary>
    /// 校准/作业模式
    /// </summary>
    public enum CalibrationOrJobMode
    {
        /// <summary>
        /// 校准
        /// </summary>
        Calibration = 0,

        /// <summary>
        /// 作业
        /// </summary>
        Job = 1,
    }
}
