/*
 * Hosts the calibration control in a form and, for as long as the form lives, overrides two
 * printer settings used during calibration. On Load it raises the acceleration distance to at
 * least 200 mm worth of pixels. It also shifts the X offset so that origin plus offset exceeds 200
 * mm, and records which overrides it made. On Disposed it writes 0 back to each override it set.
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class CalibrationForm : Form
    {
        private bool _originOffset_mm_NeedRestore = false;
        public bool OriginOffset_mm_NeedRestore
        {
            get { return this._originOffset_mm_NeedRestore; }
            set { this._originOffset_mm_NeedRestore = value; }
        }

        private float AccDistance_mm_Large4Calibration
        {
            get
            {
                return 200;
            }
        }
        private int AccDistance_pixel_Large4Calibration
        {
            get
            {
                // 200 mm is about 7.874 inches; at a maximum X resolution of 720 that is 5669
                // pixels after truncation.
                return (int)((AccDistance_mm_Large4Calibration / 25.4f) * Pcs.DataType.DLLWrap.GlobalConfigDLL.XPrinterResolution_Max_Get());
            }
        }

        private bool _accDistance_NeedRestore = false;
        public bool AccDistance_NeedRestore
        {
            get { return this._accDistance_NeedRestore; }
            set { this._accDistance_NeedRestore = value; }
        }

        /// <summary>
        /// CalibrationForm
        /// </summary>
        public CalibrationForm()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;

            List<string> stringList = new List<string>();
            // The title joins the localized settings-title and calibration strings through
            // StringConnect.
            stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Res_SettingTitle));
            stringList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Calibration));
            this.Text = LanguageResource.StringConnect(stringList);

            this.Load += new EventHandler(CalibrationForm_Load);
            this.Disposed += new EventHandler(CalibrationForm_Disposed);
            Initialize_Layout();
        }

        private void CalibrationForm_Disposed(object sender, EventArgs e)
        {
            // Each override is reset only if Load actually set it, as tracked by the two restore
            // flags.
            if (this.AccDistance_NeedRestore)
            {
                Command_CommonDLL.AccDistance_pixel_4Calibration_Set(0);
            }

            if (this.OriginOffset_mm_NeedRestore)
            {
                GlobalConfigDLL.XOffset_mm_4Calibration_Set(0);
            }
        }

        private void CalibrationForm_Load(object sender, EventArgs e)
        {
            float distance = Command_CommonDLL.AccelerateDistance_Get();
            // Only an acceleration distance below the calibration minimum is overridden.
            if (distance < this.AccDistance_pixel_Large4Calibration)
            {
                Command_CommonDLL.AccDistance_pixel_4Calibration_Set(this.AccDistance_pixel_Large4Calibration);
                this.AccDistance_NeedRestore = true;
            }

            float xOrigin = GlobalConfigDLL.XOrigin_mm_Get();
            float xOffset = GlobalConfigDLL.XOffset_mm_Get();
            // When origin plus offset is at most 200 mm, the offset is set to 210 minus the
            // origin, so origin plus offset becomes 210; with an origin of 50 the offset becomes
            // 160.
            if (xOrigin + xOffset <= this.AccDistance_mm_Large4Calibration)
            {
                GlobalConfigDLL.XOffset_mm_4Calibration_Set(this.AccDistance_mm_Large4Calibration + 10 - xOrigin);
                this.OriginOffset_mm_NeedRestore = true;
            }
        }

        #region Layout

        private void Initialize_Layout()
        {
            BorderLayout layout = new BorderLayout(this);
            layout.SetMargins(10, 10, 10, 10);

            // The calibration control fills the center, inside a margin of 10 on each side.
            new BorderData(this.CalibrationControl, BorderLayoutPosition.Center).Layout = layout;
        }



        #region property - CalibrationControl

        public CalibrationControl CalibrationControl
        {
            get
            {
                if (_calibrationControl == null)
                {
                    _calibrationControl = new CalibrationControl();
                }
                return _calibrationControl;
            }
        }
        private CalibrationControl _calibrationControl;

        #endregion

        #endregion
    }
}
