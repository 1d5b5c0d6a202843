using System.Windows.Forms;

namespace Pelvilia.Pcs.DataType.Param
{
    /// <summary>
    /// 主窗体参数：each MainForm sets itself here first, so message boxes and invokes elsewhere
    /// have the main window as their owner.
    /// </summary>
    public static class MainFormParam
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public static Form MainForm { get; set; }
    }
}
