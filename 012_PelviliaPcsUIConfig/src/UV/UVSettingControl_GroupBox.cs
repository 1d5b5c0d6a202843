/*
 * A WinForms control that frames a UVSettingControl inside a GroupBox captioned UV.
 * Initialize_Layout places the inner panel in a one-column grid on the group box. It then fits the
 * group box's client area to the grid, sizes this control to the group box, and adds the group box
 * as its child. The inner panel is built, and so reads all its UV settings, during this
 * constructor.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.Config.UV
{
    public class UVSettingControl_GroupBox : UserControl
    {
        #region 构造函数
        public UVSettingControl_GroupBox()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region log
        private log4net.ILog _log;
        private log4net.ILog log
        {
            get
            {
                if (null == _log)
                {
                    var loginfo = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(loginfo);
                }
                return _log;
            }
        }
        #endregion log

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // Runs after InitializeComponent, so None replaces the Font scaling set there.
            this.AutoScaleMode = AutoScaleMode.None;   // None
            this.Font = GlobalOption.Instance.Font;
            this.Load += UVSettingControl_GroupBox_Load;
            this.Disposed += UVSettingControl_GroupBox_Disposed; ;

            Initialize_Layout();
        }

        private void UVSettingControl_GroupBox_Disposed(object sender, EventArgs e)
        {
        }

        private void UVSettingControl_GroupBox_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 初始化控件布局
        /// </summary>
        private void Initialize_Layout()
        {
            // The grid's container is the group box, so its preferred size is applied to the group
            // box's client area below.
            GridLayout layout = new GridLayout(GroupBox, 1);
            layout.SetMargins(0, 0, 0, 0);
            layout.SetSpacing(4, 4);

            new GridData(UvSettingControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false) { Layout = layout };

            // ClientSize excludes the caption and border, so GroupBox.Size is larger than the grid
            // by that frame, and this control takes the full outer size.
            GroupBox.ClientSize = layout.PreferredContainerSize;
            this.Size = GroupBox.Size;

            // Added only after sizing; it sits at the default location 0,0 of this control.
            this.Controls.Add(GroupBox);
        }

        private GroupBox _groupBox;
        public GroupBox GroupBox
        {
            get
            {
                if (null == _groupBox)
                {
                    _groupBox = new GroupBox();
                    _groupBox.Text = "UV";
                }

                return _groupBox;
            }
        }

        private UVSettingControl _uvSettingControl;
        public UVSettingControl UvSettingControl
        {
            get
            {
                if (null == _uvSettingControl)
                {
                    _uvSettingControl = new UVSettingControl();
                }

                return _uvSettingControl;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container on an explicit Dispose before base.Dispose releases
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
