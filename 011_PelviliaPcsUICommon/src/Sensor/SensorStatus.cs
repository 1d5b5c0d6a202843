namespace Pelvilia.Pcs.UI.Common.Sensor
{
    /// <summary>
    /// 传感器状态（值范围：0~1）
    /// </summary>
    public enum SensorStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 告警
        /// </summary>
        Warning,
    }
}
