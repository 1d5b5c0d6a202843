/*
 * Provides a small settings panel that chooses the pattern color used for drawing calibration
 * steps. It has a label and a drop-down list in one two-column grid row. The list is filled from
 * the pattern color table in GlobalConfigDLL. Its starting selection comes from the stored common
 * step configuration. Changing the selection writes the matching color index back to that
 * configuration, and a failed write raises an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using log4net;

using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Calibration.Other
{
    /// <summary>
    /// StepColorControl_Pattern
    /// </summary>
    public class StepColorControl_Pattern : UserControl
    {
        private IContainer components;

        #region CONSTRUCTORs
        /// <summary>
        /// StepColorControl_Pattern
        /// </summary>
        public StepColorControl_Pattern()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region PROCEDURE
        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // The global font is applied before Initialize_Layout builds the children and computes
            // the preferred size.
            Font = GlobalOption.Instance.Font;

            // This replaces the Font auto-scaling that InitializeComponent set just before, so
            // this control is not rescaled by font.
            AutoScaleMode = AutoScaleMode.None;

            this.Load += new EventHandler(StepColorControl_Pattern_Load);
            this.Disposed += new EventHandler(StepColorControl_Pattern_Disposed);

            Initialize_Layout();
        }

        private void StepColorControl_Pattern_Disposed(object sender, EventArgs e)
        {
        }

        private void StepColorControl_Pattern_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Initialize_Layout
        /// </summary>
        private void Initialize_Layout()
        {
            // With two columns, the label and the combobox fill one row side by side.
            GridLayout gl = new GridLayout(this, 2);
            gl.SetSpacing(4, 4);
            new GridData(StepColor_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gl };
            new GridData(StepColor_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false) { Layout = gl };

            Size = gl.PreferredContainerSize;
        }
        #endregion

        #region PROPERTY
        Label _stepColor_Label;
        /// <summary>
        /// StepColor_Label
        /// </summary>
        public Label StepColor_Label
        {
            get
            {
                if (_stepColor_Label == null)
                {
                    _stepColor_Label = new Label();
                    // The text is the joined color-wheel title and step words, followed by the
                    // scale word in parentheses.
                    String text = LanguageResource.StringConnect(new List<string>() { 
                        @FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalString_ColorWheel_Title),                        
                        @FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Step) });
                    text += "(" + @FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LocalString_Scale) + ")";
                    _stepColor_Label.Text = text;
                    // Called after the text is final, so it works on the complete label text.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepColor_Label);
                }
                return _stepColor_Label;
            }
        }

        ComboBoxEx _stepColor_Control;
        /// <summary>
        /// StepColorControl
        /// </summary>
        public ComboBoxEx StepColor_Control
        {
            get
            {
                if (_stepColor_Control == null)
                {
                    _stepColor_Control = new ComboBoxEx();
                    _stepColor_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // One item is added per pattern color, in index order. With a count of 3,
                    // codes for indices 0, 1 and 2 are added, so an item's position matches its
                    // pattern color index. A count of 0 leaves the list empty.
                    Int32 colorCountOfPattern = GlobalConfigDLL.Pattern_ColorCount_Get();
                    Int32 index = 0;
                    while (index < colorCountOfPattern)
                    {
                        EColorCode eColorCode = GlobalConfigDLL.Pattern_ColorCode_ByIndex(index);
                            _stepColor_Control.Items.Add(eColorCode);
                        index++;
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_stepColor_Control);

                    SStepConfig_CommonParam sStepConfig_CommonParam = GlobalConfigDLL.CaliConfig_Step_Common_Get();
                    // The stored colorIndexOfDraw is mapped to its color code so the matching item
                    // is selected.
                    _stepColor_Control.SelectedItem = GlobalConfigDLL.Pattern_ColorCode_ByIndex(sStepConfig_CommonParam.colorIndexOfDraw);

                    // The handler is attached after the initial SelectedItem assignment, so
                    // showing the stored value does not write it back to the configuration.
                    _stepColor_Control.SelectedValueChanged += new EventHandler(_stepColor_Control_SelectedValueChanged);
                }
                return _stepColor_Control;
            }
        }

        void _stepColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // Read-modify-write: the whole common step struct is read fresh and only
            // colorIndexOfDraw is changed, so its other fields keep their stored values when the
            // struct is set again.
            SStepConfig_CommonParam sStepConfig_CommonParam = GlobalConfigDLL.CaliConfig_Step_Common_Get();
            EColorCode eColorCode = (EColorCode)StepColor_Control.SelectedItem;
            // The selected code is converted back to a pattern index with
            // Pattern_ColorIndex_ByCode before it is stored.
            sStepConfig_CommonParam.colorIndexOfDraw = GlobalConfigDLL.Pattern_ColorIndex_ByCode(eColorCode);
            // If the write fails, the exception is thrown from inside the event handler, and the
            // combobox keeps showing the newly chosen item.
            if (!GlobalConfigDLL.CaliConfig_Step_Common_Set(ref sStepConfig_CommonParam))
                throw new CustomApplicationException("CaliConfig_Step_Common_Set(...) failure.");
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
