/*
 * Builds a small panel that reads a motor's position and shows it next to the previous reading and
 * the change between the two. Each child control is created lazily by its property getter and
 * cached in a private field, so the first access both builds and configures it. The constructor
 * runs InitializeComponent and then Initialize, which sets the font and stacks one group box
 * holding a two-column grid of labels and value fields. A click on the read button moves the shown
 * current value into the previous field, queries the motor chosen in the combo box, and writes the
 * new value and the difference.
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
  public partial class CheckMotorPositionControl : UserControl
  {
    /// <summary>
    /// Logger cache; stays null until the log property is first read.
    /// </summary>
    private ILog _log;
    private GroupBox _groupBox_ReadPosition;
    private Label _previousPos_Label;
    private NumericUpDown _previousPos_Control;
    private NumericUpDown _currentPos_Control;
    private NumericUpDown _differentPos_Control;
    private Label _currentPos_Label;
    private Label _differentPos_Label;
    private ComboBoxEx _motorId_Control;
    private Label _motorId_Label;
    private Button _readMotorPos_Button;

    /// <summary>
    /// InitializeComponent runs first so the components container and AutoScaleMode exist before
    /// Initialize creates and adds the child controls.
    /// </summary>
    public CheckMotorPositionControl()
    {
      InitializeComponent();
      Initialize();
    }

    /// <summary>
    /// Creates the logger on first use; MethodBase.GetCurrentMethod() inside the getter returns the
    /// getter itself, so DeclaringType is this class and log entries are named after it.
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
      // Applies the shared application font to this control before any child control is created.
      this.Font = GlobalOption.Instance.Font;

      this.Initialize_Layout();
    }

    private void Initialize_Layout()
    {
      // Stacks children vertically inside this control with spacing 4,4; the only child is the
      // read-position group box.
      RowLayout rowLayout = new RowLayout(this, Orientation.Vertical);
      rowLayout.SetSpacing(4, 4);
      // No variable keeps the RowData; the group box is tied to rowLayout through the Layout
      // initializer, and CreateGroupBox_ReadPosition builds every child control as a side effect.
      new RowData(CreateGroupBox_ReadPosition()) { Layout = rowLayout };

      // Sized only after the group box is attached, so the preferred size includes it.
      this.Size = rowLayout.PreferredContainerSize;
    }

    #region GroupBox

    /// <summary>
    /// Built once and cached; the caption is the localized Read and Position words joined by
    /// StringConnect, with a literal "(X)" suffix.
    /// </summary>
    private GroupBox GroupBox_ReadPosition
    {
      get
      {
        if (_groupBox_ReadPosition == null)
        {
          _groupBox_ReadPosition = new GroupBox();

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Read),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position)
          };
          _groupBox_ReadPosition.Text = LanguageResource.StringConnect(strings) + "(X)";
        }

        return _groupBox_ReadPosition;
      }
    }

    #region PreviousPos_Label

    private Label PreviousPos_Label
    {
      get
      {
        if (_previousPos_Label == null)
        {
          _previousPos_Label = new Label();

          // Text is the localized Previous_Position word followed by the localized Pixel unit in
          // parentheses.
          _previousPos_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Previous_Position)
          + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pixel) + ")";
          
          GlobalOption.Instance.SetFont_AdjustControlSize(_previousPos_Label);
        }

        return _previousPos_Label;
      }
    }

    #endregion

    #region PreviousPos_Control NumericUpDown

    private NumericUpDown PreviousPos_Control
    {
      get
      {
        if (_previousPos_Control == null)
        {
          _previousPos_Control = new NumericUpDown();
          _previousPos_Control.TextAlign = HorizontalAlignment.Center;
          // Previous and current readings are bounded to 0..Int32.MaxValue; only the difference
          // field accepts negative values.
          _previousPos_Control.Minimum = 0;
          _previousPos_Control.Maximum = Int32.MaxValue;

          GlobalOption.Instance.SetFont_AdjustControlSize(_previousPos_Control);
        }

        return _previousPos_Control;
      }
    }

    #endregion

    #region CurrentPos_Control NumericUpDown

    private NumericUpDown CurrentPos_Control
    {
      get
      {
        if (_currentPos_Control == null)
        {
          _currentPos_Control = new NumericUpDown();
          _currentPos_Control.TextAlign = HorizontalAlignment.Center;
          _currentPos_Control.Minimum = 0;
          _currentPos_Control.Maximum = Int32.MaxValue;

          GlobalOption.Instance.SetFont_AdjustControlSize(_currentPos_Control);

          // Seeds the field with the X motor position in pixels when it is first created, so the
          // first click has a value to move into the previous field.
          int currentPosition = Command_CommonDLL.MotorPosition_X_pixel_Get();
          StaticHelper.NumericUpDown_SetValue(_currentPos_Control, currentPosition);
        }

        return _currentPos_Control;
      }
    }

    #endregion

    #region DifferentPos_Control NumericUpDown

    private NumericUpDown DifferentPos_Control
    {
      get
      {
        if (_differentPos_Control == null)
        {
          _differentPos_Control = new NumericUpDown();
          _differentPos_Control.TextAlign = HorizontalAlignment.Center;
          // Full signed Int32 range because the difference is new minus old and is negative when
          // the position goes down, e.g. 150 after 200 gives -50.
          _differentPos_Control.Minimum = Int32.MinValue;
          _differentPos_Control.Maximum = Int32.MaxValue;

          GlobalOption.Instance.SetFont_AdjustControlSize(_differentPos_Control);
        }

        return _differentPos_Control;
      }
    }

    #endregion

    #region CurrentPos_Label

    private Label CurrentPos_Label
    {
      get
      {
        if (_currentPos_Label == null)
        {
          _currentPos_Label = new Label();

          List<String> strings = new List<String>
          {
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Current),
            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position)
          };
          _currentPos_Label.Text = LanguageResource.StringConnect(strings) 
          + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pixel) + ")";

          GlobalOption.Instance.SetFont_AdjustControlSize(_currentPos_Label);
        }

        return _currentPos_Label;
      }
    }

    #endregion

    #region DifferentPos_Label

    private Label DifferentPos_Label
    {
      get
      {
        if (_differentPos_Label == null)
        {
          _differentPos_Label = new Label();

          _differentPos_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position_Difference)
          + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pixel) + ")";
          
          GlobalOption.Instance.SetFont_AdjustControlSize(_differentPos_Label);
        }

        return _differentPos_Label;
      }
    }

    #endregion



    /// <summary>
    /// Fills the group box through a two-column grid; the GridData objects are created as four
    /// label/value pairs, then the read button with a span of (2, 1) so it lies across both
    /// columns.
    /// </summary>
    private GroupBox CreateGroupBox_ReadPosition()
    {
      this.GroupBox_ReadPosition.Font = GlobalOption.Instance.Font;

      GridLayout gridLayout = new GridLayout(this.GroupBox_ReadPosition, 2);
      gridLayout.SetSpacing(4, 4);
      gridLayout.SetMargins(8, 8, 8, 8);
      new GridData(this.MotorId_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.MotorId_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.PreviousPos_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.PreviousPos_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.CurrentPos_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.CurrentPos_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.DifferentPos_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.DifferentPos_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false)
      { Layout = gridLayout };
      new GridData(this.ReadMotorPos_Button, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1)
      { Layout = gridLayout };

      // Client size is set only after every cell is added, so PreferredContainerSize covers all
      // rows.
      this.GroupBox_ReadPosition.ClientSize = gridLayout.PreferredContainerSize;

      return this.GroupBox_ReadPosition;
    }

    #region MotorId_Control ComboBoxEx

    /// <summary>
    /// Lists every EMotorIdType value and defaults to X; DropDownList prevents typed text, so the
    /// click handler's cast of SelectedItem receives one of these values.
    /// </summary>
    public ComboBoxEx MotorId_Control
    {
      get
      {
        if (_motorId_Control == null)
        {
          _motorId_Control = new ComboBoxEx();
          _motorId_Control.DropDownStyle = ComboBoxStyle.DropDownList;
          foreach (EMotorIdType value in Enum.GetValues(typeof(EMotorIdType)))
            _motorId_Control.Items.Add(value);

          GlobalOption.Instance.SetFont_AdjustControlSize(_motorId_Control);

          _motorId_Control.SelectedItem = EMotorIdType.X;
        }

        return _motorId_Control;
      }
    }

    #endregion

    #region MotorId_Label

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

    #endregion

    #region ReadMotorPos_Button

    private Button ReadMotorPos_Button
    {
      get
      {
        if (_readMotorPos_Button == null)
        {
          _readMotorPos_Button = new Button();
          // Text is the localized Position word plus "(X)"; the Click handler is attached once,
          // when the button is created.
          _readMotorPos_Button.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position) + "(X)";
         
          GlobalOption.Instance.SetFont_AdjustControlSize(_readMotorPos_Button);

          _readMotorPos_Button.Click += new EventHandler(buttonReadMotorPos_Click);
        }

        return _readMotorPos_Button;
      }
    }

    /// <summary>
    /// The displayed current value is read before MotorPosition_Get so that it can become the
    /// previous value; e.g. current 120 and a new reading of 150 give previous 120, current 150,
    /// difference 30.
    /// </summary>
    private void buttonReadMotorPos_Click(object sender, EventArgs e)
    {
      try
      {
        int currentPosition = (int)CurrentPos_Control.Value;
        int position = 0;
        // Queries the motor chosen in the combo box; position stays 0 unless the call writes it
        // through the ref parameter.
        Command_CommonDLL.MotorPosition_Get(ref position, (EMotorIdType)MotorId_Control.SelectedItem);
        // The fields are updated only after the query returns, so if the query throws, all three
        // keep their earlier values.
        StaticHelper.NumericUpDown_SetValue(PreviousPos_Control, currentPosition);
        StaticHelper.NumericUpDown_SetValue(CurrentPos_Control, position);
        StaticHelper.NumericUpDown_SetValue(DifferentPos_Control, position - currentPosition);
      }
      catch (Exception ex)
      {
        // Any exception is logged and its message is shown to the user instead of escaping the
        // event handler.
        log.Error(ex);
        MessageBox.Show(ex.Message);
      }
    }

    #endregion

    #endregion

  }
}
