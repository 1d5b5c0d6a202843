/*
 * Composes the overall ink tank panel, which exposes Sub, Main and Abandon sub-panels, each
 * created the first time its property is read. Only the Sub panel is placed by the layout, so Main
 * and Abandon are built only if other code reads their properties. The panel then takes the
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
    /// 墨罐控制板，显示供墨状态(包括AB组，Main,sub三区的)
    /// </summary>
    public class InkTankControl_ALL : UserControl
    {
        private IContainer components;

        public InkTankControl_ALL()
        {
            InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            // Replaces the Font auto-scaling set in InitializeComponent, so the size taken from
            // the layout is not rescaled by font.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Initialize_Layout();
        }

        /// <summary>
        /// 强制墨路绘制的先后次序)
        /// </summary>
        private void Initialize_Layout()
        {
            // Reading InkTankControl_Sub here creates that panel and its whole collection of tank
            // controls. The GridData places it with left and bottom alignment.
            GridLayout layout = new GridLayout(this, 3);
            (new GridData(this.InkTankControl_Sub, GridLayoutHAlignment.Left,
                GridLayoutVAlignment.Bottom)).Layout = layout;

            // Overrides the 150x23 size set in InitializeComponent.
            this.Size = layout.PreferredContainerSize;
        }

        private InkTankControl_Sub _inkTankControl_Sub;
        public InkTankControl_Sub InkTankControl_Sub
        {
            get
            {
                if (this._inkTankControl_Sub == null)
                {
                    _inkTankControl_Sub = new InkTankControl_Sub();
                }
                return _inkTankControl_Sub;
            }
        }

        private InkTankControl_Main _inkTankControl_Main;
        public InkTankControl_Main InkTankControl_Main
        {
            get
            {
                if (this._inkTankControl_Main == null)
                {
                    _inkTankControl_Main = new InkTankControl_Main();
                }
                return _inkTankControl_Main;
            }
        }

        private InkTankControl_Abandon _inkTankControl_Abandon;
        public InkTankControl_Abandon InkTankControl_Abandon
        {
            get
            {
                if (this._inkTankControl_Abandon == null)
                {
                    _inkTankControl_Abandon = new InkTankControl_Abandon();
                }
                return _inkTankControl_Abandon;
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "InkTankControl_ALL";
            this.Size = new Size(150, 23);
            this.ResumeLayout(false);
        }
    }
}
