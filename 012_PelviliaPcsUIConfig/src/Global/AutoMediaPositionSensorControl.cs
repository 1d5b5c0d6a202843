/*
 * Builds a group box for the automatic media-position sensor. It holds a trigger-type drop-down
 * list, a read-only media width, a read-only media-signal check box and a button that calls
 * AutoSetOrigin_X. Each child control is created and configured the first time its property is
 * read, and Initialize_Layout does that first read when it places them on the grid. Choosing a
 * trigger type writes it into the stored auto-media-position parameters and then recomputes
 * whether the button is enabled. A one-second Timer is started during construction and stopped and
 * disposed when the control is disposed. It keeps re-reading the media signal and the stored media
 * width so the two read-only controls follow the device.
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
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Config.Global
{
	public class AutoMediaPositionSensorControl : UserControl
    {
        public AutoMediaPositionSensorControl()
        {
            // InitializeComponent runs first so that components exists and AutoScaleMode is set
            // before Initialize builds the layout.
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            //******font****
            {
                this.Font = GlobalOption.Instance.Font;
            }

            //******event****
            {
                this.Load += new System.EventHandler(AutoMediaPositionSensorControl_Load);
                this.Disposed += new System.EventHandler(AutoMediaPositionSensorControl_Disposed);
                // The first read of the Timer property creates the timer and hooks _timer_Tick, so
                // this line both builds and starts it. A WinForms timer then ticks every 1000 ms
                // whether or not the control is visible.
                this.Timer.Start();
            }

            //******layout****
            this.Initialize_Layout();
        }

        void AutoMediaPositionSensorControl_Disposed(object sender, System.EventArgs e)
        {
            // _timer stays null only if the Timer property was never read, and after Initialize it
            // always holds the started timer. Stopping it before disposing ends the ticks that
            // would otherwise keep reading the child controls.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        void AutoMediaPositionSensorControl_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Reading each control property here is what creates the child controls, so their stored
        /// configuration values are loaded at this point.
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            groupBox.Text = LanguageResource.StringConnect(new List<string>() { 
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Auto),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Media),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor)
            });

            // Each GridData below attaches one control to ggp through its Layout initializer and
            // is not kept in a field.
            GridLayout ggp = new GridLayout(groupBox, 2);
            ggp.SetSpacing(4, 4);
            ggp.SetMargins(8, 8, 8, 8);

            new GridData(SensorType_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };
            new GridData(SensorType_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };

            new GridData(MediaWidth_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };
            new GridData(MediaWidth_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };

            new GridData(SensorSignal_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };

            new GridData(AutoMediaPosition_Button, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };

            // The group box's client area takes the grid's preferred size, and the user control
            // then takes the group box's outer size, so the control is exactly as large as the box
            // with its border and caption.
            groupBox.ClientSize = ggp.PreferredContainerSize;
            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }



        #region --------------------AutoMediaPosition_Button--------

        Button _autoMediaPosition_Button = null;
        public Button AutoMediaPosition_Button
        {
            get
            {
                // The first read builds and localizes the button, and every later read returns the
                // same instance.
                if (_autoMediaPosition_Button == null)
                {
                    _autoMediaPosition_Button = new Button();
                    _autoMediaPosition_Button.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Auto),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Find),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Media),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position)
                    });
                    GlobalOption.Instance.SetFont_AdjustControlSize(_autoMediaPosition_Button);
                    // This initial state checks only the stored trigger type. ExistMedia is
                    // consulted only after the trigger-type list changes, so at startup Low or
                    // High enables the button even when ExistMedia would report false.
                    _autoMediaPosition_Button.Enabled = GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().sensorSignalType != ESensorTriggerType.None;
                    _autoMediaPosition_Button.Click += new EventHandler(_autoMediaPosition_Button_Click);
                }
                return _autoMediaPosition_Button;
            }

        }

        void _autoMediaPosition_Button_Click(object sender, EventArgs e)
        {
            // The call is made directly in the Click handler, so the UI thread waits until
            // AutoSetOrigin_X returns. The third argument evaluates to 60000.
            MoveRelative_XDLL.AutoSetOrigin_X(true, IntPtr.Zero, 1000 * 60, true);
        }

        #endregion--------------------AutoMediaPosition_Button--------



        #region --------------------MediaWidth_Label--------

        Label _mediaWidth_Label = null;
        Label MediaWidth_Label
        {
            get
            {
                if (_mediaWidth_Label == null)
                {
                    _mediaWidth_Label = new Label();
                    // Media and Width are joined by StringConnect and then passed to
                    // AddCurrentUniAbbreviation, so the label names the length unit that the value
                    // beside it is shown in.
                    _mediaWidth_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Media),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Width)
                    }));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_mediaWidth_Label);
                    _mediaWidth_Label.TextAlign = ContentAlignment.MiddleLeft;
                }
                return _mediaWidth_Label;
            }
        }

        #endregion--------------------MediaWidth_Label--------

        #region --------------------MediaWidth_Control--------

        NumericUpDown _mediaWidth_Control = null;
        NumericUpDown MediaWidth_Control
        {
            get
            {
                if (_mediaWidth_Control == null)
                {
                    _mediaWidth_Control = new NumericUpDown();
                    // The control is disabled so the value is display-only. It is refreshed by the
                    // timer tick, within a range of 0 to 99999 whole units.
                    _mediaWidth_Control.Enabled = false;
                    _mediaWidth_Control.Minimum = 0;
                    _mediaWidth_Control.Maximum = 99999;
                    _mediaWidth_Control.DecimalPlaces = 0;
                    _mediaWidth_Control.TextAlign = HorizontalAlignment.Center;
                    // This first value comes from XOrigin_mm_Get, but
                    // Load_MediaWidthValue_2_Control below replaces it before the getter returns,
                    // so the value shown is the computed media width.
                    _mediaWidth_Control.NumericUpDown_SetValue((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(GlobalConfigDLL.XOrigin_mm_Get()));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_mediaWidth_Control);

                    this.Load_MediaWidthValue_2_Control(_mediaWidth_Control);
                }
                return _mediaWidth_Control;
            }
        }

        private void Load_MediaWidthValue_2_Control(NumericUpDown numericUpDownControl)
        {
            // Pixels become inches by dividing by the maximum X resolution, then millimetres by
            // multiplying by 25.4, then the current length unit, and the result is rounded up.
            // Example: 4800 pixels at a maximum resolution of 600 gives 8 inches, or 203.2 mm, and
            // with millimetres as the unit the box shows 204. Math.Ceiling turns any fraction into
            // the next whole number, which fits DecimalPlaces = 0.
            var mediaWidth_mm = Math.Ceiling((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(
                (float)GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().mediaWidth_pixel
                / (float)GlobalConfigDLL.XPrinterResolution_Max_Get() * 25.4f));
            numericUpDownControl.NumericUpDown_SetValue(mediaWidth_mm);
        }


        #endregion--------------------MediaWidth_Control--------

        Timer _timer = null;
        public Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new Timer();
                    _timer.Interval = 1000;
                    _timer.Tick += new EventHandler(_timer_Tick);
                }
                return _timer;
            }
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // The refresh is wrapped in a MethodInvoker and handed to BeginInvoke_Custom. The
            // property reads inside create nothing new, because Initialize_Layout has already
            // built both controls.
            MethodInvoker _m = delegate()
            {
                {
                    SensorSignal_Control.Checked = Command_CommonDLL.IsMediaArea_Get();
                    Load_MediaWidthValue_2_Control(MediaWidth_Control);
                }
            };
            this.BeginInvoke_Custom(_m);
        }


        #region --------------------SensorSignal_Control--------

        CheckBox _sensorSignal_Control = null;
        public CheckBox SensorSignal_Control
        {
            get
            {
                if (_sensorSignal_Control == null)
                {
                    _sensorSignal_Control = new CheckBox();
                    // The check box is disabled so it only reports the media signal. Checked is
                    // set once here and afterwards on every timer tick.
                    _sensorSignal_Control.Enabled = false;
                    _sensorSignal_Control.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Media),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eTitile_InSignal),
                    });
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorSignal_Control);
                    _sensorSignal_Control.Checked = Command_CommonDLL.IsMediaArea_Get();
                }
                return _sensorSignal_Control;
            }
        }

        #endregion--------------------SensorSignal_Control--------



        #region --------------------SensorType_Label--------

        Label _sensorType_Label = null;
        public Label SensorType_Label
        {
            get
            {
                if (_sensorType_Label == null)
                {
                    _sensorType_Label = new Label();
                    _sensorType_Label.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eTitleTrigger_Sensor),
                    });
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorType_Label);
                }
                return _sensorType_Label;
            }
        }

        #endregion--------------------SensorType_Label--------

        #region --------------------SensorType_Control--------

        ComboBoxEx _sensorType_Control = null;
        public ComboBoxEx SensorType_Control
        {
            get
            {
                if (_sensorType_Control == null)
                {
                    _sensorType_Control = new ComboBoxEx();
                    _sensorType_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // The items are added in the order None, Low, High, giving indexes 0, 1 and 2.
                    // Each item pairs the enum value with localized display text.
                    ESensorTriggerType type = ESensorTriggerType.None;
                    type = ESensorTriggerType.None;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Not_Use)));
                    type = ESensorTriggerType.Low;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low)));
                    type = ESensorTriggerType.High;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High)));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorType_Control);

                    // ComboBox.SelectedItem finds this new instance with Items.IndexOf, so it
                    // matches only through Value_vs_DisplayName's equality, and if nothing matches
                    // the list stays without a selection. The handler is attached only afterwards,
                    // so loading the stored value does not write it back.
                    _sensorType_Control.SelectedItem = new Value_vs_DisplayName(GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().sensorSignalType, null);
                    _sensorType_Control.SelectedIndexChanged += new EventHandler(_sensorType_Control_SelectedIndexChanged);
                }
                return _sensorType_Control;
            }
        }

        void _sensorType_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast chain expects a selected Value_vs_DisplayName that holds an
            // ESensorTriggerType. A null selection or any other value type throws here, before
            // anything is written.
            var v = ((SensorType_Control.SelectedItem as Value_vs_DisplayName).Value as ESensorTriggerType?).Value;

            // The whole parameter set is fetched, only sensorSignalType is changed, and the set is
            // written back, so the other fields, such as mediaWidth_pixel, keep the values just
            // read.
            var param = GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get();
            param.sensorSignalType = v;
            GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Set(ref param);

            MethodInvoker _m = delegate ()
            {
                // The trigger type is read back from the configuration after the set. The button
                // needs both a trigger type other than None and ExistMedia.
                AutoMediaPosition_Button.Enabled = GlobalConfigDLL.SensorConfig_AutoMediaPositionParam_Get().sensorSignalType != ESensorTriggerType.None && Command_CommonDLL.ExistMedia();
            };
            this.BeginInvoke_Custom(_m);
        }

        #endregion--------------------SensorType_Control--------


        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Only the designer container is released here. The timer is released by the Disposed
            // handler, which base.Dispose raises when disposing is true.
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
