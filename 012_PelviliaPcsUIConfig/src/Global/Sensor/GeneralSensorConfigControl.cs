/*
 * Gathers five sensor settings panels into one two-column grid: sensor plug, print-start signal,
 * media, ink-exist and emergency stop. Each panel is created lazily by its property, and the
 * layout pass in the constructor is what first creates them. The emergency panel shown here reads
 * and writes its own setting through GlobalConfigDLL, and this control holds no configuration
 * values itself. It only arranges the panels and takes the grid's preferred size.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.CustomListView;

namespace Pelvilia.Pcs.UI.Config.Global.Sensor
{
    public class GeneralSensorConfigControl : UserControl
    {
        private log4net.ILog _log;
        /// <summary>
        /// Created once on first read, and named after the declaring type's full name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string fullName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();

                    _log = log4net.LogManager.GetLogger(fullName);

                }
                return _log;
            }
        }

        public GeneralSensorConfigControl()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // This runs after InitializeComponent, so None replaces the Font autoscale mode set
            // there and the panels are not scaled automatically.
            AutoScaleMode = AutoScaleMode.None;

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Two columns, with 8-pixel outer margins and 4-pixel gaps between cells.
            GridLayout _layout = new GridLayout(this, 2);
            _layout.SetMargins(8, 8, 8, 8);
            _layout.SetSpacing(4, 4);
            (new GridData(SensorPlugConfigControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true, 1, 3)).Layout = _layout;

            (new GridData(PrintStartSignalConfigControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true)).Layout = _layout;

            (new GridData(MediaSensorConfigControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true)).Layout = _layout;

            (new GridData(InkExist_SensorConfigControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true)).Layout = _layout;

            (new GridData(EmergencySensorConfigControl, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true)).Layout = _layout;

            // The control's size is whatever the grid reports for the five panels.
            Size = _layout.PreferredContainerSize;
        }


        public EmergencySensorConfigControl EmergencySensorConfigControl
        {
            get
            {
                if (_emergencySensorConfigControl == null)
                {
                    // Building this panel reads the stored emergency sensor parameter to set its
                    // initial combo box selection.
                    _emergencySensorConfigControl = new EmergencySensorConfigControl();

                }

                return _emergencySensorConfigControl;
            }
        }
        private EmergencySensorConfigControl _emergencySensorConfigControl;

        public PrintStartSignalConfigControl PrintStartSignalConfigControl
        {
            get
            {
                if (_printStartSignalConfigControl == null)
                {
                    // Created once and reused, so the layout and any other caller share the same
                    // instance.
                    _printStartSignalConfigControl = new PrintStartSignalConfigControl();
                }

                return _printStartSignalConfigControl;
            }
        }
        private PrintStartSignalConfigControl _printStartSignalConfigControl;

        public InkExist_SensorConfigControl InkExist_SensorConfigControl
        {
            get
            {
                if (_inkExist_SensorConfigControl == null)
                {
                    _inkExist_SensorConfigControl = new InkExist_SensorConfigControl();

                }

                return _inkExist_SensorConfigControl;
            }
        }
        private InkExist_SensorConfigControl _inkExist_SensorConfigControl;

        public MediaSensorConfigControl MediaSensorConfigControl
        {
            get
            {
                if (_mediaSensorConfigControl == null)
                {
                    _mediaSensorConfigControl = new MediaSensorConfigControl();
                }

                return _mediaSensorConfigControl;
            }
        }
        private MediaSensorConfigControl _mediaSensorConfigControl;

        public SensorPlugConfigControl SensorPlugConfigControl
        {
            get
            {
                if (_sensorPlugConfigControl == null)
                {
                    _sensorPlugConfigControl = new SensorPlugConfigControl();
                }

                return _sensorPlugConfigControl;
            }
        }
        private SensorPlugConfigControl _sensorPlugConfigControl;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private IContainer components;
    }
}
