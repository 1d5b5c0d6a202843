/*
 * Lays out a panel for general mechanical calibration in a grid: an optional head-overlap row
 * above an apply/print button strip. Construction runs the designer setup and then Initialize.
 * Initialize hooks Load and Disposed, applies the global font with auto-scaling off, builds the
 * layout and then calls Initialize_ControlValue. The overlap row is added only when
 * IsHaveOverlapHead is true; that property returns false, so the layout holds just the button
 * strip. The Apply, Apply-and-print and Print buttons all route to Apply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
namespace Pelvilia.Pcs.UI.Calibration
{
    /// <summary>
    /// 总的机械校准类，分黑，KCMY单色、总体垂直、水平校准几个部分，在全自动模式和一步法中公用
    /// </summary>
    public class CalibrationControl_Mechanical_General : System.Windows.Forms.UserControl
    {
        #region 构造方法析构方法
        public CalibrationControl_Mechanical_General()
        {
            //
            // Windows窗口设计器支持所必需的
            //
            InitializeComponent();
            // Runs after InitializeComponent, so the AutoScaleMode of None set here replaces the
            // Font mode set by the designer code.
            Initialize();
        }
        #endregion

        #region Private Field
        private ILog _log = null;
        /// <summary>
        /// Creates the logger on first use, named after the declaring type found by reflection,
        /// which for this getter is this class.
        /// </summary>
        private ILog log {
            get {
                if (_log == null)
                {
                    string typeName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeName);
                }
                return _log;
            } 
        }
        #endregion

        #region 成员变量
        /// <summary>
        /// Receives one entry per adjacent head pair from CreateCenterControl; the public setter
        /// can replace the list, and later pairs are appended to whichever list is current.
        /// </summary>
        List<OverlapHeadInfo> _overlapHeadInfo_List = new List<OverlapHeadInfo>();
        CalibrationApplyPrintButtonControl _calibrationApplyPrintButtonControl;
        Mechanical_GroupInfo _mechanical_GroupInfo = null;
        private System.ComponentModel.IContainer components;
        #endregion

        #region 其他方法
        private void Initialize()
        {
            Load += CalibrationControl_Mechanical_Load;
            // Both subscriptions are removed again in the Disposed handler.
            Disposed += CalibrationControl_Mechanical_Disposed;
            //
            this.AutoScaleMode = AutoScaleMode.None;//避免字体过大，无法显示全
            this.Font = GlobalOption.Instance.Font;
            Initialize_Layout();
            Initialize_ControlValue();
        }
        /// <summary>
        /// Detaches the Load handler and this handler itself, undoing the two subscriptions made in
        /// Initialize.
        /// </summary>
        private void CalibrationControl_Mechanical_Disposed(object sender, System.EventArgs e)
        {
            Load -= CalibrationControl_Mechanical_Load;
            Disposed -= CalibrationControl_Mechanical_Disposed;
        }
        private void CalibrationControl_Mechanical_Load(object sender, System.EventArgs e)
        {
        }
        private void Initialize_Layout()
        {
            //#如果有头重叠
            //|
            //|-(单色校准)
            //|-(校准及打印结果控件)

            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            
            // The overlap row is added before the button strip, so when present it sits above it.
            if(IsHaveOverlapHead == true)
            {
                new GridData(CreateCenterControl()).Layout = gridLayout;
            }
            // The button strip is right-aligned and vertically centred in its cell.
            new GridData(CalibrationApplyPrintButtonControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center).Layout = gridLayout;

            // Sizes the panel to the layout's preferred size for whatever controls were added
            // above.
            this.Size = gridLayout.PreferredContainerSize;
        }

        public CalibrationApplyPrintButtonControl CalibrationApplyPrintButtonControl
        {
            get 
            {
                if (_calibrationApplyPrintButtonControl == null)
                {
                    // Created only once, so the three Click handlers below are attached a single
                    // time however often the property is read.
                    _calibrationApplyPrintButtonControl = new CalibrationApplyPrintButtonControl(true, true, false);
                    _calibrationApplyPrintButtonControl.Button_Apply.Click += new EventHandler(Button_Apply_Click);
                    _calibrationApplyPrintButtonControl.Button_ApplyPrint.Click += new EventHandler(Button_ApplyPrint_Click);
                    _calibrationApplyPrintButtonControl.Button_Print.Click += new EventHandler(Button_Print_Click);
                }
                return _calibrationApplyPrintButtonControl;
            }
        }

        /// <summary>
        /// Print, Apply-and-print and Apply all call the same Apply, and each ignores its return
        /// value.
        /// </summary>
        private void Button_Print_Click(object sender, System.EventArgs e)
        {
            Apply();
        }
        private void Button_ApplyPrint_Click(object sender, System.EventArgs e)
        {
            Apply();
        }
        private void Button_Apply_Click(object sender, System.EventArgs e)
        {
            Apply();
        }

        public List<OverlapHeadInfo> OverlapHeadInfo_List
        {
            get { return _overlapHeadInfo_List; }
            set { _overlapHeadInfo_List = value; }
        }

        private UserControl CreateCenterControl()
        {
            //#OverlapHeadInfo One(Color Or Black)
            //----------------
            //-| |OverlapHead| |-
            //----------------

            UserControl centerControl = new UserControl();
            centerControl.Font = GlobalOption.Instance.Font;
            //
            RowLayout rowLayout = new RowLayout(centerControl, System.Windows.Forms.Orientation.Horizontal);
            rowLayout.SetSpacing(4, 4);
            //
            foreach (Mechanical_ColorInfo colorInfo in Mechanical_GroupInfo.ColorNameList)
            {
                // Pairs each head with the next head of the same colour: with heads A, B, C the
                // loop runs for i = 0 and 1, giving (A,B) and (B,C); a colour with fewer than two
                // heads yields no pair.
                for (int i = 0; i + 1 < colorInfo.HeadInfoList.Count; ++i)
                {
                    OverlapHeadInfo overlapHeadInfo = new OverlapHeadInfo(colorInfo.HeadInfoList[i], colorInfo.HeadInfoList[i + 1]);
                    // Appends rather than replaces, so building the center control twice would
                    // list every pair twice.
                    OverlapHeadInfo_List.Add(overlapHeadInfo);
                    new RowData(CreateOneOverlapControl(overlapHeadInfo)).Layout = rowLayout;
                }
            }
            
            // Sizes the container to the horizontal row of overlap controls.
            centerControl.Size = rowLayout.PreferredContainerSize;

            return centerControl;
        }

        private UserControl CreateOneOverlapControl(OverlapHeadInfo overlapHeadInfo)
        {
            return new UserControl();
        }
        private bool IsHaveOverlapHead
        {
            get
            {
                return false;
            }
        }
        #endregion

        void Initialize_ControlValue()
        {
        }

        /// <summary>
        /// Re-runs Initialize_ControlValue and reports true.
        /// </summary>
        bool Apply()
        {
            Initialize_ControlValue();
            return true;
        }
        
        public Mechanical_GroupInfo Mechanical_GroupInfo
        {
            get
            {
                return _mechanical_GroupInfo;
            }
        }

        /// <summary>
        /// Disposes the designer container; the base call disposes the panel and its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
