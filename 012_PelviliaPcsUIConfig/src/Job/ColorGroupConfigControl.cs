/*
 * Shows the mirror settings for one color group of the first selected print job element inside a
 * titled group box: X and Y mirror check boxes sit side by side, and a custom color control spans
 * both columns beneath them. The constructor takes the selected element list, keeps only its first
 * entry, and loads color group key 0. That key's setter refreshes both check boxes and forwards
 * the key to the custom color control. Ticking a box writes the new state straight back to the
 * element under the current key. The check boxes read SelectedJobElement when they are built, so
 * the element must be set before ColorGroupKey is assigned or either box is first read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Common.UI;

namespace Pelvilia.Pcs.UI.Config.Job
{
    /// <summary>
    /// 色组配置控件
    /// </summary>
    public class ColorGroupConfigControl : System.Windows.Forms.UserControl
    {
        #region init, GUI

        /// <summary>
        /// InitializeComponent runs first so that Initialize can replace its Font scaling mode. The
        /// element and key are loaded before Initialize_Layout runs, and loading the key already
        /// creates the check boxes with their values.
        /// </summary>
        public ColorGroupConfigControl()
        {
           InitializeComponent();
           Initialize();
        }

        #region log

        /// <summary>
        /// Created on first use of log and then reused; the logger is named after the type that
        /// declares the getter, ColorGroupConfigControl.
        /// </summary>
        private ILog _log;
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    string moduleName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(moduleName);
                }

                return _log;
            }
        }

        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // Replaces the Font scaling mode set by InitializeComponent, so the control does not
            // rescale the sizes computed in Initialize_Layout.
            this.AutoScaleMode = AutoScaleMode.None;

            // Must run before Load_First_ColorGroupKey, which reads SelectedJobElement.
            this.AllSelectedElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
            this.Load_First_ColorGroupKey();
            Initialize_Layout();
        }

        public void Load_First_ColorGroupKey()
        {
            // Picks the color group at index 0. Assigning through the property rather than the
            // field refreshes the mirror boxes and the custom color control for that key.
            this.ColorGroupKey = this.SelectedJobElement.ColorGroupKey(0);
        }

        /// <summary>
        /// 初始化布局
        /// </summary>
        private void Initialize_Layout()
        {
            // The title joins the localized color group and mirror strings with
            // LanguageResource.StringConnect.
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            
            List<string> stringList = new List<string>();
            stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color_Group));
            stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mirror));
            groupBox.Text = LanguageResource.StringConnect(stringList);
            
            // Two columns: the X and Y mirror boxes fill the first row, and the custom color
            // control spans both columns, right-aligned, in the row below.
            GridLayout gridLayout = new GridLayout(groupBox, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);

            new GridData(XMirror_Control).Layout = gridLayout;
            new GridData(YMirror_Control).Layout = gridLayout;

            new GridData(this.ColorGroupCustomColorControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;

            // The group box is sized to the grid's preferred size, and the user control then takes
            // the group box's outer size, so the whole control just fits its content.
            groupBox.ClientSize = gridLayout.PreferredContainerSize;
            groupBox.Dock = DockStyle.Fill;

            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }
        #endregion

        #region 接口

        #region UI
        #region Create

        private CheckBox _xMirror_Control;
        /// <summary>
        /// X镜像 标签
        /// </summary>
        public CheckBox XMirror_Control
        {
            get
            {
                // Built on first read. Checked is loaded from the element before the
                // CheckedChanged handler is attached, so this first load does not write back.
                if (null == _xMirror_Control)
                {
                    _xMirror_Control = new CheckBox();

                    List<string> stringList = new List<string>();
                    stringList.Add("X");
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mirror));
                    _xMirror_Control.Text = LanguageResource.StringConnect(stringList);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xMirror_Control);

                    _xMirror_Control.Checked = this.SelectedJobElement.IsMirror_X_Get(this.ColorGroupKey);

                    _xMirror_Control.CheckedChanged += new EventHandler(_xMirror_Control_CheckedChanged);
                }

                return _xMirror_Control;
            }
        }

        /// <summary>
        /// Stores the new state under whatever ColorGroupKey is current at the moment of the
        /// change.
        /// </summary>
        void _xMirror_Control_CheckedChanged(object sender, EventArgs e)
        {
            this.SelectedJobElement.IsMirror_X_Set(this.ColorGroupKey, this.XMirror_Control.Checked);
        }

        private CheckBox _yMirror_Control;
        /// <summary>
        /// Y镜像 标签
        /// </summary>
        public CheckBox YMirror_Control
        {
            get
            {
                // Built the same way as the X box: the state is loaded before the handler is
                // attached.
                if (null == _yMirror_Control)
                {
                    _yMirror_Control = new CheckBox();

                    List<string> stringList = new List<string>();
                    stringList.Add("Y");
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mirror));
                    _yMirror_Control.Text = LanguageResource.StringConnect(stringList);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_yMirror_Control);

                    _yMirror_Control.Checked = this.SelectedJobElement.IsMirror_Y_Get(this.ColorGroupKey);

                    _yMirror_Control.CheckedChanged += new EventHandler(_yMirror_Control_CheckedChanged);
                }
                
                return _yMirror_Control;
            }
        }

        /// <summary>
        /// Stores the Y state under the current ColorGroupKey.
        /// </summary>
        void _yMirror_Control_CheckedChanged(object sender, EventArgs e)
        {
            this.SelectedJobElement.IsMirror_Y_Set(this.ColorGroupKey, this.YMirror_Control.Checked);
        }

        private ColorGroupCustomColorControl _colorGroupCustomColorControl;

        public ColorGroupCustomColorControl ColorGroupCustomColorControl
        {
            get
            {
                // Created on first read without a key; it receives one only through the
                // ColorGroupKey setter.
                if (null == _colorGroupCustomColorControl)
                {
                    _colorGroupCustomColorControl = new ColorGroupCustomColorControl();
                }

                return _colorGroupCustomColorControl;
            }
        }

        #endregion
        #endregion

        private string _colorGroupKey;

        public string ColorGroupKey
        {
            get
            {
                return _colorGroupKey;
            }
            set
            {
                // The field is assigned first because the check box getters, on first use, read
                // the mirror state with ColorGroupKey.
                _colorGroupKey = value;

                // When a box already exists and its state differs from the stored one, this
                // assignment raises CheckedChanged, and the handler writes the same value back
                // under the new key.
                this.XMirror_Control.Checked = this.SelectedJobElement.IsMirror_X_Get(this.ColorGroupKey);
                this.YMirror_Control.Checked = this.SelectedJobElement.IsMirror_Y_Get(this.ColorGroupKey);

                this.ColorGroupCustomColorControl.ColorGroupKey = value;
            }
        }

        /// <summary>
        /// Write-only. Only the first element is used; a null or empty list sets SelectedJobElement
        /// to null.
        /// </summary>
        public List<PrintJobElement> AllSelectedElement
        {
            set
            {
                if (null != value && value.Count > 0)
                {
                    this.SelectedJobElement = value[0];
                }
                else
                {
                    this.SelectedJobElement = null;
                }
            }
        }

        private PrintJobElement _selectedJobElement = null;

        public PrintJobElement SelectedJobElement
        {
            get
            {
                return _selectedJobElement;
            }
            set
            {
                // 相同的JobElement， 则不需要做任何处理
                if (_selectedJobElement == value)
                {
                    return;
                }

                // Only the reference changes; the check boxes keep their state until ColorGroupKey
                // is assigned again.
                _selectedJobElement = value;
            }
        }
        #endregion

        #region Component

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// control dispose.
        /// </summary>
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

        #endregion
    }
}
