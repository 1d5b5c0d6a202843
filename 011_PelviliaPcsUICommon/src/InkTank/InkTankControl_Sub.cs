/*
 * Shows the sub-tank ink sensors as one horizontal row of tank controls. The parameter list is
 * read from GlobalConfigDLL when the collection is first created. The panel sizes itself to the
 * layout's preferred size.
 */
using System.ComponentModel;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Pelvilia.Common.Timer;
using Pelvilia.Pcs.DataType.Option;
using Timer = System.Timers.Timer;

namespace Pelvilia.Pcs.UI.Common.InkTank
{
    /// <summary>
    /// 墨罐控制板，显示供墨状态
    /// </summary>
    public class InkTankControl_Sub : UserControl
    {
        private IContainer components;

        public InkTankControl_Sub()
        {
            InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            this.Initialize_Layout();
        }

        /// <summary>
        /// 强制墨路绘制的先后次序)
        /// </summary>
        private void Initialize_Layout()
        {
            // Reading InkTankControl_Collection here triggers the configuration read and builds
            // every sub-tank control.
            RowLayout layout = new RowLayout(this,
                Orientation.Horizontal);
            (new RowData(this.InkTankControl_Collection)).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        private InkTankControl_Collection _inkTankControl_Collection;
        public InkTankControl_Collection InkTankControl_Collection
        {
            get
            {
                if (this._inkTankControl_Collection == null)
                {
                    // The list is read only once. Later configuration changes are not shown until
                    // a new panel is created.
                    var array = GlobalConfigDLL.InkSensor_SubTank_InkTankParamList_Get();
                    _inkTankControl_Collection = new InkTankControl_Collection(array);
                }
                return _inkTankControl_Collection;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
