/*
 * Builds a group box with a motor list, a direction pair, a pulse count and Start and Stop
 * buttons, and drives one motor from them. Start refuses to run during an emergency stop.
 * Otherwise MotorMove maps the direction to the motor's own value, copies the motor's stored speed
 * profile and the pulse count into one parameter block, and starts the move. Stop chooses its stop
 * call by the selected motor. Each child control is created on first use by its property, and the
 * layout code makes that first use.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.MotionTester
{
  /// <summary>
  /// Moves one motor by a number of pulses in the chosen direction, with the speed profile stored
  /// for that motor; Stop ends the move early.
  /// </summary>
  public class MotorMoveControl : UserControl
  {
    private ILog _log;
    private GroupBox _groupBox_MotorMove;
    private Label _motorId_Label;
    private ComboBoxEx _motorId_Control;
    private RadioButton _radioButton_OrderDir;
    private RadioButton _radioButton_ReverseDir;
    private Label _distance_Label;
    private NumericUpDown _distance_Control;
    private Button _button_Start;
    private Button _button_Stop;

    public MotorMoveControl()
    {
      Initialize();
    }

    /// <summary>
    /// The logger is created on first use and named after the declaring type.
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

    private void Initialize_Layout()
    {
      RowLayout rowLayout = new RowLayout(this, Orientation.Vertical);
      rowLayout.SetSpacing(4, 4);
      // The group box is fully built and given its client size before the outer layout measures it
      // for the control's own size.
      new RowData(CreateGroupBox_MotorMove()) { Layout = rowLayout };

      this.Size = rowLayout.PreferredContainerSize;
    }

    #region GroupBox

    private GroupBox GroupBox_MotorMove
    {
      get
      {
        if (_groupBox_MotorMove == null)
        {
          _groupBox_MotorMove = new GroupBox();

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Motor),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Move)
          };
          // The title is the localized words for motor and move, joined by
          // LanguageResource.StringConnect.
          _groupBox_MotorMove.Text = LanguageResource.StringConnect(strings);
        }

        return _groupBox_MotorMove;
      }
    }

    private GroupBox CreateGroupBox_MotorMove()
    {
      this.GroupBox_MotorMove.Font = GlobalOption.Instance.Font;

      // Two columns: motor, the two directions, the distance, then Start and Stop side by side.
      GridLayout gridLayout = new GridLayout(this.GroupBox_MotorMove, 2);
      gridLayout.SetSpacing(4, 4);
      gridLayout.SetMargins(8, 8, 8, 8);
      new GridData(this.MotorId_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.MotorId_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.RadioButton_OrderDir, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.RadioButton_ReverseDir, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.Distance_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.Distance_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.Button_Start, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.Button_Stop, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };

      // ClientSize rather than Size is set, so the group box's frame and caption are added around
      // the grid's preferred area.
      this.GroupBox_MotorMove.ClientSize = gridLayout.PreferredContainerSize;

      return this.GroupBox_MotorMove;
    }

    #region MotorId

    private Label MotorId_Label
    {
      get
      {
        if (_motorId_Label == null)
        {
          _motorId_Label = new Label();

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Motor),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Id)
          };
          _motorId_Label.Text = LanguageResource.StringConnect(strings);

          GlobalOption.Instance.SetFont_AdjustControlSize(_motorId_Label);
        }

        return _motorId_Label;
      }
    }

    public ComboBoxEx MotorId_Control
    {
      get
      {
        if (_motorId_Control == null)
        {
          _motorId_Control = new ComboBoxEx();
          // DropDownList stops typed text, so SelectedItem is always one of the added enum values,
          // and the casts in MotorMove and the Stop handler rely on that.
          _motorId_Control.DropDownStyle = ComboBoxStyle.DropDownList;
          // Every motor but None; each has a speed profile of the same name.
          foreach (EMotorIdType value in Enum.GetValues(typeof(EMotorIdType)))
          {
            if (value != EMotorIdType.None)
              _motorId_Control.Items.Add(value);
          }

          GlobalOption.Instance.SetFont_AdjustControlSize(_motorId_Control);

          // X is selected from the start, so SelectedItem is never null when Start or Stop is
          // clicked.
          _motorId_Control.SelectedItem = EMotorIdType.X;
        }

        return _motorId_Control;
      }
    }

    #endregion

    #region Direction

    public RadioButton RadioButton_OrderDir
    {
      get
      {
        if (_radioButton_OrderDir == null)
        {
          _radioButton_OrderDir = new RadioButton();
          _radioButton_OrderDir.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Positive);  //正向
          // Both radio buttons sit in the same group box, so WinForms keeps them mutually
          // exclusive; MotorMove only reads this one, and unchecked means reverse.
          _radioButton_OrderDir.Checked = true;
          GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_OrderDir);
        }
        return _radioButton_OrderDir;
      }
    }

    public RadioButton RadioButton_ReverseDir
    {
      get
      {
        if (_radioButton_ReverseDir == null)
        {
          _radioButton_ReverseDir = new RadioButton();
          _radioButton_ReverseDir.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Reverse);   //反向
          GlobalOption.Instance.SetFont_AdjustControlSize(_radioButton_ReverseDir);
        }
        return _radioButton_ReverseDir;
      }
    }

    #endregion

    #region Distance

    private Label Distance_Label
    {
      get
      {
        if (_distance_Label == null)
        {
          _distance_Label = new Label();
          _distance_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Distance)
          + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pulse) + ")";

          GlobalOption.Instance.SetFont_AdjustControlSize(_distance_Label);
        }

        return _distance_Label;
      }
    }

    /// <summary> The pulse count of the move (SMotorParam.pwmCount). </summary>
    public NumericUpDown Distance_Control
    {
      get
      {
        if (_distance_Control == null)
        {
          _distance_Control = new NumericUpDown();
          _distance_Control.TextAlign = HorizontalAlignment.Center;
          // Minimum 0 and Maximum Int32.MaxValue keep Value inside uint's range, so the (uint)
          // cast in MotorMove cannot overflow.
          _distance_Control.Minimum = 0;
          _distance_Control.Maximum = Int32.MaxValue;
          _distance_Control.DecimalPlaces = 0;

          GlobalOption.Instance.SetFont_AdjustControlSize(_distance_Control);
        }

        return _distance_Control;
      }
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
          _button_Start.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enumSR_172_StartMove);   //开始移动

          GlobalOption.Instance.SetFont_AdjustControlSize(_button_Start);

          _button_Start.Click += new EventHandler(_button_Start_Click);
        }

        return _button_Start;
      }
    }

    private void _button_Start_Click(object sender, EventArgs e)
    {
      // The motor may only be moved when there is no emergency stop.
      if (GlobalConfigDLL.IsEmergency)
      {
        MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.enumSR_081_EmergencyNotCotinueNext));   //急停不能进行下一步操作
        return;
      }

      // Specific errors from MotorMove go to the log; the user only sees the generic Failure text.
      if (!MotorMove())
        MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Failure));
    }

    /// <summary>
    /// Turns the chosen direction into the motor's own direction value, then moves by the pulse
    /// count with the speed profile stored for that motor. The move runs in the background; the
    /// printer status follows it.
    /// </summary>
    public bool MotorMove()
    {
      // The selected item is the enum value itself, because the list was filled with EMotorIdType
      // values rather than strings.
      EMotorIdType motorId = (EMotorIdType)MotorId_Control.SelectedItem;

      // Positive and Negative are generic directions; MotorDir_General2Certain fills dir through
      // ref with the value this motor uses, and a failure returns before the profile is read.
      EDirectionGeneralType dirGeneralType = this.RadioButton_OrderDir.Checked ? EDirectionGeneralType.Positive : EDirectionGeneralType.Negative;
      UDirectionType dir = new UDirectionType();
      if (!MoveCommonDLL.MotorDir_General2Certain(motorId, dirGeneralType, ref dir))
      {
        log.Error("MotorDir_General2Certain(...) failure.");
        return false;
      }

      // The maximum and minimum frequency and the acceleration time come from the stored profile
      // for this motor; only the pulse count comes from the form.
      SMotorMoveParam gloMotorParam = GlobalConfigDLL.MoveCommonParam_MotorMoveParam_Get(MotorParamType(motorId));

      SMotorParam motorParam = new SMotorParam();
      motorParam.motorId = motorId;
      motorParam.maxFreq = gloMotorParam.maxFreq;
      motorParam.minFreq = gloMotorParam.minFreq;
      motorParam.accelerateTime = gloMotorParam.accelerateTime_ms;
      motorParam.pwmCount = (uint)this.Distance_Control.Value;

      // A false result is logged here and reported as Failure by the Start handler.
      if (!MoveCommonDLL.MotorMoveByAbsDistance(ref motorParam, ref dir, true, IntPtr.Zero, 30000, true))
      {
        log.Error("MotorMoveByAbsDistance(...) failure");
        return false;
      }
      return true;
    }

    /// <summary> The speed profile of a motor is stored under the parameter type of the same name. </summary>
    private static EMotorParamType MotorParamType(EMotorIdType motorId)
    {
      switch (motorId)
      {
        case EMotorIdType.X:
          return EMotorParamType.X;
        case EMotorIdType.Y:
          return EMotorParamType.Y;
        case EMotorIdType.Z:
          return EMotorParamType.Z;
        case EMotorIdType.M4:
          return EMotorParamType.M4;
        case EMotorIdType.M5:
          return EMotorParamType.M5;
        case EMotorIdType.M6:
          return EMotorParamType.M6;
        // Any motor id outside X, Y, Z, M4, M5 and M6 falls through to None, and MotorMove then
        // reads the profile stored under None.
        default:
          return EMotorParamType.None;
      }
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

    /// <summary> X is stopped through MoveRelative_X, Y and Z through their own stops. </summary>
    private void _button_Stop_Click(object sender, EventArgs e)
    {
      bool b;
      // The selected item is read again at click time, so Stop acts on the motor shown now, which
      // may differ from the one Start moved.
      switch ((EMotorIdType)MotorId_Control.SelectedItem)
      {
        case EMotorIdType.X:
          b = MoveRelative_XDLL.MotorMoveStop_X();
          break;
        case EMotorIdType.Y:
          b = MoveCommonDLL.MotorMoveStop_Y();
          break;
        case EMotorIdType.Z:
          b = MoveCommonDLL.MotorMoveStop_Z();
          break;
        // M4, M5, M6 and any other listed motor use the general stop call, which takes no motor
        // id.
        default:
          b = MoveCommonDLL.MotorMoveStop();
          break;
      }
      // A failed stop is only logged; unlike Start, no message is shown.
      if (!b)
        log.Error("MotorMoveStop(...) failure");
    }

    #endregion

    #endregion
  }
}
