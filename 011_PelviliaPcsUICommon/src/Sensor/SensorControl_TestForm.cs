/*
 * A design aid form that places one bare SensorControl at (20, 20), built from a parameter with
 * border thickness 2 and text "H".
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Sensor
{
    /// <summary>
    /// 用户界面设计用
    /// </summary>
    public partial class SensorControl_TestForm : Form
    {
        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public SensorControl_TestForm()
        {
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // No timer or device call is wired here, so the tile's status never changes.
            SensorControl sensorControl = new SensorControl(new SensorControlParam() { BorderThickness = 2, Text = "H" });
            sensorControl.Location = new Point(20, 20);
            this.Controls.Add(sensorControl);
        }
        #endregion
    }
}
