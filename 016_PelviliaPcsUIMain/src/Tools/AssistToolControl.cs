/*
 * Builds a tool panel that stacks a printer-type configuration control, a grid of configuration
 * buttons and a printer status control, then sizes itself to fit them. The constructor runs
 * InitializeComponent and then Intialize_Layout, and the layout code reads the
 * PrinterTypeConfigControl, ButtonControl and static PrinterStatusControl properties; each of
 * those getters creates its control on first read. ButtonControl in turn reads the button
 * properties, and each button getter builds a localized caption, applies the global font and wires
 * one Click handler. Each handler opens a modal dialog owned by this control inside a using block,
 * so the dialog is disposed as soon as ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.UI.Common.StatusManager;
using Pelvilia.Pcs.UI.Common.Tools;
using Pelvilia.Pcs.UI.Config;
using Pelvilia.Pcs.UI.Config.Global;
using Pelvilia.Pcs.UI.Config.Global.InkSensor;
using Pelvilia.Pcs.UI.Config.Global.NozzleAbandon;
using Pelvilia.Pcs.UI.Config.Global.PrintWay;
using Pelvilia.Pcs.UI.Config.Global.Sensor;
using Pelvilia.Pcs.UI.Config.Global.OnePass;
using Pelvilia.Pcs.UI.Config.PWC.Tools;
using Pelvilia.Pcs.UI.Motion;
using Pelvilia.Pcs.UI.VelreVia;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// 工具栏控件
    /// </summary>
    public class AssistToolControl : UserControl
    {
        /// <summary>
        /// 打印机状态
        /// </summary>
        static PrinterStatusControl _printerStatusControl;
        /// <summary>
        /// One instance is shared by every AssistToolControl because the backing field is static. A
        /// WinForms control has only one parent at a time, so if a second panel places it, the
        /// first panel loses it. It is created on first access and recreated once disposed.
        /// </summary>
        public static PrinterStatusControl PrinterStatusControl
        {
            get
            {
                // The IsDisposed check matters because disposing a parent WinForms control also
                // disposes the child controls still attached to it, including this shared instance
                // once a panel has placed it; a non-null field alone could still hold a dead
                // control.
                if (_printerStatusControl == null || _printerStatusControl.IsDisposed)
                {
                    _printerStatusControl = new PrinterStatusControl();
                }

                return _printerStatusControl;
            }
        }

        /// <summary>
        /// 打印机种类管理
        /// </summary>
        private PrinterTypeConfigControl _printerTypeConfigControl;
        /// <summary>
        /// Unlike the static status control, this field belongs to each AssistToolControl, so it is
        /// created at most once per instance, on the first read, which happens during
        /// Intialize_Layout.
        /// </summary>
        public PrinterTypeConfigControl PrinterTypeConfigControl
        {
            get
            {
                if (_printerTypeConfigControl == null)
                {
                    _printerTypeConfigControl = new PrinterTypeConfigControl();
                }

                return _printerTypeConfigControl;
            }
        }

        /// <summary>
        /// 按钮区域
        /// </summary>
        private UserControl _buttonControl;
        public UserControl ButtonControl
        {
            get
            {
                // The panel is built on the first read and then cached, so the file and
                // configuration checks below run once per AssistToolControl; a later change in
                // file presence or global configuration appears only in a newly constructed panel.
                if (_buttonControl == null)
                {
                    _buttonControl = new UserControl();

                    #region layout

                    // The button panel gets its own GridLayout with 4 as the second argument and
                    // spacing of 4, 4. Buttons are attached in the order of the GridData calls
                    // below, so moving or inserting one changes where every later button lands.
                    GridLayout layout = new GridLayout(_buttonControl, 4);
                    layout.SetSpacing(4, 4);
                    // Twelve buttons can be attached here and seven are unconditional, namely
                    // motor, spit, network, spit slot, general sensor, ink tank and other config.
                    // The measure-height, clean, ink-channel, waveform and one-pass buttons depend
                    // on runtime checks, so the panel holds between 7 and 12 buttons.
                    new GridData(Button_MotorSetting, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;

                    // The measure-height button is attached only if the file at
                    // StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1 exists when the panel is
                    // built. If it does not, the property getter is never read, so that Button is
                    // never even created.
                    if (System.IO.File.Exists(StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1))
                    {
                        new GridData(Button_MeasureHeight_Style_1, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    }
                    // PWCConfigTool_ShowUI decides whether the clean-configuration button is
                    // offered at all.
                    if (GlobalConfigDLL.PWCConfigTool_ShowUI())
                    {
                        new GridData(Button_CleanConfig, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    }
                    // A count of zero or less from InkChannelConfig_ConfigCount_Get leaves out the
                    // ink-channel button; any positive count, for example 1, includes it.
                    if (DataType.DLLWrap.GlobalConfigDLL.InkChannelConfig_ConfigCount_Get() > 0)
                    {
                        new GridData(Button_InkChannelConfig, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    }

                    // This is the only button attached through the GridData overload with two
                    // extra boolean arguments, both false; every other button here uses the
                    // three-argument form.
                    new GridData(Button_SpitSetting, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false).Layout = layout;
                    new GridData(Button_NetworkConfig, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(Button_SpitSlotConfig, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(Button_GeneralSensor, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    new GridData(Button_InkTankSensor, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;

                    if (GlobalConfigDLL.VelreVia_ShowUI())
                    {
                        new GridData(Button_VelreViaform, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    }


                    new GridData(Button_OtherConfig, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    // The one-pass button is attached only when DPConfig_IsOnePass_Get reports
                    // true, and it is always the last cell when present.
                    if (GlobalConfigDLL.DPConfig_IsOnePass_Get())
                    {
                        new GridData(Button_OnePassConfig, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = layout;
                    }

                    // This must stay after the last GridData call, because PreferredContainerSize
                    // is read from the layout once all cells are attached. With fewer conditional
                    // buttons the panel comes out smaller, and the outer layout then sizes around
                    // that smaller panel.
                    _buttonControl.Size = layout.PreferredContainerSize;

                    #endregion
                }

                return _buttonControl;
            }
        }

        /// <summary>
        /// 喷嘴强制清洁编辑
        /// </summary>
        private Button _button_SpitSetting;
        public Button Button_SpitSetting
        {
            get
            {
                if (_button_SpitSetting == null)
                {
                    // The caption joins the Spit and Setting resource strings through
                    // LanguageResource.StringConnect, the same two strings the click handler uses
                    // for the dialog title.
                    _button_SpitSetting = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    _button_SpitSetting.Text = LanguageResource.StringConnect(strList);
                    
                    // The font is applied after Text is set, an order every button getter here
                    // keeps, so any size adjustment made by SetFont_AdjustControlSize can use the
                    // final caption.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_SpitSetting);
                    // The handler is attached only inside the null check, so it is wired exactly
                    // once however often the property is read.
                    _button_SpitSetting.Click += new EventHandler(_button_SpitSetting_Click);
                }

                return _button_SpitSetting;
            }
        }

        /// <summary>
        /// A new SpitParamSettingControl is constructed on each click, so every opening starts from
        /// a fresh control. This handler uses OneSubControlForm_WithOK, while most handlers here
        /// use plain OneSubControlForm.
        /// </summary>
        private void _button_SpitSetting_Click(object sender, EventArgs e)
        {
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Spit));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
            using (OneSubControlForm_WithOK dlg = new OneSubControlForm_WithOK(LanguageResource.StringConnect(strList),
                new Config.PWC.Tools.SpitParamSettingControl()))
            {
                // ShowDialog(this) blocks until the dialog closes and makes this control its
                // owner; the using block then disposes the form.
                dlg.ShowDialog(this);
            }
        }
        
        /// <summary>
        /// 打印方式配置
        /// </summary>
        private Button _button_PrintWayConfig;
        public Button Button_PrintWayConfig
        {
            get
            {
                if (_button_PrintWayConfig == null)
                {
                    // The caption joins the Print and ID_Method strings. The dialog title adds a
                    // third string, Config, so the title and the caption differ.
                    _button_PrintWayConfig = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Method));
                    _button_PrintWayConfig.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_PrintWayConfig);
                    _button_PrintWayConfig.Click += new EventHandler(_button_PrintWayConfig_Click);
                }

                return _button_PrintWayConfig;
            }
        }

        private void _button_PrintWayConfig_Click(object sender, EventArgs e)
        {
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Method));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            // GlobalPrintWayConfigControl is created new for each opening and handed to
            // OneSubControlForm together with the three-part title.
            using (OneSubControlForm dlg = new OneSubControlForm(LanguageResource.StringConnect(strList),
                new GlobalPrintWayConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 废纸区喷嘴冲洗
        /// </summary>
        private Button _button_NozzleAbandon;
        public Button Button_NozzleAbandon
        {
            get
            {
                if (_button_NozzleAbandon == null)
                {
                    // The caption joins the discard-area and flush strings; the click handler's
                    // title appends the Config string to the same pair.
                    _button_NozzleAbandon = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_DiscardArea));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Flush));
                    _button_NozzleAbandon.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_NozzleAbandon);
                    _button_NozzleAbandon.Click += new EventHandler(_button_NozzleAbandon_Click);
                }

                return _button_NozzleAbandon;
            }
        }

        private void _button_NozzleAbandon_Click(object sender, EventArgs e)
        {
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_DiscardArea));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Flush));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            // A fresh NozzleAbandonConfigControl is hosted on each click, and it is shown modally
            // with this control as owner.
            using (OneSubControlForm dlg = new OneSubControlForm(LanguageResource.StringConnect(strList),
                new NozzleAbandonConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 通用传感器配置
        /// </summary>
        private Button _button_GeneralSensor;
        public Button Button_GeneralSensor
        {
            get
            {
                if (_button_GeneralSensor == null)
                {
                    // The caption joins the General and Sensor strings, and the click handler uses
                    // exactly these two strings for the title, with no Config suffix.
                    _button_GeneralSensor = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.General));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
                    _button_GeneralSensor.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_GeneralSensor);
                    _button_GeneralSensor.Click += new EventHandler(_button_GeneralSensor_Click);
                }

                return _button_GeneralSensor;
            }
        }

        private void _button_GeneralSensor_Click(object sender, EventArgs e)
        {
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.General));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
            // Unlike the ink-tank sensor handler, the title here is identical to the button
            // caption.
            using (OneSubControlForm dlg = new OneSubControlForm(LanguageResource.StringConnect(strList),
                new GeneralSensorConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 墨水盒传感器配置
        /// </summary>
        private Button _button_InkTankSensor;
        public Button Button_InkTankSensor
        {
            get
            {
                if (_button_InkTankSensor == null)
                {
                    // The caption joins the Ink_Tank and Sensor strings; the click handler adds
                    // Config for the dialog title.
                    _button_InkTankSensor = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink_Tank));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
                    _button_InkTankSensor.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_InkTankSensor);
                    _button_InkTankSensor.Click += new EventHandler(_button_InkTankSensor_Click);
                }

                return _button_InkTankSensor;
            }
        }

        private void _button_InkTankSensor_Click(object sender, EventArgs e)
        {
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink_Tank));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            // A fresh InkSensorConfigControl is hosted per click, under a three-part title built
            // from Ink_Tank, Sensor and Config.
            using (OneSubControlForm dlg = new OneSubControlForm(LanguageResource.StringConnect(strList),
                new InkSensorConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 配置文件导入导出
        /// </summary>
        private Button _button_GlobalParamImportExport;
        public Button Button_GlobalParamImportExport
        {
            get
            {
                if (_button_GlobalParamImportExport == null)
                {
                    // The caption joins the ID_ConfigFile and ID_ImportExport strings.
                    _button_GlobalParamImportExport = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_ConfigFile));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_ImportExport));
                    _button_GlobalParamImportExport.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_GlobalParamImportExport);
                    _button_GlobalParamImportExport.Click += new EventHandler(_button_GlobalParamImportExport_Click);
                }

                return _button_GlobalParamImportExport;
            }
        }

        private void _button_GlobalParamImportExport_Click(object sender, EventArgs e)
        {
            // ConfigFileForm is opened directly rather than wrapped in OneSubControlForm, so no
            // title or hosted control is built here.
            using (Config.ConfigFileForm dlg = new Config.ConfigFileForm())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 墨滴波形设置
        /// </summary>
        private Button _button_VelreViaform;
        /// <summary>
        /// Placed in the grid only when GlobalConfigDLL.VelreVia_ShowUI returns true at the grid's
        /// first build.
        /// </summary>
        public Button Button_VelreViaform
        {
            get
            {
                if (_button_VelreViaform == null)
                {
                    _button_VelreViaform = new Button();
                    // The caption is the Waveform resource string alone, with no StringConnect
                    // step.
                    _button_VelreViaform.Text =
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Waveform);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_VelreViaform);
                    _button_VelreViaform.Click += new EventHandler(_button_Waveform_Click);
                }

                return _button_VelreViaform;
            }
        }

        private void _button_Waveform_Click(object sender, EventArgs e)
        {
            // The result of ShowDialog is not checked, so
            // StaticHelper_Pcs.MessageBox_RestartPrinter_UIThread runs after every close of the
            // waveform dialog. It runs inside the using block, so the form is disposed only after
            // that call returns.
            using (WaveDataForm dlg = new WaveDataForm())
            {
                dlg.ShowDialog(this);

                StaticHelper_Pcs.MessageBox_RestartPrinter_UIThread(this);
            }
        }

        /// <summary>
        /// OnePass配置
        /// </summary>
        private Button _button_OnePassConfig;
        public Button Button_OnePassConfig
        {
            get
            {
                if (_button_OnePassConfig == null)
                {
                    _button_OnePassConfig = new Button();
                    // The one-pass caption is a fixed English literal rather than a resource
                    // lookup, so it is the same in every language; the click handler uses the same
                    // literal as the dialog title.
                    _button_OnePassConfig.Text = "One Pass Config";
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OnePassConfig);
                    _button_OnePassConfig.Click += new EventHandler(_button_OnePassConfig_Click);
                }

                return _button_OnePassConfig;
            }
        }
        private void _button_OnePassConfig_Click(object sender, EventArgs e)
        {
            // A new OnePassConfigControl is hosted on each click under the fixed English title.
            using (OneSubControlForm dlg = new OneSubControlForm("One Pass Config", 
                new OnePassConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 其他配置
        /// </summary>
        private Button _button_OtherConfig;
        public Button Button_OtherConfig
        {
            get
            {
                if (_button_OtherConfig == null)
                {
                    _button_OtherConfig = new Button();
                    // The button shows only the ID_OtherConfiguration string, while the click
                    // handler appends Config for the dialog title.
                    _button_OtherConfig.Text =
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_OtherConfiguration);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OtherConfig);
                    _button_OtherConfig.Click += new EventHandler(_button_OtherConfig_Click);
                }

                return _button_OtherConfig;
            }
        }

        private void _button_OtherConfig_Click(object sender, EventArgs e)
        {
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_OtherConfiguration));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            // AssistToolOtherConfigControl is constructed per click and shown in a plain
            // OneSubControlForm.
            using (OneSubControlForm dlg = new OneSubControlForm(LanguageResource.StringConnect(strList),
                new AssistToolOtherConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 接油槽管理
        /// </summary>
        private Button _button_SpitSlotConfig;
        public Button Button_SpitSlotConfig
        {
            get
            {
                if (_button_SpitSlotConfig == null)
                {
                    _button_SpitSlotConfig = new Button();
                    // The caption comes from the static SpitSlotConfigControl.String_SpitSlot
                    // helper, which the click handler also uses for the title, so the two always
                    // match.
                    _button_SpitSlotConfig.Text = Config.Global.SpitSlotConfigControl.String_SpitSlot();
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_SpitSlotConfig);
                    _button_SpitSlotConfig.Click += new EventHandler(_button_SpitSlotConfig_Click);
                }

                return _button_SpitSlotConfig;
            }
        }

        private void _button_SpitSlotConfig_Click(object sender, EventArgs e)
        {
            // Like the spit-setting handler, this uses the OneSubControlForm_WithOK variant,
            // hosting a new SpitSlotConfigControl each time.
            using (OneSubControlForm_WithOK dlg = new OneSubControlForm_WithOK(Config.Global.SpitSlotConfigControl.String_SpitSlot(),
                new Config.Global.SpitSlotConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 网络接口配置
        /// </summary>
        private Button _button_NetworkConfig;
        public Button Button_NetworkConfig
        {
            get
            {
                if (_button_NetworkConfig == null)
                {
                    // The caption joins the Network and Config strings.
                    _button_NetworkConfig = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Network));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
                    _button_NetworkConfig.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_NetworkConfig);
                    _button_NetworkConfig.Click += new EventHandler(_button_NetworkConfig_Click);
                }

                return _button_NetworkConfig;
            }
        }

        private void _button_NetworkConfig_Click(object sender, EventArgs e)
        {
            // NetworkConfigForm is a standalone form, so no hosted control or title is assembled
            // here.
            using (Config.Global.NetworkConfigForm dlg = new Pelvilia.Pcs.UI.Config.Global.NetworkConfigForm())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 墨水通道配置
        /// </summary>
        private Button _button_InkChannelConfig;
        public Button Button_InkChannelConfig
        {
            get
            {
                if (_button_InkChannelConfig == null)
                {
                    _button_InkChannelConfig = new Button();
                    // The ink-channel button is labelled with the Head resource string alone.
                    _button_InkChannelConfig.Text =
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_InkChannelConfig);
                    _button_InkChannelConfig.Click += new EventHandler(_button_InkChannelConfig_Click);
                }

                return _button_InkChannelConfig;
            }
        }

        private void _button_InkChannelConfig_Click(object sender, EventArgs e)
        {
            // StringConnect receives a one-element list here, so the title is built from the
            // single Head string.
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Head));
            using (OneSubControlForm dlg = new OneSubControlForm(LanguageResource.StringConnect(strList),
                new InkChannelConfigControl()))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 高度测量设置
        /// </summary>
        private Button _button_MeasureHeight_Style_1;
        public Button Button_MeasureHeight_Style_1
        {
            get
            {
                if (_button_MeasureHeight_Style_1 == null)
                {
                    // The caption joins three strings, Height, Measure and Config, in that order.
                    _button_MeasureHeight_Style_1 = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Height));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Measure));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
                    _button_MeasureHeight_Style_1.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MeasureHeight_Style_1);
                    _button_MeasureHeight_Style_1.Click += new EventHandler(_button_MeasureHeight_Style_1_Click);
                }

                return _button_MeasureHeight_Style_1;
            }
        }

        private void _button_MeasureHeight_Style_1_Click(object sender, EventArgs e)
        {
            // The handler opens GeneralOperationConfigToolForm without checking the measure-height
            // file again; that file's existence only decided whether ButtonControl placed this
            // button.
            using (Config.PWC.Tools.GeneralOperationConfigToolForm dlg = new GeneralOperationConfigToolForm())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 清洁
        /// </summary>
        private Button _button_CleanConfig;
        public Button Button_CleanConfig
        {
            get
            {
                if (_button_CleanConfig == null)
                {
                    // The caption joins the Clean and Config strings; ButtonControl attaches this
                    // button only when PWCConfigTool_ShowUI returns true.
                    _button_CleanConfig = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Clean));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
                    _button_CleanConfig.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_CleanConfig);
                    _button_CleanConfig.Click += new EventHandler(_button_CleanConfigTool_Click);
                }

                return _button_CleanConfig;
            }
        }

        private void _button_CleanConfigTool_Click(object sender, EventArgs e)
        {
            // PWCConfigToolForm is created per click and disposed as soon as the modal call
            // returns.
            using (Config.PWC.Tools.PWCConfigToolForm dlg = new PWCConfigToolForm())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 电机设置
        /// </summary>
        private Button _button_MotorSetting;
        public Button Button_MotorSetting
        {
            get
            {
                if (_button_MotorSetting == null)
                {
                    // The caption joins the Motor and Setting strings; this is the first button
                    // attached in ButtonControl.
                    _button_MotorSetting = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Motor));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
                    _button_MotorSetting.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MotorSetting);
                    _button_MotorSetting.Click += new EventHandler(_button_MotorSetting_Click);
                }

                return _button_MotorSetting;
            }
        }

        private void _button_MotorSetting_Click(object sender, EventArgs e)
        {           
            // MotorSettingForm_Tools is shown modally with this control as owner.
            using (Config.MotorSettingForm_Tools dlg = new MotorSettingForm_Tools())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印机外设(Peripheral)测试
        /// </summary>
        private Button _button_PeripheralTester;
        public Button Button_PeripheralTester
        {
            get
            {
                if (_button_PeripheralTester == null)
                {
                    _button_PeripheralTester = new Button();
                    // The caption is the Peripheral_Tester resource string alone.
                    _button_PeripheralTester.Text =
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Peripheral_Tester);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_PeripheralTester);
                    _button_PeripheralTester.Click += new EventHandler(_button_PeripheralTester_Click);
                }

                return _button_PeripheralTester;
            }
        }
        private void _button_PeripheralTester_Click(object sender, EventArgs e)
        {
            // PeripheralTesterForm is created per click and disposed when ShowDialog returns.
            using (PeripheralTesterForm dlg = new PeripheralTesterForm())
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印机Motion 测试
        /// </summary>
        private Button _button_MotionTest;
        public Button Button_MotionTest
        {
            get
            {
                if (_button_MotionTest == null)
                {
                    // The caption joins the Motion and Test strings.
                    _button_MotionTest = new Button();
                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Motion));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Test));
                    _button_MotionTest.Text = LanguageResource.StringConnect(strList);
                    
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_MotionTest);
                    _button_MotionTest.Click += new EventHandler(_button_MotionTest_Click);
                }

                return _button_MotionTest;
            }
        }
        private void _button_MotionTest_Click(object sender, EventArgs e)
        {
            // MotionTesterForm is created per click and disposed as soon as the modal call
            // returns.
            using (MotionTesterForm dlg = new MotionTesterForm())
            {
                dlg.ShowDialog(this);
            }
        }

        public AssistToolControl()
        {
            // InitializeComponent runs first so the components container exists and AutoScaleMode
            // is already set before the layout reads any control sizes.
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // Initialize only forwards to the layout step; any further setup would belong here,
            // after the layout.
            Intialize_Layout();
        }

        private void Intialize_Layout()
        {
            #region layout

            // The outer GridLayout takes this control with 1 as the second argument, spacing of 4,
            // 4 and zero margins. Its three cells are attached in order: printer type, buttons,
            // then status.
            GridLayout layout = new GridLayout(this, 1);
            layout.SetSpacing(4, 4);
            layout.SetMargins(0, 0, 0, 0);
            // Reading PrinterTypeConfigControl and then ButtonControl is what first builds them,
            // including every button that the inner grid places.
            new GridData(PrinterTypeConfigControl).Layout = layout;
            new GridData(ButtonControl).Layout = layout;

            // 状态栏控件宽度
            PrinterStatusControl.Width = 100;
            // The width of 100 is set just above, before this GridData is created, so the
            // preferred size computed below includes it. The status cell is aligned center and top
            // and uses the four-argument overload with true and false.
            new GridData(PrinterStatusControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top, true, false).Layout = layout;

            // Sizing comes last so PreferredContainerSize covers all three cells, including the
            // button panel that was already sized to its own contents.
            this.Size = layout.PreferredContainerSize;

            #endregion
        }

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose only when disposing is true.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// base.Dispose disposes the child controls still attached, such as the button panel and,
        /// while it sits here, the shared status control. The components container covers only what
        /// was added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets AutoScaleMode to Font, so WinForms scales this control according to the font in
        /// use.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
