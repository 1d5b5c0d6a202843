/*
 * Lets the user choose which pattern color is used for bidirectional calibration. The combo lists
 * the color code for each pattern color index from GlobalConfigDLL, in index order. Its initial
 * selection comes from colorIndexOfBidir in the horizontal calibration parameters. A change maps
 * the chosen code back to an index and writes the whole parameter struct back, throwing
 * CustomApplicationException if reading or writing the parameters reports failure. The label and
 * combo are built lazily on their first read during layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.UI.Calibration;

namespace Pelvilia.Pcs.UI.Calibration.Other
{
    public partial class BidirectionColorControl_Pattern : UserControl
    {
        #region [Field.Declaration]
        private Label _bidirColor_Label = null;
        private ComboBoxEx _bidirColor_Control = null;
        #endregion

        #region [Constructor.Method]
        public BidirectionColorControl_Pattern()
        {
            this.InitializeComponent();
            this.Initialize();
        }//BidirectionColorControl_Pattern()
        #endregion


        #region [Private.Method]
        private void Initialize()
        {
            // The global font and AutoScaleMode.None are applied before layout, so the grid
            // measures the controls at their final font.
            this.Font = GlobalOption.Instance.Font;
            this.AutoScaleMode = AutoScaleMode.None;
            //
            this.Load += this.BidirectionColorControl_Pattern_Load;
            this.Disposed += this.BidirectionColorControl_Pattern_Disposed;
            //
            this.Initialize_Layout();
        }//Initialize()
        private void BidirectionColorControl_Pattern_Disposed(object sender, EventArgs e)
        {

        }//BidirectionColorControl_Pattern_Disposed(...)
        private void BidirectionColorControl_Pattern_Load(object sender, EventArgs e)
        {

        }//BidirectionColorControl_Pattern_Load(...)
        /// <summary>
        /// A single label/combo pair on a two-column grid. The control's size follows the grid's
        /// preferred size once both cells are attached.
        /// </summary>
        private void Initialize_Layout()
        {
            var gridLayout = new GridLayout(this, 2, true);
            gridLayout.SetSpacing(4, 4);
            //
            var gpControl_bidirColor = new GridData(this.BidirColor_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, false);
            gpControl_bidirColor.Layout = gridLayout;
            var gpContrBidirColor = new GridData(this.BidirColor_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top, true, false);
            gpContrBidirColor.Layout = gridLayout;
            //
            this.Size = gridLayout.PreferredContainerSize;
        }//Initialize_Layout()
        #endregion

        #region [Public.Property]
        public Label BidirColor_Label
        {
            get
            {
                if (this._bidirColor_Label == null)
                {
                    this._bidirColor_Label = new Label();
                    // Joins two localized strings, with the second one in parentheses after the
                    // first.
                    string labelText = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Num_0_Index_0_29);
                    labelText += "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Num_0_Index_0_49) + ")";
                    //
                    this._bidirColor_Label.Text = labelText;
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_bidirColor_Label);
                }
                return this._bidirColor_Label;
            }
        }//BidirColor_Label
        public ComboBoxEx BidirColor_Control
        {
            get
            {
                if (this._bidirColor_Control == null)
                {
                    this._bidirColor_Control = new ComboBoxEx();
                    this._bidirColor_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    //
                    int colorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int i = 0; i < colorCount; ++i)
                    {
                        // Items are added in index order, so item i holds the code for color index
                        // i.
                        var color = GlobalConfigDLL.Pattern_ColorCode_ByIndex(i);
                        this._bidirColor_Control.Items.Add(color);
                    }
                    //
                    GlobalOption.Instance.SetFont_AdjustControlSize(_bidirColor_Control);
                    //
                    var para = new SCaliParam_Horizontal();
                    // Reads the current horizontal calibration parameters and selects the code for
                    // their stored bidirectional color index. The handler is attached afterwards,
                    // so this selection is not written back.
                    GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref para);
                    this._bidirColor_Control.SelectedItem = GlobalConfigDLL.Pattern_ColorCode_ByIndex(para.colorIndexOfBidir);
                    //                    
                    this._bidirColor_Control.SelectedValueChanged += this._bidirColor_Control_SelectedValueChanged;
                }
                return this._bidirColor_Control;
            }
        }//BidirColor_Control
        /// <summary>
        /// Reads the whole parameter struct, changes only colorIndexOfBidir, and writes it back, so
        /// the other fields keep their values. No exception is caught here, so a failed read or
        /// write escapes from the selection event.
        /// </summary>
        private void _bidirColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            var para = new SCaliParam_Horizontal();
            if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Get(ref para))
            {
                throw new CustomApplicationException("CaliConfig_Horizon_Param_Get(...) failure.");
            }
            //
            var colorCode = (EColorCode)(this.BidirColor_Control.SelectedItem);
            // Converts the code back to its index, the form in which the parameters store the
            // color.
            para.colorIndexOfBidir = GlobalConfigDLL.Pattern_ColorIndex_ByCode(colorCode);
            if (!GlobalConfigDLL.CaliConfig_Horizon_Param_Set(ref para))
            {
                throw new CustomApplicationException("CaliConfig_Horizon_Param_Set(...) failure.");
            }
        }//_bidirColor_Control_SelectedValueChanged(...)
        #endregion
    }//BidirectionColorControl_Pattern
}
