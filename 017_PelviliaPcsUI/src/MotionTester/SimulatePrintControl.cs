/*
 * Builds a panel for a simulated print run on the X axis, with an end-point limit, a step size in
 * pixels, and Start and Stop buttons. Controls are created lazily by their property getters and
 * cached in private fields; CreateGroupBox touches each getter, so building the layout also
 * creates and initializes every control. The end-point field shows the X limit read from the
 * device, converted from motor units to millimetres and then to the current length unit, and each
 * edit converts back and writes the limit to EEPROM. The step field loads from the global
 * configuration and writes back to it, while Start and Stop only forward to the simulate-print
 * calls.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.MotionTester
{
  public partial class SimulatePrintControl : UserControl
  {
    /// <summary>
    /// Logger cache, filled by the log property on first use.
    /// </summary>
    private ILog _log;
    private Button _button_EndPosition_X_UseCurrentPosition;
    private Label _endPosition_X_Label;
    private NumericUpDown _endPointPosition_X_Control;
    private Button _button_Start;
    private Button _button_Stop;
    private Label _step_Label;
    private NumericUpDown _step_Control;
    private GroupBox _groupBox_Control;

    public SimulatePrintControl()
    {
      InitializeComponent();
      Initialize();
    }

    /// <summary>
    /// Lazily creates a logger named after this class, which is the declaring type of the getter.
    /// </summary>
    private ILog log
    {
      get
      {
        if (_log == null)
          _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        return _log;
      }
    }

    private void Initialize()
    {
      this.Font = GlobalOption.Instance.Font;

      this.Initialize_Layout();
    }

    /// <summary>
    /// The group box is added to Controls directly, and this control takes the group box's size,
    /// which CreateGroupBox has already set from the grid.
    /// </summary>
    private void Initialize_Layout()
    {
      GroupBox groupBox = this.CreateGroupBox();
      this.Size = groupBox.Size;
      this.Controls.Add(groupBox);
    }

    #region GroupBox

    private GroupBox CreateGroupBox()
    {
      // Two-column grid: end-point label and field, the use-current-position button across both
      // columns, step label and field, then Start and Stop side by side.
      GridLayout gridLayout = new GridLayout(this.GroupBox_Control, 2);
      gridLayout.SetMargins(8, 8, 8, 8);
      gridLayout.SetSpacing(4, 4);
      new GridData(this.EndPosition_X_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.EndPointPosition_X_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, true, false)
      { Layout = gridLayout };
      new GridData(this.Button_EndPosition_X_UseCurrentPosition, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, false, 2, 1)
      { Layout = gridLayout };
      new GridData(this.Step_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
      { Layout = gridLayout };
      new GridData(this.Step_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
      { Layout = gridLayout };
      new GridData(this.Button_Start, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
      { Layout = gridLayout };
      new GridData(this.Button_Stop, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
      { Layout = gridLayout };

      // Set after every cell is added so the preferred size covers all rows; Initialize_Layout
      // then reads the resulting Size.
      this.GroupBox_Control.ClientSize = gridLayout.PreferredContainerSize;

      return this.GroupBox_Control;
    }

    #region Button_EndPosition_X_UseCurrentPosition

    public Button Button_EndPosition_X_UseCurrentPosition
    {
      get
      {
        if (_button_EndPosition_X_UseCurrentPosition == null)
        {
          _button_EndPosition_X_UseCurrentPosition = new Button();

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Use),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Current),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position)
          };
          // Caption is the localized Use, Current and Position words joined by StringConnect.
          _button_EndPosition_X_UseCurrentPosition.Text = LanguageResource.StringConnect(strings);

          GlobalOption.Instance.SetFont_AdjustControlSize(_button_EndPosition_X_UseCurrentPosition);

          _button_EndPosition_X_UseCurrentPosition.Click += new EventHandler(_button_EndPosition_X_UseCurrentPosition_Click);
        }

        return _button_EndPosition_X_UseCurrentPosition;
      }
    }

    /// <summary>
    /// Reads the X motor position in millimetres, converts it to the current length unit and puts
    /// it in the end-point field; if that changes Value, the ValueChanged handler writes the new
    /// limit to EEPROM.
    /// </summary>
    private void _button_EndPosition_X_UseCurrentPosition_Click(Object sender, EventArgs e)
    {
      StaticHelper.NumericUpDown_SetValue(this.EndPointPosition_X_Control, (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(Command_CommonDLL.MotorPosition_X_mm_Get()));
    }

    #endregion

    #region EndPosition_X_Label

    public Label EndPosition_X_Label
    {
      get
      {
        if (_endPosition_X_Label == null)
        {
          _endPosition_X_Label = new Label();

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.End),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Point)
          };
          // Localized End and Point words, with the current unit's abbreviation appended by
          // LengthUnitHelper.
          _endPosition_X_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(strings));

          GlobalOption.Instance.SetFont_AdjustControlSize(_endPosition_X_Label);
        }

        return _endPosition_X_Label;
      }
    }

    #endregion

    #region EndPointPosition_X_Control NumericUpDown

    public NumericUpDown EndPointPosition_X_Control
    {
      get
      {
        if (_endPointPosition_X_Control == null)
        {
          _endPointPosition_X_Control = new NumericUpDown();
          // Range of 1000 to 99000 mm, converted to the current unit once when the field is
          // created; two decimal places hold fractional unit values.
          _endPointPosition_X_Control.Minimum = (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(1000f);
          _endPointPosition_X_Control.Maximum = (decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(99000f);
          _endPointPosition_X_Control.DecimalPlaces = 2;
          _endPointPosition_X_Control.TextAlign = HorizontalAlignment.Center;

          GlobalOption.Instance.SetFont_AdjustControlSize(_endPointPosition_X_Control);

          // Stores the default background color in Tag so the ValueChanged handler can restore it
          // after the value set below with Color.Red.
          _endPointPosition_X_Control.Tag = _endPointPosition_X_Control.BackColor;
          Int32 printMotorMax = 0;
          // If reading the X limit fails, the error is logged and printMotorMax keeps its initial
          // 0.
          if (false == Command_CommonDLL.LimitPosition_X_Get(ref printMotorMax, false, (UInt32)100, IntPtr.Zero))
            log.Error("Command_CommonDLL.LimitPosition_X_Get(...)");
          // Motor units divided by the maximum X resolution give inches, and multiplying by 25.4
          // gives millimetres, which are then converted to the current unit; e.g. 36000 at 720
          // gives 50 inches, or 1270 mm.
          float realPositionMmMax = LengthUnitHelper.Millimeter_2_CurrentUnitValue(((float)printMotorMax / (float)(GlobalConfigDLL.XPrinterResolution_Max_Get()) * 25.4F));
          StaticHelper.NumericUpDown_SetValue(_endPointPosition_X_Control, (decimal)realPositionMmMax, Color.Red);

          // Attached after the initial value is set, so loading the device limit does not write it
          // straight back to EEPROM.
          _endPointPosition_X_Control.ValueChanged += new EventHandler(_endPointPosition_Control_ValueChanged);
        }

        return _endPointPosition_X_Control;
      }
    }

    /// <summary>
    /// Reverses the conversion used when the field was filled: current unit to millimetres, divided
    /// by 25.4 to inches, then multiplied by the maximum X resolution to get motor units, with the
    /// cast truncating toward zero; 1270 mm at 720 gives 36000. The handler runs on every value
    /// change, including each spin-button step, and each run writes to EEPROM.
    /// </summary>
    private void _endPointPosition_Control_ValueChanged(Object sender, EventArgs e)
    {
      // Restores the background saved in Tag, which replaces the color applied when the field was
      // first filled.
      this.EndPointPosition_X_Control.BackColor = (Color)this.EndPointPosition_X_Control.Tag;

      float realPosition_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)EndPointPosition_X_Control.Value);
      double realPosition_inch = realPosition_mm / 25.4;
      Int32 printMotorPosition = (Int32)(realPosition_inch * GlobalConfigDLL.XPrinterResolution_Max_Get());
      Command_CommonDLL.LimitPosition_X_2_EEprom(printMotorPosition, 1000, IntPtr.Zero);
    }

    #endregion

    #region Button_Start

    public Button Button_Start
    {
      get
      {
        if (_button_Start == null)
        {
          _button_Start = new Button();

          _button_Start.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Start);
          
          GlobalOption.Instance.SetFont_AdjustControlSize(_button_Start);

          _button_Start.Click += new EventHandler(_button_Start_Click);
        }

        return _button_Start;
      }
    }

    /// <summary>
    /// Starts the simulated print; no values are passed, and the step and end point are stored by
    /// their own change handlers.
    /// </summary>
    private void _button_Start_Click(Object sender, EventArgs e)
    {
      MoveRelative_XDLL.SimulatePrint_Start();
    }

    #endregion

    #region Button_Stop

    public Button Button_Stop
    {
      get
      {
        if (_button_Stop == null)
        {
          _button_Stop = new Button();

          _button_Stop.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Stop);

          GlobalOption.Instance.SetFont_AdjustControlSize(_button_Stop);

          _button_Stop.Click += new EventHandler(_button_Stop_Click);
        }

        return _button_Stop;
      }
    }

    /// <summary>
    /// Stops the simulated print; nothing in this control changes.
    /// </summary>
    private void _button_Stop_Click(Object sender, EventArgs e)
    {
      MoveRelative_XDLL.SimulatePrint_Stop();
    }

    #endregion

    #region Step_Label

    public Label Step_Label
    {
      get
      {
        if (_step_Label == null)
        {
          _step_Label = new Label();

          // Localized Step word with the localized Pixel unit in parentheses.
          _step_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Step)
          + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pixel) + ")";

          GlobalOption.Instance.SetFont_AdjustControlSize(_step_Label);
        }

        return _step_Label;
      }
    }

    #endregion

    #region Step_Control NumericUpDown

    public NumericUpDown Step_Control
    {
      get
      {
        if (_step_Control == null)
        {
          _step_Control = new NumericUpDown();
          _step_Control.TextAlign = HorizontalAlignment.Center;
          // Full Int32 range with no decimals, so the Int32 cast in the change handler cannot
          // overflow or drop a fraction.
          _step_Control.Minimum = Int32.MinValue;
          _step_Control.Maximum = Int32.MaxValue;
          _step_Control.DecimalPlaces = 0;

          GlobalOption.Instance.SetFont_AdjustControlSize(_step_Control);

          // Loads the saved step before ValueChanged is attached, so the initial value is not
          // written back to the configuration.
          StaticHelper.NumericUpDown_SetValue(_step_Control, GlobalConfigDLL.BasicConfig_SimulatePrint_Step_Get());

          _step_Control.ValueChanged += new EventHandler(_step_Control_ValueChanged);
        }

        return _step_Control;
      }
    }

    /// <summary>
    /// Saves every change to the global configuration straight away.
    /// </summary>
    private void _step_Control_ValueChanged(Object sender, EventArgs e)
    {
      GlobalConfigDLL.BasicConfig_SimulatePrint_Step_Set((Int32)this.Step_Control.Value);
    }

    #endregion

    #region GroupBox_Control

    /// <summary>
    /// Created once with the global font; the caption is the localized Simulate and Print words
    /// joined by StringConnect.
    /// </summary>
    private GroupBox GroupBox_Control
    {
      get
      {
        if (_groupBox_Control == null)
        {
          _groupBox_Control = new GroupBox();
          _groupBox_Control.Font = GlobalOption.Instance.Font;

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Simulate),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print)
          };
          _groupBox_Control.Text = LanguageResource.StringConnect(strings);
        }

        return _groupBox_Control;
      }
    }

    #endregion

    #endregion

  }
}
