/*
 * Hosts the head setting pages in a tab control, with one tab for each section whose Enable flag
 * is set in the serialized head setting parameters. Each page wraps its settings control in a
 * ControlContainerView that fills the tab, and the tab's client area is sized to that view. After
 * all tabs exist, the tab control is font-adjusted, its size is copied to this control, and it is
 * then docked to fill it. IsShowUI reports whether any section is enabled, using a freshly created
 * parameter instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class HeadSettingControl : UserControl
    {
        #region 构造和初始化
        public HeadSettingControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            //窗体加载事件
            this.Load += new EventHandler(HeadSettingControl_Load);
            //窗体关闭事件
            this.Disposed += new EventHandler(HeadSettingControl_Disposed);

            // Layout runs inside the constructor, so the Parameter getter creates the parameter
            // instance here, and assigning Parameter later does not rebuild the tabs.
            Initialize_Layout();
        }


        #endregion

        #region 窗体关闭和加载
        private void HeadSettingControl_Disposed(object sender, EventArgs e)
        {
            //窗体加载事件
            this.Load -= new EventHandler(HeadSettingControl_Load);
            //窗体关闭事件
            this.Disposed -= new EventHandler(HeadSettingControl_Disposed);
        }

        private void HeadSettingControl_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 布局初始化
        /// <summary>
        /// Adds one tab per enabled section, in a fixed order: pulse, temperature, voltage, Ralvirix
        /// voltage, waveform. If nothing is enabled, the tab control is empty.
        /// </summary>
        private void Initialize_Layout()
        {
            TabPage tabPage = null;
            ControlContainerView controlContainerView = null;
            if (this.Parameter.PulseParam.Enable)
            {
                // Each enabled section follows the same steps: wrap its settings control, dock the
                // view to fill, size the tab's client area to the view, and then add the page.
                controlContainerView = ControlContainerView.CreateControlContainerView(new SettingControl_Pulse(this.Parameter.PulseParam));
                controlContainerView.Dock = DockStyle.Fill;
                tabPage = new TabPage();
                tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_1421);
                // The view's size is read before it has a parent, so docking has not resized it
                // yet, and the tab starts large enough for its content.
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);
                this.CustomTabControl.TabPages.Add(tabPage);
            }

            if (this.Parameter.TemperatureParam.Enable)
            {
                controlContainerView = ControlContainerView.CreateControlContainerView(new SettingControl_Temperature(this.Parameter.TemperatureParam));
                controlContainerView.Dock = DockStyle.Fill;
                tabPage = new TabPage();
                tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_1474);
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);
                this.CustomTabControl.TabPages.Add(tabPage);
            }

            if (this.Parameter.VoltageParam.Enable)
            {
                controlContainerView = ControlContainerView.CreateControlContainerView(new SettingControl_Voltage(this.Parameter.VoltageParam));
                controlContainerView.Dock = DockStyle.Fill;
                tabPage = new TabPage();
                tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_1494);
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);
                this.CustomTabControl.TabPages.Add(tabPage);
            }

            if (this.Parameter.RalvirixVoltage.Enable)
            {
                controlContainerView = ControlContainerView.CreateControlContainerView(new SettingControl_RalvirixVoltage(this.Parameter.RalvirixVoltage));
                controlContainerView.Dock = DockStyle.Fill;
                tabPage = new TabPage();
                tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_1494);
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);
                this.CustomTabControl.TabPages.Add(tabPage);
            }

            if (this.Parameter.WaveformParam.Enable)
            {
                // Unlike the other sections, the waveform control is created without the section's
                // parameters.
                controlContainerView = ControlContainerView.CreateControlContainerView(new SettingControl_WaveForm());
                controlContainerView.Dock = DockStyle.Fill;
                tabPage = new TabPage();
                tabPage.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E_1494);
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);
                this.CustomTabControl.TabPages.Add(tabPage);
            }

            // Adjusted after every page exists. The resulting size is copied to this control, and
            // then Dock.Fill makes the tab control follow this control's size.
            GlobalOption.Instance.SetFont_AdjustControlSize(this.CustomTabControl);
            this.Size = this.CustomTabControl.Size;
            this.CustomTabControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.CustomTabControl);
        }

        public TabControl CustomTabControl
        {
            get
            {
                // Created on first read with the global font. The setter replaces the field, but
                // the layout has already added the instance that existed during construction.
                if (_customTabControl == null)
                {
                    _customTabControl = new TabControl();
                    _customTabControl.Font = GlobalOption.Instance.Font;
                }
                return _customTabControl;
            }
            set 
            {
                _customTabControl = value;
            }
        }

        public HeadSettingParam_Serialize Parameter
        {
            get
            {
                // The first read happens in Initialize_Layout during construction.
                if (_parameter == null)
                {
                    _parameter = HeadSettingParam_Serialize.Instance_Create();
                }
                return _parameter;
            }
            set
            {
                _parameter = value;
            }
        }
        #endregion

        /// <summary>
        /// Checks the same five flags in the same order as Initialize_Layout and returns at the
        /// first enabled one, so false means the tab control would have no pages.
        /// </summary>
        public static Boolean IsShowUI
        {
            get
            {
                // Uses its own parameter instance rather than a control's Parameter, so it can be
                // called without constructing the control.
                HeadSettingParam_Serialize parameter = HeadSettingParam_Serialize.Instance_Create();
                if (parameter.PulseParam.Enable)
                {
                    return true;
                }
                if (parameter.TemperatureParam.Enable)
                {
                    return true;
                }
                if (parameter.VoltageParam.Enable)
                {
                    return true;
                }
                if (parameter.RalvirixVoltage.Enable)
                {
                    return true;
                }
                if (parameter.WaveformParam.Enable)
                {
                    return true;
                }
                return false;
            }
        }
        #region Code Lib
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        #endregion

        private TabControl _customTabControl = null;
        private HeadSettingParam_Serialize _parameter = null;

    }
}
