/*
 * Edits pulse-width values for a set of heads inside a group box. A color-label strip sits on top,
 * a two-column grid of name labels and text boxes fills the center, and an optional Global button
 * sits at the bottom. Construction stores the parameter, builds the layout, which fills
 * PulseControlList in PulseNameList order, and then loads the current widths from the device as
 * one float array per head, joined in HeadIdList order. CustomValue exchanges the text box
 * contents as a list of strings, and the Global button raises the change event with that list.
 * SetValueToBoard parses every box to a float and writes the array to each head.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Common.UI.Layout;
using System.Drawing;
using System.Reflection;

namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class HeadControl_Pulse : CustomValueExchange_UserControl
    {
        #region 构造和初始化

        public HeadControl_Pulse(HeadParameter_Pulse parameter)
        {
            InitializeComponent();
            // Stored before Initialize because both the layout and the initial value load read it.
            this.Parameter = parameter;
            Initialize();
        }

        /// <summary>
        /// Created on first use; the logger is named after the declaring type's full name, which is
        /// this class.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    String typeName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            //窗体加载事件
            this.Load += new EventHandler(HeadControl_Pulse_Load);
            //窗体关闭事件
            this.Disposed += new EventHandler(HeadControl_Pulse_Disposed);

            // Layout must run first, because it creates the text boxes that
            // Initialize_ControlValue fills.
            Initialize_Layout();

            Initialize_ControlValue();
        }


        #endregion

        #region ICustomValueExchange 成员
        public override object CustomValue
        {
            get
            {
                // Returns a new list of the raw, unparsed texts, one entry for each text box in
                // control order.
                List<String> list = new List<string>();
                foreach (TextBox textBox in this.PulseControlList)
                {
                    list.Add(textBox.Text);
                }
                return list;
            }
            set
            {
                // Anything that is not a List<string>, including null, is logged and ignored.
                List<String> valueList = value as List<String>;
                if (valueList == null)
                {
                    log.Error("(valueList == null)");
                    return;
                }
                // Copies by index up to the shorter length, and null or empty entries leave the
                // matching box unchanged; e.g. three boxes and {"1.5", "", "2.0", "9"} set boxes 0
                // and 2 only.
                for (int i = 0; i < this.PulseControlList.Count && i < valueList.Count; i++)
                {
                    if (!String.IsNullOrEmpty(valueList[i]))
                    {
                        this.PulseControlList[i].Text = valueList[i];
                    }
                }
            }
        }
        #endregion

        #region 窗体关闭和加载
        private void HeadControl_Pulse_Disposed(object sender, EventArgs e)
        {
            //窗体加载事件
            this.Load -= new EventHandler(HeadControl_Pulse_Load);
            //窗体关闭事件
            this.Disposed -= new EventHandler(HeadControl_Pulse_Disposed);
        }

        private void HeadControl_Pulse_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 控件中显示初始值
        //更新控件的值
        private void Initialize_ControlValue()
        {
            // Without head ids, the boxes keep their current text.
            if (this.Parameter.HeadIdList == null)
            {
                return;
            }
            List<float> floatList = new List<float>();
            bool ret;
            float[] floatArray;
            foreach (int headId in this.Parameter.HeadIdList)
            {
                // A failed read for any head ends the whole load before any box is filled,
                // including boxes for heads that were read earlier.
                ret = Command_NormalDLL.PulseWidth_Get(headId, out floatArray);
                if (!ret)
                {
                    return;
                }
                // Arrays are joined in head order, so box i maps to the i-th value across all
                // heads.
                floatList.AddRange(floatArray);
            }

            // Only min(values, boxes) boxes are filled; e.g. two heads returning 4 values each
            // against 6 boxes fill all 6 and drop the last 2 values. Each value is shown with two
            // decimals, so 1.5 appears as 1.50.
            int count = Math.Min(floatList.Count, this.PulseControlList.Count);
            for (int i = 0; i < count; i++)
            {
                this.PulseControlList[i].Text = floatList[i].ToString("F2");
            }

        }
        #endregion

        #region 布局初始化
        private void Initialize_Layout()
        {
            GroupBox groupbox_Pulse = new GroupBox();

            groupbox_Pulse.Font = GlobalOption.Instance.Font;
            groupbox_Pulse.TabStop = false;
            groupbox_Pulse.Text = this.Parameter.Name;
            // The group box is the layout container, and its top, center and bottom regions hold
            // the color strip, the editor grid and the button row.
            BorderLayout topBorderLayout = new BorderLayout(groupbox_Pulse);
            topBorderLayout.SetSpacing(this.Parameter.Spacing.Width, this.Parameter.Spacing.Height);
            topBorderLayout.SetMargins(this.Parameter.Margins.Left, this.Parameter.Margins.Right, this.Parameter.Margins.Top, this.Parameter.Margins.Bottom);

            // Reading ColorLabelListControl here creates it on first access from the parameter's
            // color label settings.
            new BorderData(this.ColorLabelListControl, BorderLayoutPosition.Top) { Layout = topBorderLayout };
            new BorderData(this.CreateCenterControl(), BorderLayoutPosition.Center) { Layout = topBorderLayout };
            new BorderData(this.CreateBottomControl(), BorderLayoutPosition.Bottom) { Layout = topBorderLayout };

            // The group box and this control both take the preferred size, so the control is
            // exactly as large as its contents.
            Size outerSize = topBorderLayout.PreferredContainerSize;
            groupbox_Pulse.Size = outerSize;
            this.Size = outerSize;
            this.Controls.Add(groupbox_Pulse);
        }

        private Control CreateCenterControl()
        {
            UserControl container = new UserControl();
            container.Font = GlobalOption.Instance.Font;
            // Two columns, so each name label shares a row with its text box.
            GridLayout centerGridLayout = new GridLayout(container, 2);
            centerGridLayout.SetMargins(0, 0, 0, 0);
            centerGridLayout.SetSpacing(this.Parameter.Spacing.Width, this.Parameter.Spacing.Height);

            // One text box per name is added to PulseControlList in this order, which fixes the
            // index mapping used by CustomValue, the device load and the device write.
            foreach (String name in this.Parameter.PulseNameList)
            {
                Label label = new Label();
                label.Text = name;
                label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                GlobalOption.Instance.SetFont_AdjustControlSize(label);
                new GridData(label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = centerGridLayout };
                TextBox textBox = new TextBox();
                this.PulseControlList.Add(textBox);
                GlobalOption.Instance.SetFont_AdjustControlSize(textBox);
                // Only the width is forced; the height stays as the font adjustment set it.
                textBox.Width = this.Parameter.PulseValueControlSize.Width;
                new GridData(textBox, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = centerGridLayout };
            }

            container.Size = centerGridLayout.PreferredContainerSize;
            return container;
        }

        public List<TextBox> PulseValueControlList
        {
            get { return _pulseValueControlList; }
            set { _pulseValueControlList = value; }
        }

        private Control CreateBottomControl()
        {
            UserControl container = new UserControl();
            container.Font = GlobalOption.Instance.Font;
            RowLayout centerRowLayout = new RowLayout(container, System.Windows.Forms.Orientation.Horizontal);
            centerRowLayout.SetMargins(0, 0, 0, 0);
            centerRowLayout.SetSpacing(0, 0);
            centerRowLayout.RowLayoutAlignment = RowLayoutAlignment.Center;

            // Only a global instance gets the button; otherwise the container stays empty and is
            // taken out of the tab order.
            if (this.Parameter.IsGlobal)
            {
                Button button = new Button();
                button.Text = "Global";
                GlobalOption.Instance.SetFont_AdjustControlSize(button);
                button.Click += new EventHandler(buttonGlobal_Click);
                // The fixed 100x20 size is set after the font adjustment, so it replaces the
                // adjusted size.
                button.Size = new System.Drawing.Size(100, 20);
                new RowData(button) { Layout = centerRowLayout };
            }
            else
            {
                container.TabStop = false;
            }

            container.Size = centerRowLayout.PreferredContainerSize;
            return container;
        }

        void buttonGlobal_Click(object sender, EventArgs e)
        {
            // Sends the current texts to subscribers, not parsed floats, with this control as both
            // the event sender and the source in the args.
            Invoke_Event_CustomValueChanged(this, this.CustomValue);
        }

        public List<TextBox> PulseControlList
        {
            get { return _pulseControlList; }
        }
        #endregion

        #region 获取控件值
        /// <summary>
        /// Parses each trimmed text as a float in box order, using the current culture's number
        /// format. On the first failure it focuses and selects the bad box, shows the parse message
        /// and throws ApplicationException, so callers get either a full array or an exception.
        /// </summary>
        private float[] PulseValueArray
        {
            get
            {
                List<float> list = new List<float>();
                foreach (TextBox textBox in this.PulseControlList)
                {
                    try
                    {
                        float value = float.Parse(textBox.Text.Trim());
                        list.Add(value);
                    }
                    catch (Exception ex)
                    {
                        textBox.Focus();
                        textBox.SelectAll();
                        MessageBox.Show(this, ex.Message, "Tip");
                        throw new ApplicationException("Parse string to float value failure.");
                    }
                }
                return list.ToArray();
            }
        }
        #endregion

        #region 数据传输
        /// <summary>
        /// 从界面控件读取数据，并设置到设备中
        /// </summary>
        public void SetValueToBoard()
        {
            // With no head ids, nothing is written.
            if (this.Parameter.HeadIdList == null)
            {
                return;
            }
            foreach (int headId in this.Parameter.HeadIdList)
            {
                // PulseValueArray is rebuilt for each head, so parsing runs once per head. A parse
                // failure stops the loop and the exception reaches the caller, and heads earlier
                // in the loop have already been written.
                Command_NormalDLL.PulseWidthSet(headId, this.PulseValueArray);
            }
        }
        #endregion

        #region Code Lib
        /// <summary>
        /// Built on first read from the parameter's color label settings. The layout uses whichever
        /// instance exists when Initialize_Layout runs.
        /// </summary>
        public ColorLabelListControl ColorLabelListControl
        {
            get
            {
                if (_colorLabelListControl == null)
                {
                    _colorLabelListControl = new ColorLabelListControl(this.Parameter.ColorLabelListControlParameter);
                }
                return _colorLabelListControl;
            }
            set { _colorLabelListControl = value; }
        }
        public HeadParameter_Pulse Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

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
        private log4net.ILog _log = null;
        #endregion

        private ColorLabelListControl _colorLabelListControl = null;
        private HeadParameter_Pulse _parameter = null;
        private List<System.Windows.Forms.TextBox> _pulseValueControlList = new List<TextBox>();
        /// <summary>
        /// Filled by CreateCenterControl in PulseNameList order; box i holds pulse value i.
        /// </summary>
        private List<System.Windows.Forms.TextBox> _pulseControlList = new List<TextBox>();

    }
}
