/*
 * Lets the user pick the print way and the colour group for the first of the currently selected
 * jobs, inside one titled group box. The selection is read once, in the constructor, from
 * JobElementListManager, and it must be set before layout because the lazy combo getters read
 * SelectedJobElement. Choosing a print way writes its key back to the job and reloads the colour
 * groups. Choosing a colour group passes its key to the hosted ColorGroupConfigControl. The
 * control subscribes to the job's printing-type event and disables itself while that job is
 * Printing.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.Job
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class JobPrintWayConfigControl:UserControl
    {

        #region 字段
        /// <summary>
        /// Backing field for the log property. It stays null until the first use.
        /// </summary>
        private log4net.ILog _log;
        ColorGroupConfigControl _colorGroupConfigControl;
        Label _colorGroup_Label;
        Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _colorGroup_Control;
        Label _printWay_Label;
        Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx _printWay_Control;

        /// <summary>
        /// This is the only job whose Event_JobPrintingType_Changed is subscribed here. The
        /// Disposed handler and the setter rely on this field to unsubscribe.
        /// </summary>
        PrintJobElement _selectedJobElement;
        private IContainer components;

        #endregion


        #region 构造函数

        public JobPrintWayConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion


        #region 属性

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named after the declaring type, which is this class.
                    string sType = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(sType);
                }
                return _log;
            }
        }
        #endregion
        #region 方法

        void Initialize()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.Load += new System.EventHandler(PrintWayConfigControl_Load);
            this.Disposed += new EventHandler(PrintWayConfigControl_Disposed);
            // Must come before Initialize_Layout: the print-way and colour-group getters run
            // during layout and read SelectedJobElement to fill their lists.
            AllSelectedElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
            Initialize_Layout();
        }

        /// <summary>
        /// Removes the handler so the job's event no longer holds a reference to this disposed
        /// control.
        /// </summary>
        void PrintWayConfigControl_Disposed(object sender, EventArgs e)
        {
            if (_selectedJobElement != null)
            {
                _selectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
            }
        }

        void PrintWayConfigControl_Load(object sender, System.EventArgs e)
        {
        }

        void Initialize_Layout()
        {
            // The group box title joins the localized print-way and colour-group strings through
            // LanguageResource.StringConnect.
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            List<string> textList = new List<string>();
            textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Warning_PrintWay));
            textList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Edit_ColorGroup));
            groupBox.Text = LanguageResource.StringConnect(textList);
            // Two columns give one label and one combo per row. The colour group config control
            // below spans both columns.
            GridLayout gridLayout = new GridLayout(groupBox, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            new GridData(PrintWay_Label,GridLayoutHAlignment.Left,GridLayoutVAlignment.Center,false,false) { Layout = gridLayout };
            new GridData(PrintWay_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new GridData(ColorGroup_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false) { Layout = gridLayout };
            new GridData(ColorGroup_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gridLayout };
            new GridData(ColorGroupConfigControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false,2,1) { Layout = gridLayout };
            // The group box is sized from the layout first, and this control then copies that size
            // so its initial size fits the content.
            groupBox.ClientSize = gridLayout.PreferredContainerSize;
            groupBox.Dock = DockStyle.Fill;
            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }

        public ColorGroupConfigControl ColorGroupConfigControl
        {
            get
            {
                if (_colorGroupConfigControl==null)
                {
                    _colorGroupConfigControl = new ColorGroupConfigControl();
                }
                return _colorGroupConfigControl;
            }
        }

        public Label ColorGroup_Label
        {
            get
            {
                if (_colorGroup_Label==null)
                {
                    _colorGroup_Label = new Label();
                    _colorGroup_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color_Group);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorGroup_Label);
                }
                return _colorGroup_Label;
            }
        }

        /// <summary>
        /// Clears and refills the combo from the job's current colour groups, pairing each key with
        /// its display name from GlobalConfigDLL. The first entry is selected if any exist. Setting
        /// SelectedIndex can raise SelectedValueChanged, so callers decide whether the handler is
        /// attached at that moment.
        /// </summary>
        private void Reload_ColorGroupInfo_2_ColorGroupControl(Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx colorGroupInfoControl)
        {
            colorGroupInfoControl.Items.Clear();
            int iColorGroupCount = SelectedJobElement.ColorGroupCount;
            for (int i = 0; i < iColorGroupCount; i++)
            {
                string sColorGroupKey = SelectedJobElement.ColorGroupKey(i);
                string sColorGroupDisplayName = GlobalConfigDLL.ColorGroup_DisplayName_Get(sColorGroupKey);
                colorGroupInfoControl.Items.Add(new Value_vs_DisplayName(sColorGroupKey, sColorGroupDisplayName));
            }
            if (colorGroupInfoControl.Items.Count>0)
            {
                colorGroupInfoControl.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 刷新色组
        /// </summary>
        void Refresh_ColorGroupInfo()
        {
            ColorGroup_Control.SelectedValueChanged -= _colorGroup_Control_SelectedValueChanged;
            Reload_ColorGroupInfo_2_ColorGroupControl(ColorGroup_Control);
            ColorGroup_Control.SelectedValueChanged += _colorGroup_Control_SelectedValueChanged;
            // Keeps the config control in step with the first entry that the reload just selected.
            ColorGroupConfigControl.ColorGroupKey = SelectedJobElement.ColorGroupKey(0);
        }

        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx ColorGroup_Control
        {
            get
            {
                if (_colorGroup_Control==null)
                {
                    _colorGroup_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    _colorGroup_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The combo is filled before its handler is attached, so this first selection
                    // does not update ColorGroupConfigControl.
                    Reload_ColorGroupInfo_2_ColorGroupControl(_colorGroup_Control);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_colorGroup_Control);
                    _colorGroup_Control.SelectedValueChanged += _colorGroup_Control_SelectedValueChanged;
                }
                return _colorGroup_Control;
            }
        }

        void _colorGroup_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // The selected item's Value holds the colour group key that was stored by the reload.
            ColorGroupConfigControl.ColorGroupKey = (ColorGroup_Control.SelectedItem as Value_vs_DisplayName).Value as string;
        }

        public Label PrintWay_Label
        {
            get
            {
                if (_printWay_Label==null)
                {
                    _printWay_Label = new Label();
                    _printWay_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Way);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printWay_Label);
                }
                return _printWay_Label;
            }
        }

        public Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx PrintWay_Control
        {
            get
            {
                if (_printWay_Control==null)
                {
                    _printWay_Control = new Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight.ComboBoxEx();
                    _printWay_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Available print ways come from UpperConfigDLL through the job's
                    // JobInformation_Ptr. Entry i pairs the key at index i with the name at index
                    // i.
                    int iWayCount = UpperConfigDLL.JobInformation_SupportPrintWayCount_Get(SelectedJobElement.JobInformation_Ptr);
                    for (int i = 0; i < iWayCount; i++)
                    {
                        string sWayKey = UpperConfigDLL.JobInformation_SupportPrintWayKey_Get(SelectedJobElement.JobInformation_Ptr, i);
                        string sWayName = UpperConfigDLL.JobInformation_SupportPrintWayName_Get(SelectedJobElement.JobInformation_Ptr, i);
                        _printWay_Control.Items.Add(new Value_vs_DisplayName(sWayKey, sWayName));
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_printWay_Control);
                    // The job's current key and its selected name are wrapped as a new item and
                    // assigned as the selection. The handler is attached only afterwards, so this
                    // initial selection is not written back to the job.
                    string sPrintWayKey = SelectedJobElement.SelectedPrintWayKey;
                    string sName = UpperConfigDLL.JobInformation_SelectPrintWayName_Get(SelectedJobElement.JobInformation_Ptr);
                    _printWay_Control.SelectedItem = new Value_vs_DisplayName(sPrintWayKey, sName);
                    _printWay_Control.SelectedValueChanged += new EventHandler(_printWay_Control_SelectedValueChanged);
                }
                return _printWay_Control;
            }
        }

        void _printWay_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // The key is stored on the job first, because Refresh_ColorGroupInfo reads the job's
            // colour groups, which are refreshed to match the print way just stored.
            string sPrintKey = (PrintWay_Control.SelectedItem as Value_vs_DisplayName).Value as string;
            SelectedJobElement.SelectedPrintWayKey = sPrintKey;
            Refresh_ColorGroupInfo();
        }

        /// <summary>
        /// Write-only. Only the first job of a list is used, and a null or empty list clears the
        /// selection.
        /// </summary>
        public List<PrintJobElement> AllSelectedElement
        {
            set
            {
                if (value != null && value.Count > 0)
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
                // Returning on the same job avoids subscribing the handler a second time.
                if (_selectedJobElement == value)
                {
                    return;
                }
                // The old job is unsubscribed before the field changes, so only one job at a time
                // can trigger updates.
                if (_selectedJobElement != null)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                _selectedJobElement = value;
                if (_selectedJobElement != null)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed += _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                // Runs for every real change, including a change to null, which disables the
                // control.
                Update_Enable_InUIThread();
            }
        }

        void _SelectedPreviewElement_Single_Event_JobPrintingType_Changed(object sender, EventArgs e)
        {
            Update_Enable_InUIThread();
        }

        /// <summary>
        /// Same rule as the job panel: the action is posted to the UI thread, and the control is
        /// enabled only for a selected job that is not Printing.
        /// </summary>
        void Update_Enable_InUIThread()
        {
            MethodInvoker mi = () =>
            {
                // The lambda reads SelectedJobElement when it runs on the UI thread, not when it
                // is posted, so it sees the latest selection.
                Enabled = SelectedJobElement != null && SelectedJobElement.JobPrintingType != Pelvilia.Pcs.DataType.JobPrintingType.Printing;
            };
            Pelvilia.Common.Tools.StaticHelper.BeginInvoke_Custom(this, mi);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Name, the 150x96 size and Font scaling here are later overridden: Initialize sets
        /// AutoScaleMode to None, and Initialize_Layout sets the size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PrintWayConfigControl";
            this.Size = new Size(150, 96);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
