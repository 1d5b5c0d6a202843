/*
 * Edits the region-print settings of the print job element that is first in the current selection.
 * On Load it subscribes to JobElementListManager's selection event and reads the current
 * selection, and on Disposed it unsubscribes. Data reaches the screen only through the
 * SelectedJobElement setter, which passes Update_Data_2_UI to StaticHelper.BeginInvoke_Custom.
 * Changes go back to the element from three places: the enable check box, value changes in the
 * embedded RegionConfigControl_WithoutEnable, and the OK result of the region dialog opened by the
 * adjust button. Each write reads RegionConfig, changes fields and assigns it back through the
 * element's setter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.UI.SelectImageRegion;
using myUI = Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public partial class RegionConfigControl : UserControl
    {
        #region 成员变量
        private log4net.ILog _log;
        /// <summary>
        /// While false, Update_UI_2_Data returns without writing; Update_Data_2_UI clears it while
        /// it sets the check box from the data.
        /// </summary>
        private bool _enable_Update_UI_2_Data = true;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RegionConfigControl()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region 属性
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string _className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(_className);
                }
                return _log;
            }
        }

        #endregion

        #region 初始化

        private void Initialize()
        {
            // Subscribing to the singleton's event on Load and removing it on Disposed ties the
            // subscription to this control's life. Without the removal, the manager would keep
            // referencing and calling a disposed control.
            Load += RegionConfigControl_Load;//加载窗体
            Disposed += RegionConfigControl_Disposed;
            Initialize_Layout();
        }
        //窗口释放
        private void RegionConfigControl_Disposed(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged -= JobListControl_SelectedPreviewElementChanged;
        }
        //窗口加载时初始化一些数据
        private void RegionConfigControl_Load(object sender, EventArgs e)
        {
            JobElementListManager.Instance.Event_SelectedJobElementChanged += JobListControl_SelectedPreviewElementChanged;
            // The event only reports later changes, so the selection that already exists when the
            // control loads is read once here.
            AllSelectedPreviewElement = JobElementListManager.Instance.GetAllSelectedJobElementList();
        }
        //当选中项目发生改变时，更新当前选中列表
        private void JobListControl_SelectedPreviewElementChanged(object sender, SelectedJobElementChangedArgs e)
        {
            // Goes through AllSelectedPreviewElement, so only the first element of the new list is
            // used.
            AllSelectedPreviewElement = e.SelectedJobElement;
        }

        private PrintJobElement SelectedJobElement
        {
            get
            {
                return _SelectedJobElement;
            }
            set
            {
                // Assigning the same reference does nothing, so a repeated unchanged selection
                // does not refresh the UI. Null is stored but the UI is not refreshed, so the
                // controls keep the previous element's values while the data-writing handlers
                // return early.
                if (_SelectedJobElement == value)
                { return; }
                _SelectedJobElement = value;
                if (_SelectedJobElement != null)
                {
                    Update_Data_2_UI_UIThread();
                }
            }
        }
        #endregion

        #region 数据更新

        private PrintJobElement _SelectedJobElement;
        //内部更新界面数据
        private void Update_Data_2_UI()
        {
            if (SelectedJobElement == null)
            {
                return;
            }
            var data = SelectedJobElement.RegionConfig;
            // Only the enable flag is shown here: it sets the check box and enables or disables
            // the adjust button and the region fields.
            UpdateUIEnableStatus(data.enable);
            Enable_Update_UI_2_Data = false;

            RegionPrint_CheckBox.Checked = data.enable;
            Enable_Update_UI_2_Data = true;
        }
        //更新界面默认状态
        private void UpdateUIEnableStatus(bool enableRegion)
        {
            Button_AdjustRegion.Enabled = enableRegion;
            RegionConfigControl_WithoutEnable.Enabled = enableRegion;
        }
        //在UI线程中更新数据
        private void Update_Data_2_UI_UIThread()
        {
            // Hands Update_Data_2_UI, wrapped in a MethodInvoker, to
            // StaticHelper.BeginInvoke_Custom together with this control instead of calling it
            // directly from the SelectedJobElement setter.
            MethodInvoker del = new MethodInvoker(() =>
            {
                Update_Data_2_UI();
            });
            StaticHelper.BeginInvoke_Custom(this, del);
        }

        public Boolean Enable_Update_UI_2_Data
        {
            get
            {
                return _enable_Update_UI_2_Data;
            }
            set
            {
                _enable_Update_UI_2_Data = value;
            }
        }

        //将UI上的数据更新到本地
        private void Update_UI_2_Data()
        {
            // Skipped while a data-to-UI update is writing the check box, or when nothing is
            // selected.
            if (!Enable_Update_UI_2_Data || SelectedJobElement == null)
            {
                return;
            }
            var data = SelectedJobElement.RegionConfig;
            // Only enable is written here; the position and size fields are written by the child
            // control's value-changed handler and by the adjust dialog.
            data.enable = RegionPrint_CheckBox.Checked;
            //更新界面到数据中
            SelectedJobElement.RegionConfig = data;
        }

        public List<PrintJobElement> AllSelectedPreviewElement
        {
            set
            {
                // For example, a selection of [A, B] edits A only, and null or an empty list
                // clears the selection.
                if ((value != null) && (value.Count > 0))
                {
                    SelectedJobElement = value[0];
                    return;
                }
                SelectedJobElement = null;
            }
        }
        #endregion

        #region 界面布局

        private void Initialize_Layout()
        {
            // Two columns: the check box and the adjust button share the first row, and
            // RegionConfigControl_WithoutEnable spans both columns (span 2, 1) on the second.
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);


            new Pelvilia.Common.UI.Layout.GridData(RegionPrint_CheckBox, myUI.GridLayoutHAlignment.Center, myUI.GridLayoutVAlignment.Center, true, false, 1, 1)
                { Layout = gridLayout };
            new Pelvilia.Common.UI.Layout.GridData(Button_AdjustRegion, myUI.GridLayoutHAlignment.Center, myUI.GridLayoutVAlignment.Center, true, false, 1, 1)
                { Layout = gridLayout };

            new Pelvilia.Common.UI.Layout.GridData(RegionConfigControl_WithoutEnable, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false, 2, 1)
            { Layout = gridLayout };

            Size = gridLayout.PreferredContainerSize;
        }
        #endregion

        #region PCS相关

        public RegionConfigControl_WithoutEnable RegionConfigControl_WithoutEnable
        {
            get
            {
                if (_regionConfigControl_WithoutEnable == null)
                {
                    _regionConfigControl_WithoutEnable = new RegionConfigControl_WithoutEnable();
                    _regionConfigControl_WithoutEnable.Event_ValueChanged += _regionConfigControl_WithoutEnable_Event_ValueChanged;
                }
                return _regionConfigControl_WithoutEnable;
            }
        }

        private void _regionConfigControl_WithoutEnable_Event_ValueChanged(object sender, EventArgs e)
        {
            if (SelectedJobElement == null)
            {
                return;
            }
            // All four values are copied on every change, not just the one that changed, so after
            // each change the element holds the child control's whole rectangle in millimetres.
            var data = SelectedJobElement.RegionConfig;
            data.x_mm = RegionConfigControl_WithoutEnable.Region_X_mm;
            data.y_mm = RegionConfigControl_WithoutEnable.Region_Y_mm;
            data.width_mm = RegionConfigControl_WithoutEnable.Region_Width_mm;
            data.height_mm = RegionConfigControl_WithoutEnable.Region_Height_mm;
            SelectedJobElement.RegionConfig = data;
        }
        private RegionConfigControl_WithoutEnable _regionConfigControl_WithoutEnable;

        CheckBox RegionPrint_CheckBox
        {
            get
            {
                if (_regionPrint_CheckBox == null)
                {
                    _regionPrint_CheckBox = new CheckBox();
                    List<string> ids = new List<string>();
                    // The caption joins two localized strings, the region-config text and the
                    // enable text, with LanguageResource.StringConnect.
                    ids.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.RegionConfig));
                    ids.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Enable));
                    _regionPrint_CheckBox.Text = LanguageResource.StringConnect(ids);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_regionPrint_CheckBox);
                    // Click rather than CheckedChanged is handled, so setting Checked from code in
                    // Update_Data_2_UI does not call this handler.
                    _regionPrint_CheckBox.Click += _regionPrint_CheckBox_Click;
                }
                return _regionPrint_CheckBox;
            }
        }
        private CheckBox _regionPrint_CheckBox;

        private void _regionPrint_CheckBox_Click(Object sender, EventArgs e)
        {
            // Data is written first, then the enabled state follows the box's new value; for
            // example, unticking disables the adjust button and the region fields.
            Update_UI_2_Data();
            UpdateUIEnableStatus(RegionPrint_CheckBox.Checked);
        }


        private Button Button_AdjustRegion
        {
            get
            {
                if (_button_AdjustRegion == null)
                {
                    _button_AdjustRegion = new Button();
                    _button_AdjustRegion.Font = GlobalOption.Instance.Font;
                    _button_AdjustRegion.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.AdjustRegion);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_AdjustRegion);
                    _button_AdjustRegion.Click += _button_AdjustRegion_Click;
                }
                return _button_AdjustRegion;
            }
        }
        private Button _button_AdjustRegion;

        private void _button_AdjustRegion_Click(Object sender, EventArgs e)
        {
            if (SelectedJobElement == null)
            {
                return;
            }
            // A null path, or a file that does not exist, is logged and reported in a tip box, and
            // the dialog is not opened.
            if (
                (SelectedJobElement.PreviewFullPath == null)
                ||
                (System.IO.File.Exists(SelectedJobElement.PreviewFullPath) == false)
                )
            {
                string str = "image is empty.";
                log.Info(str);
                MessageBox.Show(this, str, "Tip");
                return;
            }
            // The image is disposed only after the modal dialog has closed, because the dialog
            // gets this image for as long as it is open.
            // The image loader wants the platform's separators: under Mono it fails on backslashes.
            using (var image = System.Drawing.Image.FromFile(SelectedJobElement.PreviewFullPath.Replace('\\', System.IO.Path.DirectorySeparatorChar)))
            {

                // The dialog gets the job's physical size in millimetres along with the image, and
                // the current RegionConfig as its starting region.
                System.Drawing.SizeF size = new System.Drawing.SizeF(SelectedJobElement.JobInfo_Width_mm
                    , SelectedJobElement.JobInfo_Height_mm);
                var imageRegion = new ImageRegionEditForm(image, size, SelectedJobElement.RegionConfig);
                var result = imageRegion.ShowDialog();
                // Any result other than OK leaves everything unchanged. On OK, the four values are
                // copied into the embedded fields so the screen matches, and into RegionConfig,
                // which is then assigned back to the element.
                if (result == DialogResult.OK)
                {
                    RegionConfigControl_WithoutEnable.Region_X_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_X_mm;
                    RegionConfigControl_WithoutEnable.Region_Y_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_Y_mm;
                    RegionConfigControl_WithoutEnable.Region_Width_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_Width_mm;
                    RegionConfigControl_WithoutEnable.Region_Height_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_Height_mm;
                    var data = SelectedJobElement.RegionConfig;
                    data.x_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_X_mm;
                    data.y_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_Y_mm;
                    data.width_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_Width_mm;
                    data.height_mm = imageRegion.RegionConfigControl_WithoutEnable.Region_Height_mm;

                    SelectedJobElement.RegionConfig = data;
                }
            }
        }
        #endregion
    }
}
