/*
 * A fixed-size tool window titled Thread Status Monitor that hosts one CustomThreadStatusControl.
 * It is centered on its parent, has no taskbar entry and no maximize or minimize buttons. Its size
 * comes from a one-column grid wrapped around the monitor control.
 */
using log4net;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.Other
{
    public partial class CustomThreadStatusForm : Form
    {
        #region member var
        ILog _log;
        #endregion

        #region constructor
        public CustomThreadStatusForm()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region prop
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }

                return _log;
            }
        }
        #endregion

        #region override
        #endregion

        private void Initialize()
        {
            // Initialize runs after InitializeComponent, so this title replaces the designer text.
            this.Text = @"Thread Status Monitor";

            {
                this.ShowInTaskbar = false;
            }
            this.StartPosition = FormStartPosition.CenterParent;
            // 禁止最大化 最小化
            {
                this.MaximizeBox = false;
                this.MinimizeBox = false;
            }
            // 禁止调整大小
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout layout_Root = new GridLayout(this, (int)1);
            {
                layout_Root.SetSpacing(4, 4);
                layout_Root.SetMargins(8, 8, 8, 8);

                // The monitor control computes its own size in its constructor. The form's
                // preferred size is built from that size plus the 8-pixel margins.
                new GridData(this.CustomThreadStatusControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, false, false).Layout = layout_Root;
            }
            this.Size = layout_Root.PreferredContainerSize;
        }

        #region control
        /// <summary>
        /// Created on first access during layout and then added to the form as its only child.
        /// </summary>
        CustomThreadStatusControl _customThreadStatusControl;
        public CustomThreadStatusControl CustomThreadStatusControl
        {
            get
            {
                if (_customThreadStatusControl == null)
                {
                    _customThreadStatusControl = new CustomThreadStatusControl();
                }

                return _customThreadStatusControl;
            }
        }
        #endregion
    }
}
