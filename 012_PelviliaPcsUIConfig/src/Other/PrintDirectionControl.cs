/*
 * Shows a combo box for the global X scan mode, writes the user's choice to GlobalConfigDLL, and
 * turns the combo on or off from the printer status and the selected job. Printer status arrives
 * as MsgProcessor messages, job selection comes from JobElementListManager, and printing-type
 * changes come from the selected job's own event. Every one of these paths ends in
 * Update_ScanModeControlEnable, wrapped in a delegate and handed to BeginInvoke_Custom. The combo
 * is built lazily, first during layout in the constructor, with its initial selection read from
 * GlobalConfigDLL.XScanMode_Get. Selecting a job shows that job's ScanMode_X with the change
 * handler detached, so only the user's picks reach XScanMode_Set.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using static Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType;
using Pelvilia.Common.Tools;
using static Pelvilia.Pcs.DataType.DLLWrap.GlobalConfigDLL;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// Combo box for the global X scan mode. It is enabled only when a job is selected, that job is
    /// not Printing, and the printer is not paused, printing or updating.
    /// </summary>
    public class PrintDirectionControl : UserControl
    {
        /// <summary>
        /// Created on the first read of the log property.
        /// </summary>
        private ILog _log = null;
        private ComboBoxEx _scanModeControl = null;
        /// <summary>
        /// The job that drives the combo, which is only the first of the selected jobs. Holding it
        /// lets its JobPrintingType_Changed handler be removed when the selection moves or the
        /// control is disposed.
        /// </summary>
        PrintJobElement _SelectedPreviewElement_Single = null;
        private System.ComponentModel.IContainer components = null;
        public PrintDirectionControl()
        {
            // InitializeComponent runs first, so the AutoScaleMode.None set in Initialize replaces
            // the Font mode set there.
            InitializeComponent();
            Initialize();
        }
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod is this getter, so the logger is named after
                    // PrintDirectionControl's full type name.
                    String logFullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(logFullName);
                }
                return _log;
            }
        }
        void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // Subscriptions to the shared MsgProcessor and JobElementListManager start on Load and
            // end on Disposed, so the singletons keep no handler for a disposed control.
            this.Load += PrintDirectionControl_Load;
            this.Disposed += PrintDirectionControl_Disposed;
            Initialize_Layout();
        }
        void PrintDirectionControl_Disposed(object sender, EventArgs e)
        {
            // Undoes the subscriptions made in Load and in the selection setter. If Load never
            // ran, removing a handler that was never attached has no effect.
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            if (_SelectedPreviewElement_Single != null)
            {
                _SelectedPreviewElement_Single.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
            }
        }
        void PrintDirectionControl_Load(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
            // Queues the first enabled state before the selection is seeded. The delegate reads
            // SelectedPreviewElement_Single when it runs, not at this call.
            Update_ScanModeControlEnable_UIThread(PrinterStatusDLL.PrinterStatus_Get());
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            // Seeding the selection subscribes to the first job's printing-type event and shows
            // its scan mode.
            AllSelectedPreviewElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
        }
        void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            AllSelectedPreviewElement = e.SelectedJobElement;
        }
        public List<PrintJobElement> AllSelectedPreviewElement
        {
            set
            {
                // A null list and an empty list both clear the selection. With several jobs, e.g.
                // three selected, only value[0] drives the combo.
                if (value != null && value.Count > 0)
                {
                    SelectedPreviewElement_Single = value[0];
                }
                else
                {
                    SelectedPreviewElement_Single = null;
                }
            }
        }

        public PrintJobElement SelectedPreviewElement_Single
        {
            get { return _SelectedPreviewElement_Single; }
            set
            {
                // Reassigning the same job, including null to null, skips resubscribing and
                // refreshing.
                if (_SelectedPreviewElement_Single == value)
                {
                    return;
                }
                // The old job's handler is removed first, so a job that is no longer selected
                // cannot trigger another enable update.
                if (_SelectedPreviewElement_Single != null)
                {
                    _SelectedPreviewElement_Single.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }

                _SelectedPreviewElement_Single = value;
                
                if (_SelectedPreviewElement_Single != null)
                {
                    _SelectedPreviewElement_Single.Event_JobPrintingType_Changed += _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }

                // Refreshes Enabled for the new job, e.g. it becomes disabled when the job is null
                // or its JobPrintingType is Printing.
                Update_Enable_InUIThread();

                // Only CustomApplicationException is caught and shown in a message box owned by
                // this control. Other exceptions leave the setter.
                try
                {
                    UpdateValueControl(_SelectedPreviewElement_Single);
                }
                catch (Pelvilia.Common.Tools.CustomApplicationException customException)
                {
                    MessageBox.Show(this, customException.Message, "Tip");
                }
            }
        }


        void UpdateValueControl(PrintJobElement ele)
        {
            // The handler is detached while a job's value is shown, so displaying its ScanMode_X
            // does not write it to the global setting through XScanMode_Set.
            ScanModeControl.SelectedValueChanged -= _scanModeControl_SelectedValueChanged;
            // With no job, the handler is reattached and the current selection is left as it was.
            if (ele == null)
            {
                ScanModeControl.SelectedValueChanged += _scanModeControl_SelectedValueChanged;
                return;
            }
            // The new Value_vs_DisplayName with an empty name only serves as a probe. Which list
            // item gets selected depends on how Value_vs_DisplayName compares with the items.
            this.ScanModeControl.SelectedItem = new Value_vs_DisplayName(ele.ScanMode_X, "");
            ScanModeControl.SelectedValueChanged += _scanModeControl_SelectedValueChanged;
        }

        void _SelectedPreviewElement_Single_Event_JobPrintingType_Changed(object sender, EventArgs e)
        {
            Update_Enable_InUIThread();
        }
        void Update_Enable_InUIThread()
        {
            // Printing jobs always keep the combo disabled, and so does the printer's status.
            Update_ScanModeControlEnable_UIThread(PrinterStatusDLL.PrinterStatus_Get());
        }

        /// <summary>
        /// Returns true for every message, whatever MessageProc does with it.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            // Only PrinterStatus messages are handled. Any other id falls through and returns 0.
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // The buffer is copied into a managed struct here, so the queued update
                        // keeps only the status value.
                        SPrinterStatusData printerStatusData = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                        PrinterStatusChanged(ref printerStatusData);
                    }
                    break;
            }
            return 0;
        }
        int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            Update_ScanModeControlEnable_UIThread(detailInfo.printerStatus);
            return 0;
        }

        void Update_ScanModeControlEnable_UIThread(EPrinterStatus ps)
        {
            // The delegate captures ps and computes the enabled state only when it runs.
            MethodInvoker method = delegate
            {
                Update_ScanModeControlEnable(ps);
            };
            this.BeginInvoke_Custom(method);
        }

        void Update_ScanModeControlEnable(EPrinterStatus ps)
        {
            // Printing_Pause, Printing and UpdateFirmware lock the combo. Every other status, including
            // values not listed, leaves it to the selected job.
            Boolean enable = false;
            switch (ps)
            {
                case EPrinterStatus.Printing_Pause:
                case EPrinterStatus.Printing:
                case EPrinterStatus.UpdateFirmware:
                    enable = false;
                    break;
                default:
                    enable = true;
                    break;
            }
            // For example, status Printing gives enable false, so the combo is off whatever the
            // job. An unlisted status with a selected job whose JobPrintingType is not Printing
            // gives true.
            this.ScanModeControl.Enabled = enable && SelectedPreviewElement_Single != null && (SelectedPreviewElement_Single.JobPrintingType != JobPrintingType.Printing);
        }
        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            {
                Label scanModeLabel = new Label() { Text = LocalString_StringResource_Get_W(EStringResourceId.StringResourceId_PrintDirectionControl_Label_PrintDirection) };
                GlobalOption.Instance.SetFont_AdjustControlSize(scanModeLabel);//fontSize
                GridData gd = new GridData(scanModeLabel, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
                // Reading ScanModeControl here builds the combo during construction, before Load.
                gd = new GridData(ScanModeControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            }
            this.Size = gridLayout.PreferredContainerSize;
        }
        public ComboBoxEx ScanModeControl
        {
            get
            {
                if (_scanModeControl == null)
                {
                    {
                        _scanModeControl = new ComboBoxEx();
                        // Starts disabled. Its first real enabled state comes from the status
                        // update queued in Load.
                        _scanModeControl.Enabled = false;
                        _scanModeControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        _scanModeControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        {
                            EScanMode_X enumValue;
                            enumValue = EScanMode_X.NormalMode;
                            _scanModeControl.Items.Add(new Value_vs_DisplayName(enumValue, LocalString_StringResource_Get_W(EStringResourceId.StringResourceId_ScanModeControl_Item_Normal)));
                            enumValue = EScanMode_X.Half;
                            _scanModeControl.Items.Add(new Value_vs_DisplayName(enumValue, LocalString_StringResource_Get_W(EStringResourceId.StringResourceId_ScanModeControl_Item_Cladding)));
                            enumValue = EScanMode_X.Special;
                            _scanModeControl.Items.Add(new Value_vs_DisplayName(enumValue, LocalString_StringResource_Get_W(EStringResourceId.StringResourceId_ScanModeControl_Item_Special)));
                            // The initial selection comes from the global X scan mode. It is set
                            // before the change handler is attached below, so building the combo
                            // writes nothing back.
                            _scanModeControl.SelectedItem = new Value_vs_DisplayName(GlobalConfigDLL.XScanMode_Get(), "");
                        }
                        GlobalOption.Instance.SetFont_AdjustControlSize(_scanModeControl);
                        _scanModeControl.SelectedValueChanged += _scanModeControl_SelectedValueChanged;
                    }
                }
                return _scanModeControl;
            }

        }

        void _scanModeControl_SelectedValueChanged(object sender, EventArgs e)
        {
            // Casts the selected item's Value back to EScanMode_X and stores it globally, for
            // every selection change made while the handler is attached.
            EScanMode_X mode = (EScanMode_X)((sender as ComboBoxEx).SelectedItem as Value_vs_DisplayName).Value;
            GlobalConfigDLL.XScanMode_Set(mode);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only the container made in InitializeComponent. Event
            // unsubscription happens in the Disposed handler.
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
