/*
 * A group box of basic print settings for the currently selected print job: a print count, and an
 * ink-multiple choice when a global config flag allows it. On Load, the control subscribes to the
 * JobElementListManager singleton's selection change and follows the first element of each
 * selected list. The SelectedJobElement setter moves the JobPrintingType subscription to the new
 * element, then refreshes the shown values and the enabled state. Those refreshes are queued
 * through StaticHelper.BeginInvoke_Custom rather than run inline. User edits are written back into
 * the selected element, and Dispose detaches both event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using log4net;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public partial class JobBasicConfigControl : UserControl
    {
        public JobBasicConfigControl()
        {
            InitializeComponent();

            Initialize();
        }
        /// <summary>
        /// The logger is named after the declaring type, found by reflection, and is created on
        /// first access.
        /// </summary>
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    string typeName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }
        private ILog _log;

        void Initialize()
        {
            // The panel stays disabled until a job that is not Printing is selected.
            this.Enabled = false;
            this.Load += new EventHandler(JobConfigControl_Load);

            this.Disposed += new EventHandler(JobBasicConfigControl_Disposed);

            // Turns off automatic font scaling, so sizes computed by the layouts are not rescaled
            // afterwards.
            this.AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        /// <summary>
        /// Detaches from the singleton manager and from the current element, so neither keeps a
        /// reference to this control or calls into it after disposal.
        /// </summary>
        void JobBasicConfigControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            if (_selectedJobElement != null)
            {
                _selectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
            }
        }

        /// <summary>
        /// The current selection is read right after subscribing, so a selection made before this
        /// control loaded is still shown.
        /// </summary>
        void JobConfigControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            this.AllSelectedElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
        }
        void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            this.AllSelectedElement = e.SelectedJobElement;
        }

        void Custom_AdjustControlSize(Control control)
        {
            control.AutoSize = true;
            control.Font = GlobalOption.Instance.Font;
            control.Size = control.GetPreferredSize(new System.Drawing.Size(1, 1));
        }

        /// <summary>
        /// The grid has four columns, so the print-count pair and, when shown, the ink-multiple
        /// pair sit side by side on one row.
        /// </summary>
        void Initialize_Layout()
        {
            GroupBox groupBox_Main = new GroupBox();
            groupBox_Main.Font = GlobalOption.Instance.Font;
            {
                var list = new List<string>();
                list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_PcsMainFrame_ToolStripMenuItem_Image));
                list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Basic));
                groupBox_Main.Text = LanguageResource.StringConnect(list);
            }

            GridLayout gridLayout_Main = new GridLayout(groupBox_Main, 4);
            gridLayout_Main.SetMargins(8, 8, 8, 8);
            gridLayout_Main.SetSpacing(4, 4);
          

            new GridData(this.PrintTimes_Label,GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout_Main;
            new GridData(this.PrintTimes_Control,GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout_Main;

            // The ink-multiple label and combo box are only placed when the global flag is set.
            // Update_Value_InUIThread still fills the combo box either way.
            if(GlobalConfigDLL.DPConfig_Show_InkMultiple_Of_AllInk_Get())
            {
                new GridData(this.InkMultiples_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout_Main;
                new GridData(this.InkMultiples_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center).Layout = gridLayout_Main;
            }

            // The grid's preferred size becomes the group box's client area, and this control then
            // takes the group box's full outer size.
            groupBox_Main.ClientSize = gridLayout_Main.PreferredContainerSize;
            this.Size = groupBox_Main.Size;

            this.Controls.Add(groupBox_Main);
        }

        public Label InkMultiples_Label
        {
            get
            {
                if (null == _inkMultiples_Label)
                {
                    _inkMultiples_Label = new Label();
                    var list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Ink_Multiples));
                    _inkMultiples_Label.Text = LanguageResource.StringConnect(list);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkMultiples_Label);
                }
                return _inkMultiples_Label;
            }
        }
        Label _inkMultiples_Label;
        /// <summary>
        /// DropDownList allows only listed values. The single item 999 added here stays only until
        /// Update_Value_InUIThread clears and refills the list.
        /// </summary>
        public ComboBoxEx InkMultiples_Control
        {
            get
            {
                if (null == _inkMultiples_Control)
                {
                    _inkMultiples_Control = new ComboBoxEx();
                    _inkMultiples_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    _inkMultiples_Control.Items.Add(999);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_inkMultiples_Control);
                    _inkMultiples_Control.SelectedValueChanged += new EventHandler(_inkMultiples_Control_SelectedValueChanged);


                }
                return _inkMultiples_Control;
            }
        }
        ComboBoxEx _inkMultiples_Control;

        /// <summary>
        /// The items are boxed ints, so the selected item is cast straight to int and stored on the
        /// selected job.
        /// </summary>
        void _inkMultiples_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            int inkMultiple = (int)InkMultiples_Control.SelectedItem;
            SelectedJobElement.InkMultiples = inkMultiple;
        }

        public Label PrintTimes_Label
        {
            get
            {
                if (null == _printTimes_Label)
                {
                    _printTimes_Label = new Label();
                    List<string> list = new List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Print_PrintColorPlan_PrintConfigControl_Label));
                    _printTimes_Label.Text = LanguageResource.StringConnect(list);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printTimes_Label);
                }
                return _printTimes_Label;
            }
        }
        Label _printTimes_Label;

        public NumericUpDown PrintTimes_Control
        {
            get
            {
                if (null == _printTimes_Control)
                {
                    _printTimes_Control = new NumericUpDown();
                    _printTimes_Control.TextAlign = HorizontalAlignment.Center;
                    // Print count is a whole number from 1 to 99999.
                    _printTimes_Control.Minimum = 1;
                    _printTimes_Control.Maximum = 99999;
                    _printTimes_Control.DecimalPlaces = 0;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printTimes_Control);
                    _printTimes_Control.ValueChanged += new EventHandler(_printTimes_Control_ValueChanged);
                }
                return _printTimes_Control;
            }
        }
        NumericUpDown _printTimes_Control;
        /// <summary>
        /// Writes the count into the selected job only when one is selected, then asks the manager
        /// to refresh the selected element.
        /// </summary>
        void _printTimes_Control_ValueChanged(object sender, EventArgs e)
        {
            if(null != this.SelectedJobElement)
            {
                this.SelectedJobElement.PrintTimes = (int)this.PrintTimes_Control.Value;
                JobElementListManager.Instance.RefreshSelectedJobElement();
            }
        }

        /// <summary>
        /// Write-only. Only the first element of the list is edited, and a null or empty list
        /// clears the selection.
        /// </summary>
        public List<PrintJobElement> AllSelectedElement
        {
            set
            {
                if (null != value)
                {
                    if (value.Count > 0)
                    {
                        SelectedJobElement = value[0];
                        return;
                    }
                }
                SelectedJobElement = null;
            }
        }

        /// <summary>
        /// Setting the same element again returns early, which avoids a duplicate JobPrintingType
        /// subscription. The old element is unsubscribed before the new one is hooked. Values
        /// refresh only for a non-null element, but the enabled state always refreshes, so clearing
        /// the selection disables the panel.
        /// </summary>
        public PrintJobElement SelectedJobElement
        {
            get
            {
                return _selectedJobElement;
            }
            set
            {
                if (_selectedJobElement == value)
                {
                    return;
                }

                if (null != _selectedJobElement)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }

                _selectedJobElement = value;

                if (null != _selectedJobElement)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed += _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                    Update_Value_InUIThread();
                }
                Update_Enable_InUIThread();
            }
        }
        PrintJobElement _selectedJobElement;
        /// <summary>
        /// A change of printing type on the selected job re-evaluates whether the panel may be
        /// edited.
        /// </summary>
        void _SelectedPreviewElement_Single_Event_JobPrintingType_Changed(object sender, EventArgs e)
        {
            Update_Enable_InUIThread();
        }

        private void Update_Enable_InUIThread()
        {
            MethodInvoker me = new MethodInvoker(() =>
                {
                    // Enabled only when a job is selected and its JobPrintingType is not Printing.
                    this.Enabled = (null != SelectedJobElement && JobPrintingType.Printing != SelectedJobElement.JobPrintingType);
                    
                }
            );
            Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this, me);
        }

        void Update_Value_InUIThread()
        {
            MethodInvoker mi = new MethodInvoker(
                () =>
                {
                    if (null != SelectedJobElement)
                    {
                        StaticHelper.NumericUpDown_SetValue(this.PrintTimes_Control, SelectedJobElement.PrintTimes);

                        // Integer division can give 0 when the job resolution is below the
                        // hardware value, so each factor is raised to at least 1. For example,
                        // XResolution 1440 over a maximum of 720 gives 2, YResolution 600 over a
                        // head resolution of 300 gives 2, and PassNum 8 then gives max = 8 / 2 / 2
                        // = 2.
                        int xMultiple = Math.Max(1,SelectedJobElement.XResolution / GlobalConfigDLL.XFireResolution_Max_Get());
                        int yMultiple = Math.Max(1,SelectedJobElement.YResolution/GlobalConfigDLL.CartInfo_HeadResolution_Y_Get());
                        int max = SelectedJobElement.PassNum / xMultiple / yMultiple;

                        // The list is rebuilt as 1 to max, so for max 2 it holds 1 and 2. If max
                        // is below 1, the list ends up empty.
                        this.InkMultiples_Control.Items.Clear();
                        for (int i = 1; i <= max; i++)
                        {
                            this.InkMultiples_Control.Items.Add(i);
                        }

                        // A stored multiple above the new max is lowered to max and written back
                        // into the job before being selected. Selecting it may raise
                        // SelectedValueChanged, whose handler stores the same value again.
                        SelectedJobElement.InkMultiples = Math.Min(SelectedJobElement.InkMultiples, max);
                        this.InkMultiples_Control.SelectedItem =  SelectedJobElement.InkMultiples;
                        
                    }
                }
                );
            StaticHelper.BeginInvoke_Custom(this, mi);
        }

    }
}
