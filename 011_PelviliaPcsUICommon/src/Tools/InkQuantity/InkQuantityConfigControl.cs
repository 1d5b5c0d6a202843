/*
 * Builds a panel of three numeric editors for the small, middle and big ink dot sizes, labelled in
 * picolitres, and keeps them bound to the global ink-size setting that GlobalConfigDLL reads and
 * writes. Each editor and label is created by its property the first time the layout code asks for
 * it, and each editor takes its starting value from the current setting. On every change, an
 * editor writes its one field back by reading the whole SInkSize record, changing that field and
 * storing the record again. The constructor applies the designer settings, hooks Load and
 * Disposed, and then lays out one group box holding all six controls, sizing itself to fit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.Common.Tools.InkQuantity
{
    public class InkQuantityConfigControl:UserControl
    {
        /// <summary>
        /// Stays null in this class because InitializeComponent below never assigns it, so the
        /// disposal branch in Dispose is skipped.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public InkQuantityConfigControl()
        {
            // Designer settings are applied before Initialize builds the layout and sets Size from
            // it.
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            this.Load += InkQuantityConfigControl_Load;
            this.Disposed += new EventHandler(InkQuantityConfigControl_Disposed);

            this.Initialize_Layout();
        }

        void Initialize_Layout()
        {
            // The outer grid holds only the ink-size group box, with 8-pixel margins and 4-pixel
            // spacing.
            GridLayout gridLayout = new GridLayout(this, 2 );
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);

            {
                // Calling CreateGroupBox_InkSize here fills and sizes the group box before it is
                // placed, so the outer grid measures the box at its final size.
                new GridData(this.CreateGroupBox_InkSize(),GridLayoutHAlignment.Center,GridLayoutVAlignment.Center).Layout = gridLayout;
            }            
            
            // Sizes this control to the preferred size the grid computed from its content, so a
            // caller reading Size after construction gets a fitted value.
            this.Size = gridLayout.PreferredContainerSize;
        }

        System.Windows.Forms.GroupBox _groupBox_InkSize;
        /// <summary>
        /// Built on first access and cached, so CreateGroupBox_InkSize and the outer layout work on
        /// the same GroupBox instance.
        /// </summary>
        System.Windows.Forms.GroupBox GroupBox_InkSize
        {
            get
            {
                if (_groupBox_InkSize == null)
                {
                    _groupBox_InkSize = new GroupBox();
                    _groupBox_InkSize.Font = GlobalOption.Instance.Font;

                    // The title is assembled from two separate resource strings joined by
                    // LanguageResource.StringConnect, so its wording follows the current language.
                    List<string> stringArray = new List<string>();
                    stringArray.Add(LanguageResource.GetResourceString(EStringResourceId.Area));

                    stringArray.Add(LanguageResource.GetResourceString(EStringResourceId.MSG_墨滴尺寸));
                    _groupBox_InkSize.Text = LanguageResource.StringConnect(stringArray);
                }
                return _groupBox_InkSize;
            }
        }
        /// <summary>
        /// Adds the three label and editor pairs in small, middle, big order, then sets the box's
        /// client area to the grid's preferred size; it returns the cached GroupBox_InkSize
        /// instance rather than a new box.
        /// </summary>
        System.Windows.Forms.GroupBox CreateGroupBox_InkSize()
        {
            GridLayout gridLayout = new GridLayout(this.GroupBox_InkSize,2);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            {
                // Each pair is added label first, editor second; reading these properties here is
                // what creates the editors and loads their starting values from the global
                // setting.
                new GridData(this.DotSize_Small_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center,true,false).Layout = gridLayout;
                new GridData(this.DotSize_Small_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
                new GridData(this.DotSize_Middle_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center,true,false).Layout = gridLayout;
                new GridData(this.DotSize_Middle_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
                new GridData(this.DotSize_Big_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
                new GridData(this.DotSize_Big_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            }
            this.GroupBox_InkSize.ClientSize = gridLayout.PreferredContainerSize;

            return this.GroupBox_InkSize;
        }

        System.Windows.Forms.NumericUpDown _dotSize_Big_Control;
        /// <summary>
        /// Big dot size editor with two decimals and a range of 0 to 100. The starting value is
        /// loaded before ValueChanged is attached, so loading it does not write the setting
        /// straight back; only later edits do.
        /// </summary>
        public System.Windows.Forms.NumericUpDown DotSize_Big_Control
        {
            get
            {
                if( _dotSize_Big_Control == null )
                {
                    _dotSize_Big_Control = new NumericUpDown();
                    _dotSize_Big_Control.TextAlign = HorizontalAlignment.Center;
                    _dotSize_Big_Control.DecimalPlaces = 2;
                    _dotSize_Big_Control.Minimum = 0;
                    _dotSize_Big_Control.Maximum = 100;
                    // The stored float is converted to decimal for the editor; the setting is read
                    // at this moment, so the editor shows whatever value is current when the
                    // property is first touched.
                    StaticHelper.NumericUpDown_SetValue(_dotSize_Big_Control, (decimal)GlobalConfigDLL.ColorDensityParam_InkSize_Get().big_pl);
                    _dotSize_Big_Control.ValueChanged += _dotSize_Big_Control_ValueChanged;
                }
                return _dotSize_Big_Control;
            }
        }

        /// <summary>
        /// Fetching the whole SInkSize first keeps the small and middle sizes as they currently
        /// stand; only big_pl is replaced before the record is written back by reference. Example:
        /// stored sizes 3, 6 and 12 with the editor set to 15 write back 3, 6 and 15.
        /// </summary>
        void _dotSize_Big_Control_ValueChanged(object sender, EventArgs e)
        {
            SInkSize inkSize = GlobalConfigDLL.ColorDensityParam_InkSize_Get();
            inkSize.big_pl = (float)this.DotSize_Big_Control.Value;
            GlobalConfigDLL.ColorDensityParam_InkSize_Set(ref inkSize);
        }
        System.Windows.Forms.NumericUpDown _dotSize_Middle_Control;
        /// <summary>
        /// Built the same way as the big editor but bound to middle_pl, with the handler attached
        /// after the starting value is loaded for the same reason.
        /// </summary>
        public System.Windows.Forms.NumericUpDown DotSize_Middle_Control
        {
            get
            {
                if (_dotSize_Middle_Control == null)
                {
                    _dotSize_Middle_Control = new NumericUpDown();
                    _dotSize_Middle_Control.TextAlign = HorizontalAlignment.Center;
                    _dotSize_Middle_Control.DecimalPlaces = 2;
                    _dotSize_Middle_Control.Minimum = 0;
                    _dotSize_Middle_Control.Maximum = 100;
                    StaticHelper.NumericUpDown_SetValue(_dotSize_Middle_Control, (decimal)GlobalConfigDLL.ColorDensityParam_InkSize_Get().middle_pl);
                    _dotSize_Middle_Control.ValueChanged += _dotSize_Middle_Control_ValueChanged;
                }
                return _dotSize_Middle_Control;
            }
        }

        /// <summary>
        /// Same read, change and write as the big handler, changing only middle_pl.
        /// </summary>
        void _dotSize_Middle_Control_ValueChanged(object sender, EventArgs e)
        {
            SInkSize inkSize = GlobalConfigDLL.ColorDensityParam_InkSize_Get();
            inkSize.middle_pl = (float)this.DotSize_Middle_Control.Value;
            GlobalConfigDLL.ColorDensityParam_InkSize_Set(ref inkSize);
        }
        System.Windows.Forms.NumericUpDown _dotSize_Small_Control;
        /// <summary>
        /// Built the same way as the big editor but bound to small_pl.
        /// </summary>
        public System.Windows.Forms.NumericUpDown DotSize_Small_Control
        {
            get
            {
                if (_dotSize_Small_Control == null)
                {
                    _dotSize_Small_Control = new NumericUpDown();
                    _dotSize_Small_Control.TextAlign = HorizontalAlignment.Center;
                    _dotSize_Small_Control.DecimalPlaces = 2;
                    _dotSize_Small_Control.Minimum = 0;
                    _dotSize_Small_Control.Maximum = 100;
                    StaticHelper.NumericUpDown_SetValue(_dotSize_Small_Control, (decimal)GlobalConfigDLL.ColorDensityParam_InkSize_Get().small_pl);
                    _dotSize_Small_Control.ValueChanged += _dotSize_Small_Control_ValueChanged;
                }
                return _dotSize_Small_Control;
            }
        }
        /// <summary>
        /// Same read, change and write as the big handler, changing only small_pl.
        /// </summary>
        void _dotSize_Small_Control_ValueChanged(object sender, EventArgs e)
        {
            SInkSize inkSize = GlobalConfigDLL.ColorDensityParam_InkSize_Get();
            inkSize.small_pl = (float)this.DotSize_Small_Control.Value;
            GlobalConfigDLL.ColorDensityParam_InkSize_Set(ref inkSize);
        }
        System.Windows.Forms.Label _dotSize_Small_Label;
        /// <summary>
        /// The label appends the "(pl)" unit to the localized size name; SetFont_AdjustControlSize
        /// is called after Text is set, so it works on the final caption.
        /// </summary>
        public System.Windows.Forms.Label DotSize_Small_Label
        {
            get
            {
                if( _dotSize_Small_Label == null )
                {
                    _dotSize_Small_Label = new Label();
                    _dotSize_Small_Label.Text = LanguageResource.GetResourceString(EStringResourceId.Small) + "(pl)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Small_Label);
                }
                return _dotSize_Small_Label;
            }
        }
        System.Windows.Forms.Label _dotSize_Big_Label;
        public System.Windows.Forms.Label DotSize_Big_Label
        {
            get
            {
                if (_dotSize_Big_Label == null)
                {
                    _dotSize_Big_Label = new Label();
                    _dotSize_Big_Label.Text = LanguageResource.GetResourceString(EStringResourceId.Big) + "(pl)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Big_Label);
                }
                return _dotSize_Big_Label;
            }
        }
        System.Windows.Forms.Label _dotSize_Middle_Label;
        public System.Windows.Forms.Label DotSize_Middle_Label
        {
            get
            {
                if (_dotSize_Middle_Label == null)
                {
                    _dotSize_Middle_Label = new Label();
                    _dotSize_Middle_Label.Text = LanguageResource.GetResourceString(EStringResourceId.Middle) + "(pl)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_dotSize_Middle_Label);
                }
                return _dotSize_Middle_Label;
            }
        }

        void InkQuantityConfigControl_Disposed(object sender, EventArgs e)
        {
        }
        void InkQuantityConfigControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal and only if it exists; in this
        /// class it stays null, so only the base disposal runs.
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
        /// Sets font-based autoscaling with a 6 by 13 base; it adds no child controls, because the
        /// properties above create them on demand.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InkQuantityConfigControl";
            this.ResumeLayout(false);

        }

    }
}
