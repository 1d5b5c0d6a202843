/*
 * Builds the temperature settings panel: a vertical stack of ModuleControl_Temperature panels, one
 * per module parameter, with an optional Set button strip below. A value change in any module is
 * handed to every module through CustomValueChangeArgs, which lets each module copy the value into
 * its other heads. Pressing Set writes the modules to the board in order; the first failure is
 * logged and its message shown in a message box. The whole layout is built inside the constructor
 * from Parameter, so the parameter object must be complete when passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.HeadSetting;
using log4net;
using System.Reflection;
namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class SettingControl_Temperature : UserControl
    {
        private ILog _log = null;
        
        SettingParameter_Temperature _parameter = null;

        private System.ComponentModel.IContainer components = null;

        public SettingControl_Temperature(SettingParameter_Temperature param)
        {
            InitializeComponent();

            Parameter = param;

            Initialize();
        }

        /// <summary>
        /// Created on first use; GetCurrentMethod inside this getter resolves to
        /// SettingControl_Temperature, so the logger is named after that type's full name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string loggerName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            // Overrides the Font scaling mode set by InitializeComponent so the sizes computed by
            // the layouts are kept as set.
            AutoScaleMode = AutoScaleMode.None;

            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
            layout.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);

            new BorderData(CreateCenterControl(), BorderLayoutPosition.Center).Layout = layout;

            // When ShowButton_Set is false there is no bottom region, so this control offers no
            // way to trigger buttonSet_Click, and the size covers only the module stack.
            if (Parameter.ShowButton_Set)
            {
                new BorderData(CreateBottomControl(), BorderLayoutPosition.Bottom).Layout = layout;
            }
            
            Size = layout.PreferredContainerSize;
        }


        private Control CreateCenterControl()
        {
            UserControl ctrl = new UserControl();
            ctrl.Font = GlobalOption.Instance.Font;

            RowLayout layout = new RowLayout(ctrl, Orientation.Vertical);
            layout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);


            // A null ModuleParamList leaves the center panel and ModuleControlList empty; an empty
            // list gives the same result.
            if (Parameter.ModuleParamList != null)
            {
                foreach (ModuleParameter_Temperature mp in Parameter.ModuleParamList)
                {
                    ModuleControl_Temperature mc = new ModuleControl_Temperature(mp);
                    ModuleControlList.Add(mc);
                    mc.Event_CustomValueChanged += new EventHandler<CustomValueChangeArgs>(control_Event_CustomValueChanged);

                    new RowData(mc).Layout = layout;
                }
            }
           
            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        /// <summary>
        /// Every module, including the one that raised the change, receives the same args; inside
        /// each module only the head named by e.Sender is skipped.
        /// </summary>
        void control_Event_CustomValueChanged(object sender, CustomValueChangeArgs e)
        {
            foreach (ModuleControl_Temperature mtc in ModuleControlList)
            {
                mtc.CustomValueChangeArgs = e;
            }
        }

        private Control CreateBottomControl()
        {
            UserControl ctrl = new UserControl();
            ctrl.Font = GlobalOption.Instance.Font;

            RowLayout layout = new RowLayout(ctrl, Orientation.Horizontal);
            // Left and right margins match the outer layout's, while top and bottom are zero; End
            // alignment places the button at the far end of the row.
            layout.SetMargins(Parameter.Margins.Left,Parameter.Margins.Right,0, 0);
            layout.SetSpacing(0, 0);
            layout.RowLayoutAlignment = RowLayoutAlignment.End;
            

            Button button_set = new Button();
            button_set.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set);
            GlobalOption.Instance.SetFont_AdjustControlSize(button_set);
            button_set.Click += new EventHandler(buttonSet_Click);
            new RowData(button_set).Layout = layout;

            ctrl.Size = layout.PreferredContainerSize;
            return ctrl;
        }

        public List<ModuleControl_Temperature> ModuleControlList
        {
            get { return _moduleControlList; }
            set { _moduleControlList = value; }
        }
        List<ModuleControl_Temperature> _moduleControlList = new List<ModuleControl_Temperature>();

        void buttonSet_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs on the UI thread. The first exception stops the remaining modules from
                // being written; it is logged and shown to the operator.
                foreach (ModuleControl_Temperature mtc in ModuleControlList)
                {
                    mtc.SetValueToBoard();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Shown with this control as owner, so the message box stays in front of the
                // settings window.
                MessageBox.Show(this, ex.Message, "Tip");
            }
            
        }

        public SettingParameter_Temperature Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        #region Archor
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
        #endregion Archor
    }
}
