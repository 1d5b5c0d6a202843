/*
 * A WinForms panel that shows one button per custom color of a job element's color group and opens
 * an editing dialog for the chosen color. On construction it takes the first element of the
 * current job selection, reads that element's first color group key, and setting the key queues a
 * rebuild of the buttons inside a titled group box. The selection is then followed through the job
 * list manager's selection-changed event, which is subscribed on Load and removed on Disposed. The
 * selected element's printing-type event decides whether the panel is enabled. A button click
 * fetches that color's RIP info from the element, shows the dialog, and stores the info back.
 */
using Pelvilia.Common;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.Common.Tools;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public class ColorGroupCustomColorControl : UserControl
    {
        private ILog _log;
        /// <summary>
        /// Creates the logger on first use. The declaring type of the running getter is this class,
        /// so the logger is named after it.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }
                return _log;
            }
        }

        #region 构造函数
        public ColorGroupCustomColorControl()
        {
            InitializeComponent();
            Initialize();
        }
        private void Initialize()
        {
            // Load subscribes to selection changes and Disposed removes every subscription this
            // control makes.
            this.Load += ColorGroupCustomColorControl_Load;
            this.Disposed += ColorGroupCustomColorControl_Disposed;

            #region AutoScaleMode
            // Runs after InitializeComponent, so it replaces the Font scaling mode set there.
            this.AutoScaleMode = AutoScaleMode.None;
            #endregion AutoScaleMode

            // The selection must be set before the next line, which reads the color group key from
            // the selected element.
            this.AllSelectedElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
            this.Load_First_ColorGroupKey();
            Initialize_Layout();
        }
        #endregion 构造函数

        #region 主数据
        private string _colorGroupKey;
        public void Load_First_ColorGroupKey()
        {
            // Index 0 picks the element's first color group.
            this.ColorGroupKey = this.SelectedJobElement.ColorGroupKey(0);
        }
        public string ColorGroupKey
        {
            get
            {
                return _colorGroupKey;
            }
            set
            {
                _colorGroupKey = value;
                // Every assignment queues a rebuild, even when the key is unchanged.
                this.Update_CustomColorConfig_UIThread();
            }
        }
        private void Update_CustomColorConfig_UIThread()
        {
            MethodInvoker method = () => 
            {
                this.Update_CustomColorConfig();
            };
            // The rebuild is handed to BeginInvoke_Custom rather than run inline.
            this.BeginInvoke_Custom(method);
        }
        private void Update_CustomColorConfig()
        {
            // Removes the previous buttons so a rebuild does not add duplicates.
            this.MainLayout.ClearData();

            EColorCode[] colorCodeArray = GlobalConfigDLL.ColorGroup_CustomColorRipInfo_Get(this.ColorGroupKey);
            // A null array leaves the group box empty.
            if (colorCodeArray != null)
            {
                foreach (var oneColorCode in colorCodeArray)
                {
                    Button button = new Button();
                    button.Text = oneColorCode.ToString();
                    // The color code is kept in Tag so button_Click can recover it from the
                    // sender.
                    button.Tag = oneColorCode;
                    GlobalOption.Instance.SetFont_AdjustControlSize(button);
                    button.Click += button_Click;

                    GridData gridData = new GridData(button, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, false);
                    // Setting Layout is what places the button in the group box's grid.
                    gridData.Layout = this.MainLayout;
                }
            }
        }
        private void button_Click(object sender, EventArgs e)
        {
            // Only buttons built in Update_CustomColorConfig use this handler, so Tag always holds
            // an EColorCode.
            EColorCode colorCode = (EColorCode)(sender as Button).Tag;
            CustomColorRipInfo customColorRipInfo = this.SelectedJobElement.CustomColorRipInfo_Get(this.ColorGroupKey, colorCode);
            using (CustomColorConfigForm form = new CustomColorConfigForm(customColorRipInfo, this.SelectedJobElement))
            {
                form.ShowDialog(this);
                // The info is written back once the dialog closes, whatever the dialog result.
                this.SelectedJobElement.CustomColorRipInfo_Set(this.ColorGroupKey, customColorRipInfo);
            }
        }
        #endregion 主数据

        #region 页面功能
        private void ColorGroupCustomColorControl_Disposed(object sender, EventArgs e)
        {
            // Without these removals the manager and the element would keep calling into a
            // disposed control.
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            if (_selectedJobElement != null)
            {
                _selectedJobElement.Event_JobPrintingType_Changed -= this._SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
            }
        }
        private void ColorGroupCustomColorControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            // A rebuild was already queued by the ColorGroupKey setter, so this runs the same
            // rebuild a second time.
            this.Update_CustomColorConfig();
        }
        private void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // Only updates the selection and enabled state; the color group key and buttons stay
            // as they were.
            this.AllSelectedElement = e.SelectedJobElement;
        }
        #endregion 页面功能

        #region 内容区域
        private GroupBox _mainGroupBox;
        public GroupBox MainGroupBox
        {
            get
            {
                if (_mainGroupBox == null)
                {
                    _mainGroupBox = new GroupBox();
                    _mainGroupBox.Font = GlobalOption.Instance.Font;

                    var allStringList = new List<string>();
                    allStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.JobSetting_DrawLine));
                    allStringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ColorGroupCustomColor));
                    // The title joins two localized strings: the draw-line setting label and the
                    // custom color label.
                    string configString = LanguageResource.StringConnect(allStringList);
                    _mainGroupBox.Text = configString;
                }
                return _mainGroupBox;
            }
        }

        private GridLayout _mainLayout;
        public GridLayout MainLayout
        {
            get
            {
                if (_mainLayout == null)
                {
                    // Created lazily inside MainGroupBox, so the group box exists before the grid
                    // attaches to it.
                    _mainLayout = new GridLayout(this.MainGroupBox, 4, true);
                    _mainLayout.SetMargins(8, 8, 8, 8);
                    _mainLayout.SetSpacing(4, 4);
                }
                return _mainLayout;
            }
        }
        private void Initialize_Layout()
        {
            // The group box fills the whole control.
            this.MainGroupBox.Dock = DockStyle.Fill;
            this.Controls.Add(this.MainGroupBox);
        }
        #endregion 内容区域

        #region 已选中项
        private PrintJobElement _selectedJobElement;
        /// <summary>
        /// Write-only: the first element of the list becomes the selection, and a null or empty
        /// list clears it.
        /// </summary>
        public List<PrintJobElement> AllSelectedElement
        {
            set
            {
                if (value != null && value.Count > 0)
                {
                    this.SelectedJobElement = value[0];
                }
                else
                {
                    this.SelectedJobElement = null;
                }
            }
        }
        public PrintJobElement SelectedJobElement
        {
            get { return _selectedJobElement; }
            set
            {
                // Returning on the same element keeps the printing-type handler from being
                // subscribed twice.
                if (_selectedJobElement == value)
                {
                    return;
                }
                // The handler moves from the old element to the new one, so only the current
                // selection can change the enabled state.
                if (_selectedJobElement != null)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed -= this._SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                _selectedJobElement = value;
                if (_selectedJobElement != null)
                {
                    _selectedJobElement.Event_JobPrintingType_Changed += this._SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                this.Update_Enable_InUIThread();
            }
        }
        private void _SelectedPreviewElement_Single_Event_JobPrintingType_Changed(object sender, EventArgs e)
        {
            this.Update_Enable_InUIThread();
        }
        private void Update_Enable_InUIThread()
        {
            MethodInvoker method = () => 
            {
                // The panel is usable only for a selected job whose printing type is not Printing.
                this.Enabled = (this.SelectedJobElement != null && this.SelectedJobElement.JobPrintingType != JobPrintingType.Printing);
            };
            this.BeginInvoke_Custom(method);
        }
        #endregion 已选中项

        #region 辅助方法
        protected override void Dispose(bool disposing)
        {
            // Disposing through base also raises Disposed, which runs the unsubscribe handler.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It gives the control a 150 by 72 default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ColorGroupCustomColorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ColorGroupCustomColorControl";
            this.Size = new System.Drawing.Size(150, 72);
            this.ResumeLayout(false);

        }
        #endregion 辅助方法
        /// <summary>
        /// Stays null because InitializeComponent never assigns it.
        /// </summary>
        private IContainer components;
    }
}
