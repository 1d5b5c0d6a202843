/*
 * Wraps one PwcOperationControl_Spit, created on first access, in a single-column layout and
 * exposes it at this level. SPWCSpitParam reads and writes straight through to the inner control.
 * The inner control's Event_DataChanged is re-raised as Event_PWCSpitParam_Changed with this
 * control as sender, so owners do not need to reach the inner control.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.UI.Config.PWC.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC
{
    public class PWCAutoCleanControl_Spit : System.Windows.Forms.UserControl
    {
        #region Var
        private ILog _log;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Initialize
        /// <summary>
        /// InitializeComponent runs first so the components container exists and font auto-scaling
        /// is set before Initialize lays out the inner control.
        /// </summary>
        public PWCAutoCleanControl_Spit()
        {
            InitializeComponent();


            Initialize();
        }

        /// <summary>
        /// Created on first use; the logger is named after the declaring type.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    var sn = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(sn);
                }
                return _log;
            }
        }

        void Initialize()
        {
            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }
        #endregion

        /// <summary>
        /// The inner control fills the single column, and this control takes the layout's preferred
        /// size. Reading the property here is what creates the inner control.
        /// </summary>
        void Initialize_Layout()
        {
            var gl = new GridLayout(this, 1);
            gl.SetSpacing(4, 4);



            new GridData(PwcOperationControl_Spit, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gl };
            this.Size = gl.PreferredContainerSize;
        }

        #region SPit
        /// <summary>
        /// The DataChanged subscription is made once, when the inner control is created, so
        /// forwarding works whichever access comes first.
        /// </summary>
        public PwcOperationControl_Spit PwcOperationControl_Spit
        {
            get
            {
                if (_pwcOperationControl_Spit == null)
                {
                    _pwcOperationControl_Spit = new Tools.PwcOperationControl_Spit();
                    _pwcOperationControl_Spit.Event_DataChanged += _pwcOperationControl_Spit_Event_DataChanged;
                }
                return _pwcOperationControl_Spit;
            }
        }
        Tools.PwcOperationControl_Spit _pwcOperationControl_Spit;

        private void _pwcOperationControl_Spit_Event_DataChanged(object sender, EventArgs e)
        {
            Invoke_Event_PWCSpitParam_Changed();
        }




        /// <summary>
        /// Keeps no copy of its own: the value always comes from, or goes to, the inner control.
        /// </summary>
        public SPWCSpitParam SPWCSpitParam
        {
            get
            {
                return PwcOperationControl_Spit.SPWCSpitParam;
            }
            set
            {
                PwcOperationControl_Spit.SPWCSpitParam = value;
            }
        }





        /// <summary>
        /// 喷射参数改变
        /// </summary>
        public event EventHandler Event_PWCSpitParam_Changed;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        void Invoke_Event_PWCSpitParam_Changed()
        {
            if (Event_PWCSpitParam_Changed != null)
            {
                Event_PWCSpitParam_Changed(this, EventArgs.Empty);
            }
        }
        #endregion



        /// <summary>
        /// Releases the components container created in InitializeComponent before the base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
