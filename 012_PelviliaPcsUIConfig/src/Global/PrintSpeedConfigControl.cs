/*
 * Shows three numeric editors for the low, middle and high print speeds inside a titled group box,
 * and writes every edit straight back through GlobalConfigDLL. Each editor and its label is
 * created lazily by a property the first time Initialize_Layout asks for it. At that point the
 * editor reads the allowed range and the current value for its mode, so the values shown are those
 * of the configuration when the control was built. Values are held as integers by the DLL and
 * shown divided by 1000 with two decimals, and each ValueChanged handler multiplies by 1000 again
 * before storing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.UI.Common;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class PrintSpeedConfigControl : UserControl
    {
        private log4net.ILog _log;

        private NumericUpDown _speedHigh_Control;
        private NumericUpDown _speedMiddle_Control;
        private NumericUpDown _speedLow_Control;
        private Label _speedLow_Label;
        private Label _speedMiddle_Label;
        private Label _speedHigh_Label;

        private IContainer components;

        public PrintSpeedConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        #region property
        /// <summary>
        /// The logger is created on first use and named after the declaring type of this getter,
        /// which is this control's full type name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (this._log == null)
                {
                    string loggerName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    this._log = log4net.LogManager.GetLogger(loggerName);
                }
                return this._log;
            }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// This runs after InitializeComponent and replaces its font before the child controls are
        /// created and laid out.
        /// </summary>
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        /// <summary>
        /// 布局
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox gb_Container = new GroupBox();
            gb_Container.Font = GlobalOption.Instance.Font;
            List<string> strL = new List<string>();
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print)); ;
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Speed));
            gb_Container.Text = LanguageResource.StringConnect(strL);
            // With two columns, the six GridData entries fill three rows of label then editor, in
            // low, middle, high order. Reordering these calls changes the rows.
            GridLayout gl_MainContainer = new GridLayout(gb_Container, 2);
            gl_MainContainer.SetSpacing(4, 4);
            gl_MainContainer.SetMargins(8, 8, 8, 8);
            new GridData(this.SpeedLow_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gl_MainContainer;
            new GridData(this.SpeedLow_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gl_MainContainer;
            new GridData(this.SpeedMiddle_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gl_MainContainer;
            new GridData(this.SpeedMiddle_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gl_MainContainer;
            new GridData(this.SpeedHigh_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gl_MainContainer;
            new GridData(this.SpeedHigh_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gl_MainContainer;
            // The group box gets the grid's preferred client size, and the control takes the box's
            // outer size so the border and caption fit. Dock Fill then keeps the box matched to
            // the control if the control is resized.
            gb_Container.ClientSize = gl_MainContainer.PreferredContainerSize;
            this.Size = gb_Container.Size;
            gb_Container.Dock = DockStyle.Fill;
            this.Controls.Add(gb_Container);
        }
        #endregion

        #region private control event
        private NumericUpDown SpeedHigh_Control
        {
            get
            {
                if (this._speedHigh_Control == null)
                {
                    this._speedHigh_Control = new NumericUpDown();
                    // Range and value share one scale: a stored 12500 becomes 12.5 and is shown as
                    // 12.50. Minimum and Maximum are set before the value, so the initial value is
                    // applied against the real range rather than the default 0 to 100.
                    this._speedHigh_Control.DecimalPlaces = 2;
                    this._speedHigh_Control.Minimum = (decimal)(GlobalConfigDLL.SpeedValue_SpeedMin_Get() / 1000.0f);
                    this._speedHigh_Control.Maximum = (decimal)(GlobalConfigDLL.SpeedValue_SpeedMax_Get() / 1000.0f);
                    this._speedHigh_Control.TextAlign = HorizontalAlignment.Center;
                    int speedValue = GlobalConfigDLL.SpeedValue_Selected_Get(EPrintSpeedMode.High);
                    StaticHelper.NumericUpDown_SetValue(this._speedHigh_Control, (decimal)(speedValue / 1000.0f));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._speedHigh_Control);
                    // The handler is attached only after the initial value is set, so loading the
                    // value does not write it back to the configuration.
                    this._speedHigh_Control.ValueChanged += _speedHigh_Control_ValueChanged;
                    // The widening comes after the font adjustment, so the extra 30 pixels are
                    // added to the adjusted width.
                    this._speedHigh_Control.Width = this._speedHigh_Control.Width + 30;
                }
                return this._speedHigh_Control;
            }
        }

        /// <summary>
        /// Converts back to the stored integer scale: 12.50 × 1000 gives 12500, and the cast to int
        /// drops any fraction that remains.
        /// </summary>
        void _speedHigh_Control_ValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.SpeedValue_Selected_Set(EPrintSpeedMode.High, (int)(this.SpeedHigh_Control.Value * 1000));
        }

        /// <summary>
        /// Built the same way as SpeedHigh_Control, but it reads and writes the Middle mode.
        /// </summary>
        private NumericUpDown SpeedMiddle_Control
        {
            get
            {
                if (this._speedMiddle_Control == null)
                {
                    this._speedMiddle_Control = new NumericUpDown();
                    this._speedMiddle_Control.DecimalPlaces = 2;
                    this._speedMiddle_Control.Minimum = (decimal)(GlobalConfigDLL.SpeedValue_SpeedMin_Get() / 1000.0f);
                    this._speedMiddle_Control.Maximum = (decimal)(GlobalConfigDLL.SpeedValue_SpeedMax_Get() / 1000.0f);
                    this._speedMiddle_Control.TextAlign = HorizontalAlignment.Center;
                    int speedValue = GlobalConfigDLL.SpeedValue_Selected_Get(EPrintSpeedMode.Middle);
                    StaticHelper.NumericUpDown_SetValue(this._speedMiddle_Control, (decimal)(speedValue / 1000.0f));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._speedMiddle_Control);
                    this._speedMiddle_Control.ValueChanged += _speedMiddle_Control_ValueChanged;
                    this._speedMiddle_Control.Width = this._speedMiddle_Control.Width + 30;
                }
                return this._speedMiddle_Control;
            }
        }

        /// <summary>
        /// Stores the middle speed in the same ×1000 integer scale as the high handler.
        /// </summary>
        void _speedMiddle_Control_ValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.SpeedValue_Selected_Set(EPrintSpeedMode.Middle, (int)(this.SpeedMiddle_Control.Value * 1000));
        }

        /// <summary>
        /// Built the same way as SpeedHigh_Control, but it reads and writes the Low mode.
        /// </summary>
        private NumericUpDown SpeedLow_Control
        {
            get
            {
                if (this._speedLow_Control == null)
                {
                    this._speedLow_Control = new NumericUpDown();
                    this._speedLow_Control.DecimalPlaces = 2;
                    this._speedLow_Control.Minimum = (decimal)(GlobalConfigDLL.SpeedValue_SpeedMin_Get() / 1000.0f);
                    this._speedLow_Control.Maximum = (decimal)(GlobalConfigDLL.SpeedValue_SpeedMax_Get() / 1000.0f);
                    this._speedLow_Control.TextAlign = HorizontalAlignment.Center;
                    int speedValue = GlobalConfigDLL.SpeedValue_Selected_Get(EPrintSpeedMode.Low);
                    StaticHelper.NumericUpDown_SetValue(this._speedLow_Control, (decimal)(speedValue / 1000.0f));
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._speedLow_Control);
                    this._speedLow_Control.ValueChanged += _speedLow_Control_ValueChanged;
                    this._speedLow_Control.Width = this._speedLow_Control.Width + 30;
                }
                return this._speedLow_Control;
            }
        }

        void _speedLow_Control_ValueChanged(object sender, EventArgs e)
        {
            GlobalConfigDLL.SpeedValue_Selected_Set(EPrintSpeedMode.Low, (int)(this.SpeedLow_Control.Value * 1000));
        }

        /// <summary>
        /// The label text is the localized level name followed by a fixed unit suffix. The label is
        /// sized to the global font so its grid column fits the text.
        /// </summary>
        private Label SpeedLow_Label
        {
            get
            {
                if (this._speedLow_Label == null)
                {
                    this._speedLow_Label = new Label();
                    this._speedLow_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low) + "(KHZ)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._speedLow_Label);
                }
                return this._speedLow_Label;
            }
        }

        private Label SpeedMiddle_Label
        {
            get
            {
                if (this._speedMiddle_Label == null)
                {
                    this._speedMiddle_Label = new Label();
                    this._speedMiddle_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Middle) + "(KHZ)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._speedMiddle_Label);
                }
                return this._speedMiddle_Label;
            }
        }

        private Label SpeedHigh_Label
        {
            get
            {
                if (this._speedHigh_Label == null)
                {
                    this._speedHigh_Label = new Label();
                    this._speedHigh_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High) + "(KHZ)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._speedHigh_Label);
                }
                return this._speedHigh_Label;
            }
        }
        #endregion

        /// <summary>
        /// The designer container is released only on explicit disposal. The group box and editors
        /// are children of this control and are disposed by the base class.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
