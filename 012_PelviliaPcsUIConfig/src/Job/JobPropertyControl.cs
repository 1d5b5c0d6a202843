/*
 * Stacks the basic job settings, the copy/region settings and the print-way settings in one
 * column, and enables the whole panel only when a selected job is not Printing. It starts
 * following JobElementListManager's selection on Load rather than in the constructor, and stops on
 * Disposed. Like the print-way control, it takes the first job of the selected list and keeps a
 * subscription only to that job's printing-type event.
 */
using Pelvilia.Pcs.DataType.Option;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.Job
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class JobPropertyControl:UserControl
    {
        private JobPrintWayConfigControl _printWayConfigControl;
        private Copy_Region_ConfigControl _copy_Region_ConfigControl;
        private JobBasicConfigControl _jobBasicConfigControl;
        private PrintJobElement _selectedJobElement;
        private IContainer components;

        public JobPropertyControl()
        {
            InitializeComponent();
            Initialize();
        }

        void Initialize()
        {
            // Selection tracking starts on Load, so it does not begin before the control is
            // loaded.
            this.Load += JobPropertyControl_Load;
            this.Disposed += JobPropertyControl_Disposed;
            Initialize_Layout();
        }

        void JobPropertyControl_Disposed(object sender, EventArgs e)
        {
            // Both subscriptions are removed, the manager's and the job's, so neither keeps
            // calling into the disposed panel.
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            if (_selectedJobElement != null)
            {
                _selectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
            }
        }

        void JobPropertyControl_Load(object sender, EventArgs e)
        {
            // The handler is subscribed before the current list is read, so a selection change
            // between the two steps still reaches this panel.
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            AllSelectedElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
        }

        void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // The event args carry the whole new selection list, and it goes through the same
            // first-job rule.
            AllSelectedElement = e.SelectedJobElement;
        }

        void Initialize_Layout()
        {
            // One column, top to bottom: basic settings, copy/region centred on its row, then
            // print way filling the width.
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(JobBasicConfigControl) { Layout = gridLayout };
            new GridData(Copy_Region_ConfigControl,GridLayoutHAlignment.Center,GridLayoutVAlignment.Center,true,false) { Layout = gridLayout };
            new GridData(PrintWayConfigControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            // The panel's size is taken from the layout of its three children with 8-pixel
            // margins.
            Size = gridLayout.PreferredContainerSize;
        }

        public JobPrintWayConfigControl PrintWayConfigControl
        {
            get 
            {
                if (_printWayConfigControl==null)
                {
                    _printWayConfigControl = new JobPrintWayConfigControl();
                }
                return _printWayConfigControl;
            }
        }

        public Copy_Region_ConfigControl Copy_Region_ConfigControl
        {
            get 
            {
                if (_copy_Region_ConfigControl==null)
                {
                    _copy_Region_ConfigControl = new Copy_Region_ConfigControl();
                }
                return _copy_Region_ConfigControl;
            }
        }

        public JobBasicConfigControl JobBasicConfigControl
        {
            get 
            {
                if (_jobBasicConfigControl==null)
                {
                    _jobBasicConfigControl = new JobBasicConfigControl();
                }
                return _jobBasicConfigControl;
            }
        }

        /// <summary>
        /// Write-only. The first job is chosen, and a null or empty list means no job, which
        /// disables the panel.
        /// </summary>
        public List<PrintJobElement> AllSelectedElement
        {
            set 
            {
                if (value!=null&&value.Count>0)
                {
                    SelectedJobElement = value[0];
                    return;
                }
                SelectedJobElement = null;
            }
        }

        public PrintJobElement SelectedJobElement
        {
            get { return _selectedJobElement; }
            set
            {
                // Same job: the method returns early so the printing-type handler is not added
                // twice.
                if (_selectedJobElement == value)
                {
                    return;
                }
                // The old job is unsubscribed before it is replaced, so the panel reacts only to
                // the current job's state.
                if (_selectedJobElement!=null)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                _selectedJobElement = value;
                if (_selectedJobElement!=null)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed += _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                // Enabled is recomputed for every change of job, including a change to null.
                Update_Enable_InUIThread();
            }
        }

        void _SelectedPreviewElement_Single_Event_JobPrintingType_Changed(object sender, EventArgs e)
        {
            Update_Enable_InUIThread();
        }

        /// <summary>
        /// May run on whatever thread raised the job's event, so the change to Enabled is posted
        /// through BeginInvoke_Custom. The panel is enabled only when a job is selected and it is
        /// not Printing.
        /// </summary>
        void Update_Enable_InUIThread()
        {
            MethodInvoker mi = () =>
            {
                Enabled = SelectedJobElement!=null&&SelectedJobElement.JobPrintingType!=Pelvilia.Pcs.DataType.JobPrintingType.Printing;
            };
            Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this,mi);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
