namespace Pelvilia.Pcs.DataType.Param
{
    /// <summary>
    /// 单个底部传感器控件的参数
    /// </summary>
    public class BottomSensor_Single_Param
    {
        /// <summary>
        /// 传感器序号
        /// </summary>
        public int SensorIndex { get; set; }

        /// <summary>
        /// 显示文字
        /// </summary>
        public string Text { get; set; }
    }
}
