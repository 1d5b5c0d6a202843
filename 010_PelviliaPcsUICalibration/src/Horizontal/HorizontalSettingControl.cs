/*
 * Builds a strip of three labelled drop-down lists for the resolution in X, the print speed and
 * the waveform. Each control is created by its property on first read, filled from a
 * GlobalConfigDLL list or a fixed list of speeds, and preselected from the stored
 * SCaliParam_Horizontal. The constructor runs InitializeComponent, then Initialize, whose layout
 * pass reads every property and so creates all six controls. After that, a selection change goes
 * to its handler, which reads the stored structure, sets one field and passes it to Param_Store.
 * Each handler is attached only after the first selection is made.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using log4net;

using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Calibration.Horizontal
{
    /// <summary>
    /// The settings shared by the horizontal calibration tabs: X resolution, speed mode and
    /// waveform. Each change is written to the horizontal calibration parameters at once and then
    /// announced through Event_SettingChanged, so the tabs show the stored values of the new key.
    /// </summary>
    public class HorizontalSettingControl : UserControl
    {
        private IContainer components;

        #region _OTHERs
        /// <summary>
        /// Logger made on first use; GetCurrentMethod inside this getter has
        /// HorizontalSettingControl as its declaring type, so the logger is named by that full type
        /// name.
        /// </summary>
        ILog _log;
        private ILog log {
            get {
                if (_log == null) {
                    String PGM = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(PGM);
                }
                return _log;
            }
        }
        #endregion

        #region EVENTs
        /// <summary>
        /// Raised after a changed resolution, speed or waveform has been stored.
        /// </summary>
        public event EventHandler Event_SettingChanged;
        #endregion

        #region CONSTRUCTORs
        /// <summary>
        /// HorizontalSettingControl
        /// </summary>
        public HorizontalSettingControl()
        {
            // Must run before Initialize: it sets AutoScaleMode to Font, which Initialize then
            // replaces with None.
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region PROCEDURE
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            // Sizes come from the row layout, not from font scaling.
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The six controls join the layout in the order written, each label just before its
            // list; reading each property here is what first creates that control.
            RowLayout layout = new RowLayout(this, Orientation.Horizontal);
            layout.SetSpacing(4, 4);

            new RowData(XResolution_Label).Layout = layout;
            new RowData(XResolution_Control).Layout = layout;
            new RowData(Speed_Label).Layout = layout;
            new RowData(Speed_Control).Layout = layout;
            new RowData(Waveform_Label).Layout = layout;
            new RowData(Waveform_Control).Layout = layout;

            // Read only after all six controls are added, so the preferred size includes every one
            // of them.
            this.Size = layout.PreferredContainerSize;
        }

        /// <summary>
        /// Stores the changed parameters and announces the change; a failed store is logged and
        /// not announced.
        /// </summary>
        private void Param_Store(ref SCaliParam_Horizontal param)
        {
            // The structure goes by ref to the configuration call, and only its bool result
            // decides what follows.
            if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref param))
            {
                log.Error("GlobalConfigDLL.CaliConfig_Horizon_Param_Set(...) failure.");
                return;
            }

            // With no subscriber the value is still stored; only the notice is skipped.
            if (Event_SettingChanged != null)
            {
                // The sender is this control and the args carry nothing, so a listener must read
                // the new values itself.
                Event_SettingChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        #region PROPERTY
        Label _xResolution_Label;
        public Label XResolution_Label
        {
            get
            {
                if (_xResolution_Label == null)
                {
                    _xResolution_Label = new Label();
                    // The localized resolution word with "(X)" appended.
                    _xResolution_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution) + "(X)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Label);
                }
                return _xResolution_Label;
            }
        }

        ComboBoxEx _xResolution_Control;
        public ComboBoxEx XResolution_Control
        {
            get
            {
                if (_xResolution_Control == null)
                {
                    _xResolution_Control = new ComboBoxEx();
                    // DropDownList allows only listed items, so every selection the handler sees
                    // is one of the ints added below.
                    _xResolution_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // A null list from the configuration leaves the box empty; otherwise each
                    // resolution goes in as a boxed int.
                    int[] xResolutionList = GlobalConfigDLL.XJobResolution_SupportList_Get();
                    if (xResolutionList != null)
                    {
                        foreach (int xResolution in xResolutionList)
                        {
                            _xResolution_Control.Items.Add(xResolution);
                        }
                    }

                    // The stored value is selected before the handler is attached, so loading
                    // it does not write it back. A value not in the list leaves nothing selected.
                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // Matching uses Equals on boxed ints, so a stored value of 600 selects the
                    // listed item 600.
                    _xResolution_Control.SelectedItem = param.xResolution;

                    GlobalOption.Instance.SetFont_AdjustControlSize(_xResolution_Control);
                    _xResolution_Control.SelectedValueChanged += _xResolution_Control_SelectedValueChanged;
                }
                return _xResolution_Control;
            }
        }

        private void _xResolution_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // Nothing selected means there is nothing to store.
            if (XResolution_Control.SelectedItem == null)
            {
                return;
            }
            // Read-modify-write: only this field changes, the calibration type and the colours
            // keep their stored values.
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
            // Unboxing cast, valid because every item in this list came from the int array.
            param.xResolution = (int)XResolution_Control.SelectedItem;
            Param_Store(ref param);
        }

        Label _speed_Label;
        public Label Speed_Label
        {
            get
            {
                if (_speed_Label == null)
                {
                    _speed_Label = new Label();
                    _speed_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Speed);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Label);
                }
                return _speed_Label;
            }
        }

        ComboBoxEx _speed_Control;
        public ComboBoxEx Speed_Control
        {
            get
            {
                if (_speed_Control == null)
                {
                    _speed_Control = new ComboBoxEx();
                    _speed_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Fixed order High, Middle, Low; each item pairs the enum value with its
                    // display text from StaticHelper_Pcs, so the list shows names while the
                    // handler receives the enum.
                    foreach (EPrintSpeedMode mode in new EPrintSpeedMode[] { EPrintSpeedMode.High, EPrintSpeedMode.Middle, EPrintSpeedMode.Low })
                    {
                        _speed_Control.Items.Add(new Value_vs_DisplayName(mode, StaticHelper_Pcs.Enum2String_PrintSpeedMode(mode)));
                    }

                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // A throwaway item with an empty name: Value_vs_DisplayName compares only
                    // Value, so a stored Middle selects the listed Middle item, and a mode outside
                    // these three leaves nothing selected.
                    _speed_Control.SelectedItem = new Value_vs_DisplayName(param.speedMode, "");

                    GlobalOption.Instance.SetFont_AdjustControlSize(_speed_Control);
                    _speed_Control.SelectedValueChanged += _speed_Control_SelectedValueChanged;
                }
                return _speed_Control;
            }
        }

        private void _speed_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // as yields null both when nothing is selected and for an item of another type.
            Value_vs_DisplayName sel = Speed_Control.SelectedItem as Value_vs_DisplayName;
            if (sel == null)
            {
                return;
            }
            // Read-modify-write: only this field changes, the calibration type and the colours
            // keep their stored values.
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
            // Unboxes back to EPrintSpeedMode; Value holds that enum because only such items were
            // added.
            param.speedMode = (EPrintSpeedMode)sel.Value;
            Param_Store(ref param);
        }

        Label _waveform_Label;
        public Label Waveform_Label
        {
            get
            {
                if (_waveform_Label == null)
                {
                    _waveform_Label = new Label();
                    _waveform_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Waveform);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_waveform_Label);
                }
                return _waveform_Label;
            }
        }

        ComboBoxEx _waveform_Control;
        public ComboBoxEx Waveform_Control
        {
            get
            {
                if (_waveform_Control == null)
                {
                    _waveform_Control = new ComboBoxEx();
                    _waveform_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // The offered waveforms come from the configuration; with a null list the box
                    // stays empty and nothing can be chosen.
                    EWaveformMode[] waveformList = GlobalConfigDLL.DPOption_UIWaveFormList_Get();
                    if (waveformList != null)
                    {
                        foreach (EWaveformMode mode in waveformList)
                        {
                            _waveform_Control.Items.Add(new Value_vs_DisplayName(mode, StaticHelper_Pcs.Enum2String_EWaveformMode(mode)));
                        }
                    }

                    SCaliParam_Horizontal param = new SCaliParam_Horizontal();
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
                    // The same match by Value as in the speed list; a stored waveform that is not
                    // offered leaves nothing selected.
                    _waveform_Control.SelectedItem = new Value_vs_DisplayName(param.waveformMode, "");

                    GlobalOption.Instance.SetFont_AdjustControlSize(_waveform_Control);
                    _waveform_Control.SelectedValueChanged += _waveform_Control_SelectedValueChanged;
                }
                return _waveform_Control;
            }
        }

        private void _waveform_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            Value_vs_DisplayName sel = Waveform_Control.SelectedItem as Value_vs_DisplayName;
            if (sel == null)
            {
                return;
            }
            // Read-modify-write: only this field changes, the calibration type and the colours
            // keep their stored values.
            SCaliParam_Horizontal param = new SCaliParam_Horizontal();
            GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref param);
            // Unboxes the enum held by the chosen item; only EWaveformMode values were added to
            // this list.
            param.waveformMode = (EWaveformMode)sel.Value;
            Param_Store(ref param);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the component container when called with disposing true, then lets the base
        /// control release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Creates the component container; the AutoScaleMode set here is overwritten later by
        /// Initialize.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
