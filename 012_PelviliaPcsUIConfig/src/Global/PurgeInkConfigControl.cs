/*
 * Builds a group box titled with the localized Purge and Config strings and fills it with one row
 * for each purge ink colour that GlobalConfigDLL reports. For each colour a
 * PurgeInkConfigControl_Single is created, which loads that colour's display name and control
 * device index. Only its name label and its device combo box are placed in a two-column grid, so
 * each row reads name then selector. Choices made in those combo boxes are written back by the
 * single control's own handler, not here. The outer control then takes on the group box's size.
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
    /// PurgeInk设置控件
    /// </summary>
    public class PurgeInkConfigControl : UserControl
    {
        private  ILog _log = null;
        private IContainer components = null;

        public PurgeInkConfigControl()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        /// <summary>
        /// Creates the logger on first use. GetCurrentMethod inside this getter returns the getter
        /// itself, whose declaring type is this class, so the logger is named after the class's
        /// full type name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    String className = (MethodBase.GetCurrentMethod().DeclaringType.ToString());
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }


        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;

            this.Initialize_Layout();
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Initialize_Layout()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            List<String> guiTextList = new List<string>();
            guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Purge));
            guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
            groupBox.Text = LanguageResource.StringConnect(guiTextList);

            // With two columns, each colour adds a label cell and then a combo box cell, so the
            // cells wrap into exactly one row per colour.
            GridLayout gridLayout_SensorConfigControl = new GridLayout(groupBox, 2);
            gridLayout_SensorConfigControl.SetSpacing(4, 4);
            gridLayout_SensorConfigControl.SetMargins(8, 8, 8, 8);
            EColorCode[] colorCodeList = GlobalConfigDLL.PurgeInk_ColorCodeList_Get();
            // A null colour list leaves the group box with no rows.
            if (null != colorCodeList)
            {
                foreach (EColorCode colorCode in colorCodeList)
                {
                    // The single control's lazy getters create its label and combo box on the
                    // reads below. Its instance stays reachable through the combo box's
                    // SelectedIndexChanged handler, which writes the user's choice back.
                    PurgeInkConfigControl_Single purgeInkConfigControl_Single = new PurgeInkConfigControl_Single(colorCode);
                    new GridData(purgeInkConfigControl_Single.ColorCode_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                    new GridData(purgeInkConfigControl_Single.ControlDeviceIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                }
            }

            // ClientSize is only the inner area. Setting it grows the box's Size by its border and
            // caption, and the control copies that outer Size so the box fits exactly.
            groupBox.ClientSize = gridLayout_SensorConfigControl.PreferredContainerSize;
            Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the container created in InitializeComponent, then lets the base class release
            // the rest.
            if (disposing && (components != null))
            {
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
