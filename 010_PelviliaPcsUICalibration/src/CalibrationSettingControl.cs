/*
 * Stacks the calibration setting panels in a single column and sizes itself to fit them. The
 * general panel is always placed. The head-space and group-space panels are placed only when the
 * global configuration calls for them, and that is checked once while the constructor runs. Each
 * panel is created lazily by its property and reused afterwards, so the layout and any outside
 * caller get the same instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Calibration.Other;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationSettingControl : UserControl
    {
        private IContainer components;

        private SettingControl_HeadSpace_X _settingControl_HeadSpace_X;
        public SettingControl_HeadSpace_X SettingControl_HeadSpace_X
        {
            get
            {
                // Creates the panel on the first read and hands back that same object on later
                // reads; the other two panel properties follow the same pattern.
                if (_settingControl_HeadSpace_X == null) { _settingControl_HeadSpace_X = new SettingControl_HeadSpace_X(); }
                return _settingControl_HeadSpace_X;
            }
        }
        private SettingControl_GroupSpace_X _settingControl_GroupSpace_X;
        public SettingControl_GroupSpace_X SettingControl_GroupSpace_X
        {
            get
            {
                if (_settingControl_GroupSpace_X == null) { _settingControl_GroupSpace_X = new SettingControl_GroupSpace_X(); }
                return _settingControl_GroupSpace_X;
            }
        }
        private SettingControl_General _settingControl_General;
        public SettingControl_General SettingControl_General
        {
            get
            {
                if (_settingControl_General == null) { _settingControl_General = new SettingControl_General(); }
                return _settingControl_General;
            }
        }

        public CalibrationSettingControl()
        {
            // InitializeComponent must run first: it creates the components container and sets
            // AutoScaleMode to Font, which Initialize then replaces with None, so swapping the two
            // calls would leave Font scaling in place.
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            Initialize_Layout();
        }

        private void CalibrationSettingControl_Disposed(object sender, EventArgs e)
        {
        }

        private void Initialize_Layout()
        {
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);

            new Pelvilia.Common.UI.Layout.GridData(SettingControl_General, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center).Layout = gridLayout;

            // Head Space X 설정
            if (GlobalConfigDLL.ActualHeadLayout_ShowUIHeadSpace())
            {
                new Pelvilia.Common.UI.Layout.GridData(SettingControl_HeadSpace_X, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center).Layout = gridLayout;
            }
            // Evaluated only once, during construction: with a group count of 1 the group-space
            // panel is left out of the grid, and with 2 or more it is added.
            if (GlobalConfigDLL.ActualHeadLayout_GroupCount_Get() > 1)
            {
                new Pelvilia.Common.UI.Layout.GridData(SettingControl_GroupSpace_X, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Fill, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center).Layout = gridLayout;
            }

            // Read after every conditional panel has been attached, so the control's size covers
            // exactly the panels that were placed.
            this.Size = gridLayout.PreferredContainerSize;
        }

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
