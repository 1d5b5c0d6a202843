/*
 * Provides an editor for the millisecond duration of a wait step: one label and one NumericUpDown
 * placed by a GridLayout, with the value exposed both as Duration_ms and as an SPWCWaitParam. Both
 * child controls are created lazily on first property access, which happens while the constructor
 * lays them out, and the control then takes the layout's preferred size.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class PwcOperationControl_Wait : UserControl
    {
        /// <summary>
        /// Builds the logger on first use; GetCurrentMethod here returns this getter, so
        /// DeclaringType is this class and the logger is named after its full type name.
        /// </summary>
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }
        private static ILog _log;

        /// <summary>
        /// InitializeComponent runs first, creating the components container that Dispose releases,
        /// before Initialize applies the font and builds the layout.
        /// </summary>
        public PwcOperationControl_Wait()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            // Assigned before Initialize_Layout, which is where the child controls are first
            // created and registered.
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);

            new GridData(this.Wait_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };
            new GridData(this.Wait_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 1, 1) { Layout = layout };

            // Read only after both GridData entries are registered, so the size covers the label
            // and the spin box.
            this.Size = layout.PreferredContainerSize;
        }

        //等待/Wait
        private Label _wait_Label;
        public Label Wait_Label
        {
            get
            {
                if (_wait_Label == null)
                {
                    _wait_Label = new Label();
                    // The text is fixed at first access: the localized word plus a literal (ms)
                    // unit suffix.
                    _wait_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Wait) + "(ms)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_wait_Label);
                }
                return _wait_Label;
            }
        }

        private NumericUpDown _wait_Control;
        public NumericUpDown Wait_Control
        {
            get
            {
                if (_wait_Control == null)
                {
                    _wait_Control = new NumericUpDown();
                    _wait_Control.TextAlign = HorizontalAlignment.Center;
                    // The range 10 to 60000 keeps every value non-negative and well inside uint,
                    // so the cast in Duration_ms cannot go out of range.
                    _wait_Control.Minimum = 10;
                    _wait_Control.Maximum = 60000;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_wait_Control);
                    // The default of 1000 ms is applied after the range is set, so it lies inside
                    // 10 to 60000.
                    StaticHelper.NumericUpDown_SetValue(_wait_Control, 1000);
                }
                return _wait_Control;
            }
        }

        public uint Duration_ms
        {
            get
            {
                // With DecimalPlaces left at its default, the decimal Value is cast to whole
                // milliseconds.
                return (uint)Wait_Control.Value;
            }
            set
            {
                StaticHelper.NumericUpDown_SetValue(Wait_Control, value);
            }
        }

        public SPWCWaitParam SPWCWaitParam
        {
            get
            {
                // A new SPWCWaitParam is built on every read and carries only duration_ms; the
                // setter likewise reads only that field.
                SPWCWaitParam sPWCWaitParam = new SPWCWaitParam();
                sPWCWaitParam.duration_ms = Duration_ms;
                return sPWCWaitParam;
            }
            set
            {
                Duration_ms = value.duration_ms;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called with disposing true; base.Dispose
            // then handles the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This only creates the components container and sets font-based autoscaling; every
        /// visible child is built lazily by the properties instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
