/*
 * Builds a grouped settings panel for the heater temperatures of one or more heads, with one row
 * per entry of the parameter's temperature list, and keeps its values in step with the device
 * through Command_NormalDLL. Layout runs first and fills the target and actual text box lists in
 * row order. The target boxes are then loaded once from the device, and a two-second timer keeps
 * refreshing the actual boxes until the control is disposed. Readings from all heads in HeadIdList
 * are joined in list order and matched to boxes by position, while the target texts are exposed as
 * CustomValue, raised through the Global button, and written back to every head by
 * SetValueToBoard.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class HeadControl_Temperature : CustomValueExchange_UserControl
    {
        #region 变量

        private ILog _log = null;

        /// <summary>
        /// Created lazily by FormTimer, started at the end of Initialize and stopped when the
        /// control is disposed.
        /// </summary>
        private Timer _formTimer;

        private ColorLabelListControl _colorLabelListControl;

        /// <summary>
        /// Editable target boxes, appended in row order while the layout is built; a box's index is
        /// its position in the joined per-head target array.
        /// </summary>
        private List<TextBox> _targetControlList = new List<TextBox>();

        /// <summary>
        /// Actual-value boxes refreshed on each timer tick; the public setter lets the list be
        /// replaced after layout.
        /// </summary>
        private List<Control> _actualControlList = new List<Control>();

        /// <summary>
        /// Read by the layout code, the colour label control and every device call, so it must be
        /// set before Initialize runs.
        /// </summary>
        private HeadParameter_Temperature _parameter = null;

        private System.ComponentModel.IContainer components = null;

        #endregion 变量

        /// <summary>
        /// not allow default constructor
        /// </summary>
        public HeadControl_Temperature(HeadParameter_Temperature param)
        {
            // Sets AutoScaleMode to Font, which Initialize then overrides with None.
            InitializeComponent();

            // Assigned before Initialize because the layout and the lazy ColorLabelListControl
            // both read it.
            Parameter = param;

            Initialize();
        }

        private ILog log
        {
            get
            {
                // The logger is resolved on first use and named after the declaring type.
                if (_log == null)
                {
                    string strLogName = MethodBase.GetCurrentMethod().DeclaringType.ToString();

                    _log = LogManager.GetLogger(strLogName);
                }
                return _log;
            }
        }

        public override object CustomValue
        {
            get
            {
                // Returns one raw, unparsed string per target box in row order, so empty or
                // non-numeric entries pass through unchanged.
                List<string> valueList = new List<string>();
                foreach (TextBox textBox in TargetControlList)
                {
                    valueList.Add(textBox.Text);
                }
                return valueList;
            }
            set
            {
                List<string> valueList = value as List<string>;
                // Only a List<string> is accepted; null or any other type is logged and ignored.
                if (valueList == null)
                {
                    log.Error("(valueList == null)");
                    return;
                }

                // Entries map to target boxes by index, and null or empty entries leave that box's
                // text as it is; for example, {"40", "", "55"} changes only the first and third
                // boxes.
                for (int index = 0; index < TargetControlList.Count; index++)
                {
                    if (!string.IsNullOrEmpty(valueList[index]))
                    {
                        TargetControlList[index].Text = valueList[index];
                    }
                }
            }
        }

        private void Initialize()
        {
            // Turns off automatic scaling so the sizes computed by the layout code are not
            // rescaled afterwards.
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;  //这里new Font出来的字号乱码

            Load += new System.EventHandler(HeadControl_Temperature_Load);
            Disposed += new System.EventHandler(HeadControl_Temperature_Disposed);

            // Layout must run before the value loaders because it creates the boxes they fill.
            Initialize_Layout();
            Initialize_ControlValue();

            // Only the actual readings refresh periodically; the target boxes are loaded just
            // once, so user edits are not overwritten.
            FormTimer.Start();
        }

        private void HeadControl_Temperature_Disposed(object sender, System.EventArgs e)
        {
            // Removing a handler with a new delegate instance works because delegates compare
            // equal by target and method.
            Load -= new System.EventHandler(HeadControl_Temperature_Load);
            Disposed -= new System.EventHandler(HeadControl_Temperature_Disposed);

            // Stops the ticks so no further device reads are written into this control.
            FormTimer.Stop();
        }

        private void HeadControl_Temperature_Load(object sender, System.EventArgs e)
        {
        }

        public Timer FormTimer
        {
            get
            {
                if (_formTimer == null)
                {
                    _formTimer = new Timer();
                    // Sets 2000 ms between reads; a Windows Forms timer raises Tick on the UI
                    // thread, so the handler can write to the text boxes directly.
                    _formTimer.Interval = 2000;
                    _formTimer.Tick += new EventHandler(timer_Tick);
                }
                return _formTimer;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Initialize_ControlValue_Actual();
        }

        #region 控件初始化函数

        private void Initialize_ControlValue()
        {
            Initialize_ControlValue_Target();
            Initialize_ControlValue_Actual();
        }

        private void Initialize_ControlValue_Actual()
        {
            // Without a head list nothing is read, and the boxes keep their current text.
            if (Parameter.HeadIdList == null)
            {
                return;
            }

            List<float> temperatureList = new List<float>();
            foreach (int id in Parameter.HeadIdList)
            {
                float[] temperatureArray;
                // If any head's read fails, the method returns before touching any box, so a
                // partial set of readings is never shown.
                if (!Command_NormalDLL.TemperatureActual_Get((uint)id, out temperatureArray))
                {
                    return;
                }
                // Arrays are appended in HeadIdList order; for example, two heads with four
                // readings each give eight values, with the first head's at indices 0 to 3.
                temperatureList.AddRange(temperatureArray);
            }

            // Writes only as many values as both sides have: eight readings and six boxes fill
            // boxes 0 to 5 and drop the last two readings, and any surplus boxes keep their old
            // text.
            int min = System.Math.Min(temperatureList.Count, ActualControlList.Count);
            for (int index = 0; index < min; index++)
            {
                // "F1" gives one decimal place, so 23.46 displays as 23.5.
                ActualControlList[index].Text = temperatureList[index].ToString("F1");
            }
        }

        private void Initialize_ControlValue_Target()
        {
            // Also returns when there are no target boxes, which skips device reads that would
            // have nowhere to go.
            if (Parameter.HeadIdList == null || TargetControlList == null || TargetControlList.Count <= 0)
            {
                return;
            }

            List<float> temperatureList = new List<float>();
            foreach (int id in Parameter.HeadIdList)
            {
                float[] temperatureArray;
                // Follows the same all-or-nothing rule as the actual reader: one failed head
                // leaves every target box unchanged.
                if (!Command_NormalDLL.TemperatureTarget_Get(id, out temperatureArray))
                {
                    return;
                }

                temperatureList.AddRange(temperatureArray);
            }

            int min = System.Math.Min(temperatureList.Count, TargetControlList.Count);
            for (int index = 0; index < min; index++)
            {
                TargetControlList[index].Text = temperatureList[index].ToString("F1");
            }
        }

        private void Initialize_Layout()
        {
            //------------------------------------------------
            GroupBox baseGroupBox = new GroupBox();

            // The group box title comes from the parameter, and its font is set explicitly.
            baseGroupBox.Text = Parameter.Name;
            baseGroupBox.Font = GlobalOption.Instance.Font;

            BorderLayout baseGroupBoxBorderLayout = new BorderLayout(baseGroupBox);
            {
                baseGroupBoxBorderLayout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
                baseGroupBoxBorderLayout.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);

                // Places the colour labels on the left, one row per temperature entry in the
                // centre, and the optional Global button at the bottom.
                new BorderData(ColorLabelListControl, BorderLayoutPosition.Left)
                {
                    Layout = baseGroupBoxBorderLayout
                };
                new BorderData(CreateCenterControl(), BorderLayoutPosition.Center)
                {
                    Layout = baseGroupBoxBorderLayout
                };
                new BorderData(CreateBottomControl(), BorderLayoutPosition.Bottom)
                {
                    Layout = baseGroupBoxBorderLayout
                };
            }
            // Both the group box and this control take the layout's preferred size, so this
            // control's Size reflects its content once the constructor returns.
            baseGroupBox.Size = this.Size = baseGroupBoxBorderLayout.PreferredContainerSize;

            //------------------------------------------------

            Controls.Add(baseGroupBox);
        }

        private Control CreateSingleTemperatureControl(SingleTemperatureControlParameter singleTemperatureParam)
        {
            // Each row is its own control with a horizontal row layout: the name label, an
            // optional target box, an optional actual label, an optional actual box, then the
            // curve button.
            UserControl singleTemperatureControl = new UserControl() { Font = GlobalOption.Instance.Font };

            RowLayout singleTemperatureLayout = new RowLayout(singleTemperatureControl, Orientation.Horizontal);
            singleTemperatureLayout.SetMargins(0, 0, 0, 0);
            singleTemperatureLayout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);

            //------------------------------------------------
            Label label_Target = new Label();
            label_Target.Text = singleTemperatureParam.TargetName;
            label_Target.TextAlign = singleTemperatureParam.LabelContentAlignment;

            GlobalOption.Instance.SetFont_AdjustControlSize(label_Target);

            // The label grows to at least LabelSize in each dimension but is never shrunk below
            // its fitted size.
            label_Target.Width = System.Math.Max(label_Target.Width, singleTemperatureParam.LabelSize.Width);
            label_Target.Height = System.Math.Max(label_Target.Height, singleTemperatureParam.LabelSize.Height);

            new RowData(label_Target)
            {
                Layout = singleTemperatureLayout
            };
            //------------------------------------------------
            if (singleTemperatureParam.ShowTargetValueControl)
            {
                TextBox textBox_Target = new TextBox();
                TargetControlList.Add(textBox_Target);

                // The sample "99.9" is in the box while SetFont_AdjustControlSize runs, and "30"
                // then replaces it as the initial text until the device target is loaded.
                textBox_Target.Text = "99.9";
                GlobalOption.Instance.SetFont_AdjustControlSize(textBox_Target);

                textBox_Target.Text = "30";

                new RowData(textBox_Target)
                {
                    Layout = singleTemperatureLayout
                };
            }
            //------------------------------------------------
            if (singleTemperatureParam.ShowActualLabel)
            {
                Label label_Actual = new Label();
                label_Actual.Text = singleTemperatureParam.ActualName;

                GlobalOption.Instance.SetFont_AdjustControlSize(label_Actual);

                label_Actual.TextAlign = singleTemperatureParam.LabelContentAlignment;
                // Unlike the target label, this one is forced to exactly LabelSize after fitting.
                label_Actual.Size = singleTemperatureParam.LabelSize;

                new RowData(label_Actual)
                {
                    Layout = singleTemperatureLayout
                };
            }

            //------------------------------------------------
            if (singleTemperatureParam.ShowActualValueControl)
            {
                TextBox textBox_Actual = new TextBox();
                // The live readings are written to these controls by index, in
                // TemperatureControlList order.
                ActualControlList.Add(textBox_Actual);

                GlobalOption.Instance.SetFont_AdjustControlSize(textBox_Actual);

                // The width comes from the parameter and overrides the fitted width, while the
                // height stays as fitted.
                textBox_Actual.Width = singleTemperatureParam.ValueControlSize.Width;

                new RowData(textBox_Actual)
                {
                    Layout = singleTemperatureLayout
                };
            }
            //------------------------------------------------
            Button button_Curve = new Button();

            button_Curve.Text = singleTemperatureParam.CurveButtonName;

            GlobalOption.Instance.SetFont_AdjustControlSize(button_Curve);

            new RowData(button_Curve)
            {
                Layout = singleTemperatureLayout
            };

            //------------------------------------------------
            singleTemperatureControl.Size = singleTemperatureLayout.PreferredContainerSize;

            return singleTemperatureControl;
        }

        private Control CreateCenterControl()
        {
            UserControl centerControl = new UserControl();
            centerControl.Font = GlobalOption.Instance.Font;

            GridLayout centerControlLayout = new GridLayout(centerControl, 1);
            centerControlLayout.SetMargins(0, 0, 0, 0);
            centerControlLayout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
            //------------------------------------------------
            foreach (SingleTemperatureControlParameter singleTemperatureParam in Parameter.TemperatureControlList)
            {
                // Rows are added in Parameter.TemperatureControlList order, which fixes the index
                // order of both box lists.
                new GridData(CreateSingleTemperatureControl(singleTemperatureParam), GridLayoutHAlignment.Left, GridLayoutVAlignment.Center)
                {
                    Layout = centerControlLayout
                };
            }
            centerControl.Size = centerControlLayout.PreferredContainerSize;
            return centerControl;
        }

        private Control CreateBottomControl()
        {
            // Always returned, even without a button, so the bottom slot of the border layout is
            // always filled; TabStop off keeps it out of the tab order.
            Control bottomControl = new Control() { TabStop = false };

            RowLayout bottomControlLayout = new RowLayout(bottomControl, Orientation.Horizontal);
            {
                bottomControlLayout.SetMargins(0, 0, 0, 0);
                bottomControlLayout.SetSpacing(0, 0);
                bottomControlLayout.RowLayoutAlignment = RowLayoutAlignment.Center;
            }

            // Only parameters marked IsGlobal get the Global button.
            if (Parameter.IsGlobal)
            {
                //
                //button_Global
                //
                Button button_Global = new Button();
                button_Global.Text = "Global";

                GlobalOption.Instance.SetFont_AdjustControlSize(button_Global);

                button_Global.Click += new System.EventHandler(this.buttonGlobal_Click);

                new RowData(button_Global)
                {
                    Layout = bottomControlLayout
                };
            }

            bottomControl.Size = bottomControlLayout.PreferredContainerSize;
            return bottomControl;
        }

        private void buttonGlobal_Click(object sender, EventArgs e)
        {
            // Raises CustomValueChanged with the current target texts as a List<string>, the same
            // form the CustomValue setter accepts.
            Invoke_Event_CustomValueChanged(this, CustomValue);
        }

        #endregion 控件初始化函数

        public void SetValueToBoard()
        {
            if (Parameter.HeadIdList == null)
            {
                return;
            }

            // Every head receives the same array, built from all target boxes in row order.
            foreach (int id in Parameter.HeadIdList)
            {
                // TargetValueArray is re-read and re-parsed on each iteration.
                Command_NormalDLL.TemperatureSet(id, TargetValueArray);
            }
        }

        public List<TextBox> TargetControlList { get { return _targetControlList; } }

        public List<Control> ActualControlList { get { return _actualControlList; } set { _actualControlList = value; } }

        /// <summary>
        /// Parses each target box after trimming, so "30" and " 45.5 " give {30, 45.5}, using
        /// float.Parse and the current culture. If any box fails to parse, the exception is logged
        /// and null is returned instead of a partial array.
        /// </summary>
        private float[] TargetValueArray
        {
            get
            {
                float[] temperatureArray = null;
                try
                {
                    List<float> temperatureList = new List<float>();
                    foreach (TextBox textbox in TargetControlList)
                    {
                        temperatureList.Add(float.Parse(textbox.Text.Trim()));
                    }
                    temperatureArray = temperatureList.ToArray();
                }
                catch (System.Exception ex)
                {
                    log.Error(ex);
                }
                return temperatureArray;
            }
        }

        private void buttonSetValue_Click(object sender, System.EventArgs e)
        {
            SetValueToBoard();
        }

        /// <summary>
        /// Created on first access from the parameter's colour label settings; Initialize_Layout
        /// makes that first access, so Parameter must already be set.
        /// </summary>
        public ColorLabelListControl ColorLabelListControl
        {
            get
            {
                if (_colorLabelListControl == null)
                {
                    _colorLabelListControl = new ColorLabelListControl(Parameter.ColorLabelListControlParameter);
                }
                return _colorLabelListControl;
            }
            set { _colorLabelListControl = value; }
        }

        public HeadParameter_Temperature Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container; child controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
