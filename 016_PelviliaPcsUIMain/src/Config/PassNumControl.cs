/*
 * Lets the user set the pass number of the job selected in JobElementListManager. On Load, the
 * control subscribes to the manager's selection event and takes the current selection. Each
 * selection change is posted through BeginInvoke_Custom to the SelectedJobElement setter, which
 * refills the list from GlobalConfigDLL for the job's X and Y resolution and selects the job's
 * pass number. A user choice writes PassNum into that same job and then calls the manager's
 * RefreshSelectedJobElement. The Disposed handler drops the subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// Pass number of the selected job, chosen from the pass numbers the configuration supports for
    /// the job's X and Y resolution. Empty and disabled while no job is selected or none is offered.
    /// </summary>
    public class PassNumControl : UserControl
    {
        Label _passNum_Label = null;
        ComboBoxEx _passNum_Control = null;
        /// <summary>
        /// This is the job the list was filled for and that a choice writes into; it is null while
        /// no job is selected.
        /// </summary>
        PrintJobElement _selectedJobElement = null;
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string logName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logName);
                }
                return _log;
            }
        }
        private System.ComponentModel.IContainer components = null;

        public PassNumControl()
        {
            InitializeComponent();
            Initialize();
        }

        void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Load += PassNumControl_Load;
            // Disposed removes the handler from the manager's Instance, which would otherwise keep
            // referring to this control after it is gone.
            this.Disposed += PassNumControl_Disposed;
            Initialize_Layout();
        }

        void PassNumControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= Instance_Event_SelectedJobElementChanged;
        }

        /// <summary>
        /// Subscribes on Load, then takes the current selection, which raised no event here.
        /// </summary>
        void PassNumControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += Instance_Event_SelectedJobElementChanged;
            SelectedJobElement = JobElementListManager.Instance.SelectedJobElement;
        }

        void Instance_Event_SelectedJobElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // Only the first job of the selection is used, and a null or empty selection clears
            // the control. The job is picked here, so the posted delegate uses the selection as it
            // was when the event arrived.
            PrintJobElement job = (e.SelectedJobElement != null && e.SelectedJobElement.Count > 0) ? e.SelectedJobElement[0] : null;
            MethodInvoker method = delegate
            {
                SelectedJobElement = job;
            };
            this.BeginInvoke_Custom(method);
        }

        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            new GridData(PassNum_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new GridData(PassNum_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// Reloads the list for the job. The handler is detached meanwhile, so loading the job's
        /// own pass number does not write it back.
        /// </summary>
        public PrintJobElement SelectedJobElement
        {
            get { return _selectedJobElement; }
            set
            {
                _selectedJobElement = value;

                // Removing the handler before adding it also keeps it from being attached twice
                // over repeated sets, since removing a handler that is not attached does nothing.
                PassNum_Control.SelectedIndexChanged -= _passNum_Control_SelectedIndexChanged;
                PassNum_Control.Items.Clear();
                if (_selectedJobElement != null)
                {
                    foreach (int passNum in SupportPassNumList_Get(_selectedJobElement))
                    {
                        PassNum_Control.Items.Add(passNum);
                    }
                    // The pass number is boxed and matched against the boxed items by value. After
                    // Clear nothing is selected, so a pass number missing from the list, say 3
                    // against 1, 2, 4, leaves the box blank but enabled.
                    PassNum_Control.SelectedItem = _selectedJobElement.PassNum;
                }
                // The box is enabled only when there is something to choose; no job, or an empty
                // list, leaves it disabled.
                PassNum_Control.Enabled = (PassNum_Control.Items.Count > 0);
                PassNum_Control.SelectedIndexChanged += _passNum_Control_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// A job of a resolution the printer does not support has no pass numbers to offer: the
        /// reason is logged and the list stays empty, as it does when the configuration gives none.
        /// </summary>
        private int[] SupportPassNumList_Get(PrintJobElement job)
        {
            int[] passNumList = null;
            try
            {
                // Only CustomApplicationException is caught; any other exception from this call
                // goes to the caller of the setter.
                passNumList = GlobalConfigDLL.SupportPassNumList_Get(job.XResolution, job.YResolution);
            }
            catch (CustomApplicationException ex)
            {
                log.Info(ex.Message);
            }
            // A null result becomes an empty array, so the foreach in the setter needs no null
            // check.
            return passNumList ?? new int[0];
        }

        public Label PassNum_Label
        {
            get
            {
                if (_passNum_Label == null)
                {
                    _passNum_Label = new Label() { Text = "Pass" };
                    GlobalOption.Instance.SetFont_AdjustControlSize(_passNum_Label);
                }
                return _passNum_Label;
            }
        }

        ComboBoxEx PassNum_Control
        {
            get
            {
                if (_passNum_Control == null)
                {
                    _passNum_Control = new ComboBoxEx();
                    _passNum_Control.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    _passNum_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    // The box starts disabled and is enabled only by the SelectedJobElement
                    // setter.
                    _passNum_Control.Enabled = false;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_passNum_Control);
                }
                return _passNum_Control;
            }
        }

        void _passNum_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The is-int test also rejects a null SelectedItem, as happens when the selection is
            // cleared.
            if (_selectedJobElement != null && PassNum_Control.SelectedItem is int)
            {
                _selectedJobElement.PassNum = (int)PassNum_Control.SelectedItem;
                JobElementListManager.Instance.RefreshSelectedJobElement();
            }
        }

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
