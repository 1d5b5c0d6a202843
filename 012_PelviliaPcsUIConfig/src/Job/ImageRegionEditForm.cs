/*
 * A dialog for choosing a rectangular region of an image in two linked ways: dragging on a
 * SelectImageRegionControl, or typing millimetre values into a RegionConfigControl_WithoutEnable.
 * The constructor stores the image, its physical size and an initial SRegionConfig, then builds
 * the layout. Building the layout creates the selector, seeded from the initial config converted
 * to fractions of the image size, and a bottom row holding the millimetre editor with OK and
 * Cancel. The two change handlers convert in opposite directions, multiplying fractions by the
 * image size or dividing millimetres by it, so each view follows the other. OK and Cancel only set
 * DialogResult, and the region stays readable through the public editor property.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using log4net;

using Pelvilia.Common.UI.Layout;

using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

using Pelvilia.Pcs.UI.SelectImageRegion;

namespace Pelvilia.Pcs.UI.Config.Job
{
    public partial class ImageRegionEditForm : Form
    {
        /// <summary>
        /// The three fields must be set before Initialize, because the layout reads
        /// SelectImageRegionControl, and its first access uses ImageSize, _regionConfig_Init and
        /// CustomImage to build and seed the selector.
        /// </summary>
        public ImageRegionEditForm(Image image, SizeF imageSize, SRegionConfig regionConfig)
        {
            InitializeComponent();

            this.CustomImage = image;
            this.ImageSize = imageSize;
            this._regionConfig_Init = regionConfig;

            Initialize();
        }

        /// <summary>
        /// Physical size of the image, in the same millimetre units as the region values, since
        /// those values are divided by it to get fractions.
        /// </summary>
        private SizeF ImageSize
        {
            get
            {
                return _imageSize;
            }
            set
            {
                _imageSize = value;
            }
        }
        private SizeF _imageSize = SizeF.Empty;

        private Image CustomImage
        {
            get
            { return _customImage; }
            set
            { _customImage = value; }
        }
        private Image _customImage;

        /// <summary>
        /// Created on first access only, so the seed rectangle comes from the initial config and
        /// ImageSize as they were at that moment.
        /// </summary>
        public SelectImageRegionControl SelectImageRegionControl
        {
            get
            {
                if (null == _selectImageRegionControl)
                {
                    // If either image dimension is zero (within Single.Epsilon), the rectangle
                    // stays all zero so nothing is divided by zero.
                    RectangleF rect = new RectangleF();
                    if (Math.Abs(ImageSize.Width) > Single.Epsilon)
                    {
                        if (Math.Abs(ImageSize.Height) > Single.Epsilon)
                        {

                            // Each value is a fraction of the image, capped at 1. For example,
                            // x_mm 50 on a 200 mm wide image gives X 0.25, and width_mm 300 gives
                            // Width 1.0. Only the upper bound is capped, and X and Width are
                            // capped separately.
                            rect.X = Math.Min(1.0f, _regionConfig_Init.x_mm / ImageSize.Width);
                            rect.Y = Math.Min(1.0f, _regionConfig_Init.y_mm / ImageSize.Height);
                            rect.Width = Math.Min(1.0f, _regionConfig_Init.width_mm / ImageSize.Width);
                            rect.Height = Math.Min(1.0f, _regionConfig_Init.height_mm / ImageSize.Height);

                        }
                    }

                    _selectImageRegionControl = new SelectImageRegionControl(CustomImage);
                    // The change handler is attached after the seed rectangle is assigned, so this
                    // first assignment cannot feed back into the millimetre editor through it.
                    _selectImageRegionControl.PercentRegionRect = rect;
                    _selectImageRegionControl.Event_PercentRegionRect_Changed += _selectImageRegionControl_Event_PercentRegionRect_Changed;
                }
                return _selectImageRegionControl;
            }
        }
        private SelectImageRegionControl _selectImageRegionControl;
        
        /// <summary>
        /// Turns the selector's fractions back into millimetres. For example, X 0.25 on a 200 mm
        /// wide image sets Region_X_mm to 50.
        /// </summary>
        void _selectImageRegionControl_Event_PercentRegionRect_Changed(object sender, EventArgs e)
        {
            this.RegionConfigControl_WithoutEnable.Region_X_mm = this.SelectImageRegionControl.PercentRegionRect.X * ImageSize.Width;
            this.RegionConfigControl_WithoutEnable.Region_Y_mm = this.SelectImageRegionControl.PercentRegionRect.Y * ImageSize.Height;
            this.RegionConfigControl_WithoutEnable.Region_Width_mm = this.SelectImageRegionControl.PercentRegionRect.Width * ImageSize.Width;
            this.RegionConfigControl_WithoutEnable.Region_Height_mm = this.SelectImageRegionControl.PercentRegionRect.Height * ImageSize.Height;
        }

        /// <summary>
        /// The title is two localized strings joined by LanguageResource.StringConnect. The form
        /// centres on its parent when shown.
        /// </summary>
        void Initialize()
        {
            var name = new List<string>();
            name.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_PcsMainFrame_MenuItem_ImageEffect));
            name.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
            this.Text = LanguageResource.StringConnect(name);

            this.StartPosition = FormStartPosition.CenterParent;

            this.Load += new EventHandler(ImageRegionEditForm_Load);

            this.Disposed += new EventHandler(ImageRegionEditForm_Disposed);

            Initialize_Layout();
        }

        void ImageRegionEditForm_Disposed(object sender, EventArgs e)
        {
        }

        void ImageRegionEditForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The selector takes the centre of a border layout with the editor-and-buttons strip below
        /// it, and the form is sized to the layout's preferred size.
        /// </summary>
        void Initialize_Layout()
        {
            BorderLayout borderLayout = new BorderLayout(this);
            borderLayout.SetMargins(8, 8, 8, 8);
            borderLayout.SetSpacing(4, 4);


            new BorderData(this.SelectImageRegionControl, BorderLayoutPosition.Center).Layout = borderLayout;

            new BorderData(CreateControl_Bottom(), BorderLayoutPosition.Bottom).Layout = borderLayout;

            this.Size = borderLayout.PreferredContainerSize;
        }
        /// <summary>
        /// Three grid columns put the millimetre editor, OK and Cancel on a single row, with the
        /// buttons centred and held to the bottom of their cells.
        /// </summary>
        System.Windows.Forms.UserControl CreateControl_Bottom()
        {
            System.Windows.Forms.UserControl control = new System.Windows.Forms.UserControl();
           
            GridLayout gridLayout_RegionConfigControl = new GridLayout(control, 3);
            gridLayout_RegionConfigControl.SetSpacing(4, 4);
            new GridData(this.RegionConfigControl_WithoutEnable).Layout = gridLayout_RegionConfigControl;
            new GridData(this.Button_OK, GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom).Layout = gridLayout_RegionConfigControl;
            new GridData(this.Button_Cancel, GridLayoutHAlignment.Center, GridLayoutVAlignment.Bottom).Layout = gridLayout_RegionConfigControl;

            control.Size = gridLayout_RegionConfigControl.PreferredContainerSize;

            return control;
        }

        System.Windows.Forms.Button Button_OK
        {
            get
            {
                if (null == _button_OK)
                {
                    _button_OK = new System.Windows.Forms.Button();
                    _button_OK.Click += new EventHandler(_button_OK_Click);
                    _button_OK.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
                    
                    // The font is applied before the size is measured, so the preferred size
                    // reflects the global font.
                    _button_OK.Font = GlobalOption.Instance.Font;

                    _button_OK.Size = _button_OK.GetPreferredSize(_button_OK.Size);
                }
                return _button_OK;

            }
        }
        System.Windows.Forms.Button _button_OK = null;
        void _button_OK_Click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it with that result.
            this.DialogResult = DialogResult.OK;
        }
        System.Windows.Forms.Button Button_Cancel
        {
            get
            {
                if (null == _button_Cancel)
                {
                    _button_Cancel = new System.Windows.Forms.Button();
                    _button_Cancel.Click += new EventHandler(_button_Cancel_Click);
                    _button_Cancel.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);

                    _button_Cancel.Font = GlobalOption.Instance.Font;

                    _button_Cancel.Size = _button_Cancel.GetPreferredSize(_button_Cancel.Size);
                }
                return _button_Cancel;

            }
        }
        System.Windows.Forms.Button _button_Cancel = null;
        void _button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Created once and wired to Event_ValueChanged, so typed millimetre values flow into the
        /// selector.
        /// </summary>
        public RegionConfigControl_WithoutEnable RegionConfigControl_WithoutEnable
        {
            get
            {
                if (null == _regionConfigControl_WithoutEnable)
                {
                    _regionConfigControl_WithoutEnable = new RegionConfigControl_WithoutEnable();
                    _regionConfigControl_WithoutEnable.Event_ValueChanged += new EventHandler(_regionConfigControl_WithoutEnable_Event_ValueChanged);
                }
                return _regionConfigControl_WithoutEnable;
            }

        }
        private RegionConfigControl_WithoutEnable _regionConfigControl_WithoutEnable;
        /// <summary>
        /// Read only when the selector is first created, to seed its rectangle.
        /// </summary>
        private SRegionConfig _regionConfig_Init;
        
        /// <summary>
        /// The inverse of the selector handler: millimetres are divided by the image size and
        /// capped at 1. For example, Region_Height_mm 80 on a 160 mm tall image gives Height 0.5.
        /// If either image dimension is zero, the selector receives an empty rectangle.
        /// </summary>
        void _regionConfigControl_WithoutEnable_Event_ValueChanged(object sender, EventArgs e)
        {
            RectangleF rect = new RectangleF();
            if (Math.Abs(ImageSize.Width) > Single.Epsilon)
            {
                if (Math.Abs(ImageSize.Height) > Single.Epsilon)
                {

                    rect.X = Math.Min(1.0f, this.RegionConfigControl_WithoutEnable.Region_X_mm / ImageSize.Width);
                    rect.Y = Math.Min(1.0f, this.RegionConfigControl_WithoutEnable.Region_Y_mm / ImageSize.Height);
                    rect.Width = Math.Min(1.0f, this.RegionConfigControl_WithoutEnable.Region_Width_mm / ImageSize.Width);
                    rect.Height = Math.Min(1.0f, this.RegionConfigControl_WithoutEnable.Region_Height_mm / ImageSize.Height);

                }
            }

            SelectImageRegionControl.PercentRegionRect = rect;
        }

    }
}
