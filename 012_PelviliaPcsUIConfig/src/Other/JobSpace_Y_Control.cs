/*
 * Edits the Y job space with one label and one NumericUpDown placed by a GridLayout. The number is
 * converted between millimetres and the active length unit through LengthUnitHelper, in both
 * directions. Both controls are built once, when the constructor lays them out, so the label and
 * the value follow the unit that is active at that moment. Every value change reads the whole Y
 * origin structure from GlobalConfigDLL and writes it back.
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
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.UI.Config.Other
{
    /// <summary>
    /// Y方向作业间距: the distance kept in Y from the previous print (SOriginParam_Y.jobSpace_mm),
    /// shown in the current length unit.
    /// </summary>
    public class JobSpace_Y_Control : UserControl
    {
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

        private Label _jobSpace_Label;
        private NumericUpDown _jobSpace_Control;
        private System.ComponentModel.IContainer components = null;

        public JobSpace_Y_Control()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so its AutoScaleMode of None replaces the Font mode
            // set there.
            Initialize();
        }

        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            AutoScaleMode = AutoScaleMode.None;

            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);

            new GridData(JobSpace_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            new GridData(JobSpace_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;

            // Read after both controls are added, so the preferred size includes them.
            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// 标签: "Y" 作业 间隙 (单位)
        /// </summary>
        private Label JobSpace_Label
        {
            get
            {
                if (null == _jobSpace_Label)
                {
                    _jobSpace_Label = new Label();

                    // Three parts, the axis letter and two localized words, are joined by
                    // LanguageResource.StringConnect, and the unit abbreviation is then appended
                    // to the joined text.
                    List<string> stringList = new List<string>();
                    stringList.Add("Y");
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job));
                    stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Space));

                    _jobSpace_Label.Text = LengthUnitHelper.AddCurrentUniAbbreviation(LanguageResource.StringConnect(stringList));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_jobSpace_Label);
                    _jobSpace_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                }

                return _jobSpace_Label;
            }
        }

        private NumericUpDown JobSpace_Control
        {
            get
            {
                if (null == _jobSpace_Control)
                {
                    _jobSpace_Control = new NumericUpDown();
                    // The range 0 to 9999 and the two decimals apply in the display unit, so the
                    // limit in millimetres depends on which unit is active.
                    _jobSpace_Control.Minimum = 0;
                    _jobSpace_Control.Maximum = 9999;
                    _jobSpace_Control.DecimalPlaces = 2;
                    _jobSpace_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_jobSpace_Control);

                    // The stored value is loaded before ValueChanged is attached, so filling the
                    // control does not write it back.
                    SOriginParam_Y param = GlobalConfigDLL.OriginParam_Y_Get();
                    // Stored millimetres are converted to the display unit, then from float to
                    // decimal; with millimetres as the unit, a stored 12.5 shows as 12.50.
                    _jobSpace_Control.NumericUpDown_SetValue((decimal)LengthUnitHelper.Millimeter_2_CurrentUnitValue(param.jobSpace_mm));
                    _jobSpace_Control.ValueChanged += jobSpaceControl_ValueChanged;
                }

                return _jobSpace_Control;
            }
        }

        private void jobSpaceControl_ValueChanged(object sender, EventArgs e)
        {
            // Reads the whole Y origin structure and changes only jobSpace_mm, so the other fields
            // keep their stored values.
            SOriginParam_Y param = GlobalConfigDLL.OriginParam_Y_Get();
            // Converts back from the display unit; each ValueChanged, such as every arrow click,
            // causes one read and one write of the structure.
            param.jobSpace_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)JobSpace_Control.Value);
            if (!GlobalConfigDLL.OriginParam_Y_Set(ref param))
            {
                // Only logged; the box keeps showing the entered value.
                log.Error("GlobalConfigDLL.OriginParam_Y_Set(...) failure.");
            }
        }

        /// <summary>
        /// Disposes the component container when called with disposing true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container; Initialize later overwrites this AutoScaleMode.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
