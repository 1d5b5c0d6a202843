/*
 * Puts a CopyConfigControl and a RegionConfigControl in one group box and connects the copy
 * settings to the job selection in JobElementListManager. Between Load and Disposed it follows the
 * manager's selection and uses only the first selected element. It fills the copy fields from that
 * element and is enabled only while an element is selected that is not printing. Each copy edit is
 * written back into that element's CopyConfig, and the manager is then told to refresh the
 * selection.
 */
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public class Copy_Region_ConfigControl : System.Windows.Forms.UserControl
    {
        private ILog _log = null;
        private System.ComponentModel.IContainer components = null;

        public Copy_Region_ConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    var currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
                    var str_DeclaringType = currentMethod.DeclaringType.ToString();
                    _log = LogManager.GetLogger(str_DeclaringType);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            // Disabled until a selection arrives, so nothing can be edited before there is an
            // element to write to.
            this.Enabled = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            // The manager event is attached on Load and detached on Disposed, so the shared
            // instance does not keep calling this control after it is gone.
            this.Load += Copy_Region_ConfigControl_Load;
            this.Disposed += Copy_Region_ConfigControl_Disposed;

            Initialize_Layout();
        }

        private void Copy_Region_ConfigControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
            // Also releases the element binding made in the SelectedJobElement setter.
            if (_SelectedJobElement != null)
            {
                _SelectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
            }
        }

        private void Copy_Region_ConfigControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            // Reads the selection at load time, because the manager event only reports later
            // changes.
            AllSelectedPreviewElement = JobElementListManager.Instance.GetAllSelectedJobElementList();

        }

        /// <summary>
        /// 根据SelectedJobElement的值在UI线程中更新使能状态
        /// </summary>
        private void Update_Enable_InUIThread()
        {
            // The lambda reads SelectedJobElement when it runs, not when it is posted, so it uses
            // whatever element is selected at that moment. Null or Printing disables the panel.
            MethodInvoker mi = new MethodInvoker(() =>
            {
                this.Enabled = !(SelectedJobElement == null || SelectedJobElement.JobPrintingType == JobPrintingType.Printing);
            });
            // Posted through BeginInvoke_Custom because the call can come from the element's
            // JobPrintingType event, not only from this control's own code.
            this.BeginInvoke_Custom(mi);
        }

        private void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            AllSelectedPreviewElement = e.SelectedJobElement;
        }

        private PrintJobElement _SelectedJobElement = null;
        private PrintJobElement SelectedJobElement
        {
            get
            {
                return _SelectedJobElement;
            }
            set
            {
                // Selecting the same element again does nothing: no rebinding and no refill of the
                // fields.
                if (_SelectedJobElement == value)
                {
                    return;
                }

                // The old element is unbound before the new one is bound, so at most one element
                // can call back into this panel.
                if (_SelectedJobElement != null)
                {
                    //解除绑定
                    _SelectedJobElement.Event_JobPrintingType_Changed -= _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }
                _SelectedJobElement = value;
                if (_SelectedJobElement != null)
                {
                    //增加绑定
                    _SelectedJobElement.Event_JobPrintingType_Changed += _SelectedPreviewElement_Single_Event_JobPrintingType_Changed;
                }

                // Runs for null too, which disables the panel.
                Update_Enable_InUIThread();

                if (_SelectedJobElement != null)
                {
                    var regionConfig = SelectedJobElement.RegionConfig;
                    // Refills the copy fields without raising their change event, so selecting an
                    // element does not write anything back to it.
                    CopyConfigControl.UpdateValue_Config_2_Control(SelectedJobElement.CopyConfig);
                }
            }
        }

        /// <summary>
        /// JobPrintingType改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _SelectedPreviewElement_Single_Event_JobPrintingType_Changed(object sender, EventArgs e)
        {
            Update_Enable_InUIThread();
        }

        public List<PrintJobElement> AllSelectedPreviewElement
        {
            set
            {
                // Null and an empty list both clear the selection. With several elements selected,
                // only the first is shown and edited.
                if ((value != null) && value.Count > 0)
                {
                    SelectedJobElement = value[0];
                }
                else
                {
                    SelectedJobElement = null;
                }
            }
        }

        private void Initialize_Layout()
        {
            GroupBox gb = new GroupBox();
            gb.Font = GlobalOption.Instance.Font;
            var list = new List<string> { FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Region), FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting) };
            // In WinForms text, "&&" shows as a single literal ampersand, not a mnemonic marker.
            gb.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Copy) + " && " + LanguageResource.StringConnect(list);
            GridLayout gridLayout = new GridLayout(gb, 2);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);
            // Both children get the arguments 2 and 1 after the flags, so with the 2 passed to the
            // grid they are stacked one above the other. The copy fields keep their preferred
            // width and the region settings fill the row.
            new GridData(CopyConfigControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;
            new GridData(RegionConfigControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = gridLayout;
            // The group box gets the layout's preferred client size, and the panel then takes the
            // group box's full outer size.
            gb.ClientSize = gridLayout.PreferredContainerSize;
            this.Size = gb.Size;
            this.Controls.Add(gb);
        }

        private RegionConfigControl _regionConfigControl = null;
        private RegionConfigControl RegionConfigControl
        {
            get
            {
                if (_regionConfigControl == null)
                {
                    _regionConfigControl = new RegionConfigControl();
                }
                return _regionConfigControl;
            }
        }
        private CopyConfigControl _copyConfigControl = null;
        private CopyConfigControl CopyConfigControl
        {
            get
            {
                if (_copyConfigControl == null)
                {
                    _copyConfigControl = new CopyConfigControl();
                    // The handler is attached inside the getter, so the one instance created gets
                    // exactly one subscription.
                    _copyConfigControl.Event_CopyConfig_Changed += _copyConfigControl_Event_CopyConfig_Changed;
                }
                return _copyConfigControl;
            }
        }
        /// <summary>
        /// 计数修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _copyConfigControl_Event_CopyConfig_Changed(object sender, EventArgs e)
        {
            // This assumes an element is selected. The fields only raise changes after
            // UpdateValue_Config_2_Control, which the setter calls only for a non-null element,
            // and a null selection disables the panel.
            var copyConfig = SelectedJobElement.CopyConfig;
            copyConfig.xCopyCount = CopyConfigControl.CopyConfig.XCopyCount;
            copyConfig.xCopySpace_mm = CopyConfigControl.CopyConfig.XCopySpace_mm;
            copyConfig.yCopyCount = CopyConfigControl.CopyConfig.YCopyCount;
            copyConfig.yCopySpace_mm = CopyConfigControl.CopyConfig.YCopySpace_mm;
            // The edited value is assigned back through the element's CopyConfig setter instead of
            // being left only in the local copy.
            SelectedJobElement.CopyConfig = copyConfig;
            // Called after the element is updated, so the refresh sees the new copy counts and
            // spacing.
            JobElementListManager.Instance.RefreshSelectedJobElement();
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container. The group box and its children belong to Controls, and
            // the base class disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion


    }
}
