/*
 * Shows a label and a drop-down of waveform modes, and keeps the chosen mode in the stored
 * horizontal calibration parameters. The drop-down is built on first access to its property, which
 * happens during Initialize's layout: it fills from the configured mode list, selects the stored
 * mode and only then attaches its handler. Each later choice reads the whole parameter block,
 * replaces only the mode and writes the block back, logging a failed write.
 */
using System;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// 波形模式: label and list of the waveform modes the UI offers
    /// (DPOption_UIWaveFormList_Get). The choice is the waveform of the horizontal calibration
    /// parameters (SCaliParam_Horizontal.waveformMode), the key its calibration values are kept
    /// under. Two columns, so a host places it across two.
    /// </summary>
    public class WaveformModeControl : UserControl
    {
        /// <summary>
        /// The logger is created on first use and named after the declaring type, which
        /// GetCurrentMethod reports for this getter as WaveformModeControl.
        /// </summary>
        private ILog _log;
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    string moduleName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(moduleName);
                }

                return _log;
            }
        }

        private Label _waveform_Label;
        private ComboBoxEx _waveform_Control;
        private System.ComponentModel.IContainer components = null;

        public WaveformModeControl()
        {
            InitializeComponent();
            // InitializeComponent runs first and sets AutoScaleMode to Font; Initialize then
            // replaces it with None, so the size taken from the grid layout is not rescaled
            // afterwards.
            Initialize();
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            AutoScaleMode = AutoScaleMode.None;

            // The label is bound first and the combo box second, and reading Waveform_Control here
            // is what first builds and loads the list.
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(Waveform_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(Waveform_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            this.Size = gridLayout.PreferredContainerSize;
        }

        private Label Waveform_Label
        {
            get
            {
                if (null == _waveform_Label)
                {
                    _waveform_Label = new Label();
                    _waveform_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Waveform);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_waveform_Label);
                    _waveform_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                }

                return _waveform_Label;
            }
        }

        private ComboBoxEx Waveform_Control
        {
            get
            {
                if (null == _waveform_Control)
                {
                    _waveform_Control = new ComboBoxEx();
                    _waveform_Control.FlatStyle = FlatStyle.Flat;
                    _waveform_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Each mode becomes a Value_vs_DisplayName pairing the enum value with its
                    // display text; a null list leaves the box empty, so the handler never gets a
                    // selection.
                    EWaveformMode[] waveformList = GlobalConfigDLL.DPOption_UIWaveFormList_Get();
                    if (waveformList != null)
                    {
                        foreach (EWaveformMode mode in waveformList)
                        {
                            _waveform_Control.Items.Add(new Value_vs_DisplayName(mode, StaticHelper_Pcs.Enum2String_EWaveformMode(mode)));
                        }
                    }

                    // The stored mode is selected before the handler is attached, so loading it
                    // does not write it back. A mode not in the list leaves nothing selected.
                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // SelectedItem finds its match through the items' Equals, because this is a
                    // new instance with an empty name rather than one of the added items.
                    _waveform_Control.SelectedItem = new Value_vs_DisplayName(param.waveformMode, "");

                    GlobalOption.Instance.SetFont_AdjustControlSize(_waveform_Control);
                    _waveform_Control.SelectedValueChanged += waveformControl_SelectedValueChanged;
                }

                return _waveform_Control;
            }
        }

        private void waveformControl_SelectedValueChanged(object sender, EventArgs e)
        {
            // With no selection, such as when the list is empty, this is null and nothing is
            // stored.
            Value_vs_DisplayName sel = Waveform_Control.SelectedItem as Value_vs_DisplayName;
            if (null == sel)
            {
                return;
            }

            // Read-modify-write: only waveformMode changes, the other horizontal calibration
            // fields keep their stored values.
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
            param.waveformMode = (EWaveformMode)sel.Value;
            // A failed write is logged and not retried; the box keeps the mode the user chose.
            if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param))
            {
                log.Error("GlobalConfigDLL.CaliConfig_Horizon_Param_Set(...) failure.");
            }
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
