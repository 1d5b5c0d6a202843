/*
 * A WinForms panel with two buttons, each sending a fixed test pattern to the shared print queue.
 * Initialize_Layout creates both buttons lazily through their getters as it adds them to a
 * one-column grid, in the order Test then Horizontal Ladder, each set to fill its cell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using log4net;

using Pelvilia.Common.UI.Layout;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationControl_Debug : UserControl
    {
        private IContainer components = null;

        private ILog _log = null;
        /// <summary>
        /// Created on first access and named after the declaring type, which is found by
        /// reflection.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null) { string objName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(objName); }
                return _log;
            }
        }

        public CalibrationControl_Debug()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            // This replaces the Font scaling set by InitializeComponent, so the grid's computed
            // size is not rescaled.
            AutoScaleMode = AutoScaleMode.None;
            this.Load += new EventHandler(CalibrationControl_Debug_Load);
            this.Disposed += new EventHandler(CalibrationControl_Debug_Disposed);

            Initialize_Layout();
        }

        void CalibrationControl_Debug_Disposed(object sender, EventArgs e)
        {
            
        }

        void CalibrationControl_Debug_Load(object sender, EventArgs e)
        {
           
        }

        private void Initialize_Layout()
        {
            // One column, so each button added takes its own row.
            GridLayout layout = new GridLayout(this, 1);
            layout.SetSpacing(4, 4);

            new GridData(Button_Test, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true) { Layout = layout };
            new GridData(Button_HorizontalLadder, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true) { Layout = layout };

            // The size is taken after both buttons are registered.
            Size = layout.PreferredContainerSize;
        }


        #region HorizontalLadder
        /// <summary>
        /// Unlike the Test button, this caption is a fixed English string rather than a localized
        /// resource.
        /// </summary>
        public Button Button_HorizontalLadder
        {
            get
            {
                if (_button_HorizontalLadder == null)
                {
                    _button_HorizontalLadder = new Button();
                    _button_HorizontalLadder.Text = "Horizontal Ladder";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_HorizontalLadder);
                    _button_HorizontalLadder.Click += new EventHandler(_button_HorizontalLadder_Click);
                }
                return _button_HorizontalLadder;
            }
        }
        private Button _button_HorizontalLadder = null;

        /// <summary>
        /// The pattern type is fixed, so no parameters are needed.
        /// </summary>
        void _button_HorizontalLadder_Click(object sender, EventArgs e)
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Test_HorizontalLadder);
        }
        #endregion

        #region Test
        public Button Button_Test
        {
            get
            {
                if (_button_Test == null)
                {
                    _button_Test = new Button();
                    _button_Test.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Test);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Test);
                    _button_Test.Click += new EventHandler(_button_Test_Click);
                }
                return _button_Test;
            }
        }
        private Button _button_Test = null;

        /// <summary>
        /// This sends the plain test pattern, which is separate from the horizontal ladder pattern.
        /// </summary>
        void _button_Test_Click(object sender, EventArgs e)
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Test);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize replaces this Font scaling with None straight after the constructor calls
        /// this method.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
