/*
 * A panel with a single print button that queues the nozzle-abandon calibration pattern. The
 * constructor sets the global font and a fixed scale mode, then lays the button out on a
 * two-column grid and sizes the control to the grid's preferred size. The button is built the
 * first time Button_Print is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;

using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Calibration;

namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class NozzleAbandonControl_Print : UserControl
    {
        #region [Field.Declaration]
        /// <summary>
        /// Backing field for the log property, which creates the logger on first read.
        /// </summary>
        private ILog _log = null;

        private Button _button_Print = null;
        #endregion

        #region [Constructor.Method]
        public NozzleAbandonControl_Print()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the designer's Font scaling is replaced by
            // AutoScaleMode.None and the global font.
            this.Initialize();
        }//NozzleAbandonControl_Print()
        #endregion

        #region [Private.Property]
        /// <summary>
        /// Creates a logger named after the declaring type's full name on first read and caches it.
        /// </summary>
        private ILog log
        {
            get 
            {
                if (this._log == null)
                {
                    string name = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(name);
                }
                return this._log; 
            }
        }//log
        #endregion

        #region [Private.Method]
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            //
            this.Load += this.NozzleAbandonControl_Print_Load;
            this.Disposed += this.NozzleAbandonControl_Print_Disposed;
            //
            this.Initialize_Layout();
        }//Initialize()
        private void NozzleAbandonControl_Print_Disposed(object sender, EventArgs e)
        {

        }//NozzleAbandonControl_Print_Disposed(...)
        private void NozzleAbandonControl_Print_Load(object sender, EventArgs e)
        {

        }//NozzleAbandonControl_Print_Load(...)
        /// <summary>
        /// The button spans both grid columns and is right-aligned. The control's size is set from
        /// the grid's preferred size after the button is attached.
        /// </summary>
        private void Initialize_Layout()
        {
            var gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            //
            var gpControl = new GridData(this.Button_Print, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, false, false, 2, 1);
            gpControl.Layout = gridLayout;
            //
            this.Size = gridLayout.PreferredContainerSize;
        }//Initialize_Layout()
        #endregion

        #region [Public.Property]
        /// <summary>
        /// Built once on first read with localized text. It is sized after the text is set, and its
        /// click handler is wired when it is created.
        /// </summary>
        public Button Button_Print
        {
            get
            {
                if (this._button_Print == null)
                {
                    this._button_Print = new Button();
                    this._button_Print.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print);
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Print);
                    //
                    this._button_Print.Click += this._button_Print_Click;
                }
                return this._button_Print;
            }
        }//Button_Print
        /// <summary>
        /// Asks the shared PrintQueueManager to print the nozzle-abandon pattern.
        /// </summary>
        private void _button_Print_Click(object sender, EventArgs e)
        {
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_NozzleAbandon);
        }//_button_Print_Click(...)
        #endregion
    }
}
