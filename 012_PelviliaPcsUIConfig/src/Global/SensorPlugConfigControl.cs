/*
 * Builds a group box titled with the localized Sensor and Set strings, listing every sensor
 * configuration that GlobalConfigDLL returns. Each SSensorConfigParam gets a
 * SensorPlugConfigControl_Single. That control's label, sensor-index combo box and trigger-type
 * combo box are placed as one row of a three-column grid. Changes in those combo boxes are saved
 * by the single control's handlers, not here. The whole control starts disabled and sizes itself
 * to the finished group box.
 */
using log4net;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// 感应器接插设置控件
    /// </summary>
    public class SensorPlugConfigControl : UserControl
    {
        private  ILog _log = null;
        private IContainer components = null;

        public SensorPlugConfigControl()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// Creates the logger on first use, named after this class's full type name, because the
        /// getter's declaring type is this class.
        /// </summary>
        private ILog log
        {
            get
            {
                if (null == this._log)
                {
                    String className = (MethodBase.GetCurrentMethod().DeclaringType.ToString());
                    this._log = LogManager.GetLogger(className);
                }
                return this._log;
            }
        }


        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // A disabled parent also disables every child in the WinForms control tree. The host
            // must set Enabled to true before any sensor setting can be edited.
            Enabled = false;
            this.Font = GlobalOption.Instance.Font;

            this.Load += new System.EventHandler(this.SensorPlugConfigControl_Load);
            this.Disposed += new System.EventHandler(this.SensorPlugConfigControl_Disposed);
            this.Initialize_Layout();
           
        }

        private void SensorPlugConfigControl_Disposed(object sender, EventArgs e)
        {
        }

        private void SensorPlugConfigControl_Load(object sender, EventArgs e)
        {
        }
       
        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            List<String> guiTextList = new List<string>();
            guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
            guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set));
            groupBox.Text = LanguageResource.StringConnect(guiTextList);
          
            // The three columns match the three controls taken from each single control, so each
            // sensor configuration fills exactly one row.
            GridLayout gridLayout_SensorConfigControl = new GridLayout(groupBox, 3);
            gridLayout_SensorConfigControl.SetSpacing(4, 4);
            gridLayout_SensorConfigControl.SetMargins(8, 8, 8, 8);
            SSensorConfigParam[] sensorConfigParamList = GlobalConfigDLL.SensorConfig_SensorConfigParam_Get();
            // A null list leaves the group box with no rows.
            if (null != sensorConfigParamList)
            {
                foreach (SSensorConfigParam param in sensorConfigParamList)
                {
                    // The single control's constructor has already created these three controls
                    // and laid them into its own grid. Here the same instances are placed into the
                    // group box grid. The single instance stays reachable through their change
                    // handlers.
                    SensorPlugConfigControl_Single sensorConfigControl_Single = new SensorPlugConfigControl_Single(param);
                    new GridData(sensorConfigControl_Single.Sensor_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                    new GridData(sensorConfigControl_Single.SensorIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                    new GridData(sensorConfigControl_Single.SensorTriggerType_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                }
            }

            // Setting ClientSize grows the group box's Size by its border and caption. The control
            // copies that outer Size so the box fits exactly.
            groupBox.ClientSize = gridLayout_SensorConfigControl.PreferredContainerSize;
            Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Frees the container created in InitializeComponent before the base class cleans
                // up.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }


}
