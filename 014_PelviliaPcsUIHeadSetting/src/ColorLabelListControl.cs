/*
 * Builds a panel of colored labels, one for each name and color pair in the parameter. A row
 * layout places them, taking its orientation, spacing and margins from that same parameter. The
 * constructor stores the parameter before Initialize runs because the layout pass reads it at
 * once. After the labels are placed, the control sets its size to the layout's preferred container
 * size, so the size is fixed at construction.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using System.Drawing;
using Pelvilia.Pcs.DataType.HeadSetting;
using Pelvilia.Pcs.DataType.Option;
namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class ColorLabelListControl : UserControl
    {
        #region 构造和初始化

        public ColorLabelListControl(ColorLabelListControlParameter param)
        {
            InitializeComponent();
            // The parameter must be assigned before Initialize, since Initialize_Layout reads its
            // layout type, spacing, margins, label size and color list.
            this.Parameter = param;
            Initialize();
        }

        private void Initialize()
        {
            // Replaces the Font scaling mode set in InitializeComponent, so the sizes computed
            // from the layout below are kept as computed.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            //窗体加载事件
            this.Load += new EventHandler(ColorLabelListControl_Load);
            //窗体关闭事件
            this.Disposed += new EventHandler(ColorLabelListControl_Disposed);

            this.TabStop = false;
            Initialize_Layout();
        }
        #endregion

        #region 窗体关闭和加载
        /// <summary>
        /// Removes the same two handlers that Initialize attached.
        /// </summary>
        private void ColorLabelListControl_Disposed(object sender, EventArgs e)
        {
            //窗体加载事件
            this.Load -= new EventHandler(ColorLabelListControl_Load);
            //窗体关闭事件
            this.Disposed -= new EventHandler(ColorLabelListControl_Disposed);
        }

        private void ColorLabelListControl_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 布局初始化
        private void Initialize_Layout()
        {
            //布局初始化
            RowLayout topRowLayout = new RowLayout(this, Parameter.ColorLabelLayoutType);
            topRowLayout.SetSpacing(Parameter.Spacing.Width, Parameter.Spacing.Height);
            topRowLayout.SetMargins(Parameter.Margins.Left, Parameter.Margins.Right, Parameter.Margins.Top, Parameter.Margins.Bottom);
            
            // A null list yields no labels, and the control is then sized from the empty layout.
            if (Parameter.ColorNameVsValueList != null)
            {
                foreach (ColorNameVsValue colorNameVsValue in Parameter.ColorNameVsValueList)
                {
                    Label labelOriginalColor = new Label();
                    labelOriginalColor.Text = colorNameVsValue.ColorName;
                    labelOriginalColor.TextAlign = ContentAlignment.MiddleCenter;
                    labelOriginalColor.ForeColor = colorNameVsValue.ColorValue_Inverse;
                    labelOriginalColor.BackColor = colorNameVsValue.ColorValue;
                    // The font-based size is taken first, then each side is raised to at least the
                    // parameter's label size; e.g. a 30x13 text fit with a 40x20 minimum gives
                    // 40x20, while a 60x13 fit gives 60x20.
                    GlobalOption.Instance.SetFont_AdjustControlSize(labelOriginalColor);
                    labelOriginalColor.Width = Math.Max(labelOriginalColor.Width, Parameter.LabelSize.Width);
                    labelOriginalColor.Height = Math.Max(labelOriginalColor.Height, Parameter.LabelSize.Height);
                    // The RowData object is not kept; placing the label depends on the Layout
                    // assignment in the initializer.
                    new RowData(labelOriginalColor) { Layout = topRowLayout };
                }
            }

            // Read only after every label is added, so the size covers all of them.
            Size outerSize = topRowLayout.PreferredContainerSize;
            this.Size = outerSize;
        }

        private ColorLabelListControlParameter Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        #endregion

        #region Code Lib
        /// <summary>
        /// The designer container is disposed only on explicit disposal, then the base class
        /// finishes the work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// Starts as a default parameter object, and the constructor replaces it with the caller's.
        /// </summary>
        private ColorLabelListControlParameter _parameter = new ColorLabelListControlParameter();
    }
}
