/*
 * Hosts a single spit configuration control in the center of a border layout and connects it to
 * the board. When the inner control is first created, it is filled from parameters read from the
 * board, and if that read fails it keeps its own initial values. Each data change is sent back to
 * the board, and a localized tip is shown if the board rejects it. The spit times are then saved
 * to the serialized settings whether or not the send succeeded.
 */
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.DLLWrap;
using System;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    /// <summary>
    /// Spit参数设定控件
    /// </summary>
    public partial class SpitParamSettingControl : UserControl
    {
        #region 成员变量
        /// <summary>
        /// 日志记录
        /// </summary>
        private log4net.ILog _log;
        #endregion

        #region 控件

        /// <summary>
        /// Spit参数设定控件
        /// </summary>
        private SpitConfigControl _spitConfigControl;

        #endregion
        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        public SpitParamSettingControl()
        {
            InitializeComponent();

            Initialize();
        }
        #endregion

        #region 属性

        /// <summary>
        /// 日志记录
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is created once on first use and is named after the type that
                    // declares this getter, which is this control.
                    System.Reflection.MethodBase methodBase = System.Reflection.MethodInfo.GetCurrentMethod();
                    string class_name = methodBase.DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(class_name);
                }
                return _log;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;

            // The font is set and automatic scaling turned off before the layout runs, so the
            // preferred size computed there is not rescaled afterwards.
            AutoScaleMode = AutoScaleMode.None;

            this.Load += new EventHandler(SpitParamSetting_Load);
            this.Disposed += new EventHandler(SpitParamSetting_Disposed);

            //初始化布局
            Initialize_Layout();
        }

        /// <summary>
        /// Spit参数设置控件Disposed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpitParamSetting_Disposed(object sender, EventArgs e)
        {
            // Detaches both handlers that Initialize attached to this control, including this
            // handler itself.
            this.Load -= new EventHandler(SpitParamSetting_Load);
            this.Disposed -= new EventHandler(SpitParamSetting_Disposed);
        }

        /// <summary>
        /// Spit参数设置控件Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpitParamSetting_Load(object sender, EventArgs e) { }

        /// <summary>
        /// 初始化布局
        /// </summary>
        void Initialize_Layout()
        {
            var layout_panelMain = new Pelvilia.Common.UI.Layout.BorderLayout(this);
            layout_panelMain.SetSpacing(4, 4);
            layout_panelMain.SetMargins(8, 8, 8, 8);
            // The spit control is the only entry and takes the center region. Reading the property
            // here is what creates it and loads it from the board.
            new Pelvilia.Common.UI.Layout.BorderData(this.SpitConfigControl, Pelvilia.Common.UI.Layout.BorderLayoutPosition.Center).Layout = layout_panelMain;

            Size = layout_panelMain.PreferredContainerSize;
        }

        #region 控件-工具

        /// <summary>
        /// Spit参数设定控件
        /// </summary>
        public SpitConfigControl SpitConfigControl
        {
            get
            {
                if (_spitConfigControl == null)
                {
                    _spitConfigControl = new SpitConfigControl();
                    DataType.DLLWrap.SSpitParam sSpitParam;
                    // Only a successful read from the board replaces the control's parameters. On
                    // failure the control keeps whatever values it had when it was constructed.
                    if (Command_CommonDLL.SpitParam_Get(out sSpitParam))
                    {
                        _spitConfigControl.SSpitParam = sSpitParam;
                    }

                    // The handler is subscribed after the initial load, so filling the control
                    // from the board is not sent straight back to it.
                    _spitConfigControl.Event_DataChanged += new EventHandler(_spitConfigControl_Event_DataChanged);
                }
                return _spitConfigControl;
            }
        }

        private void _spitConfigControl_Event_DataChanged(object sender, EventArgs e)
        {
            SetSpitParamToBoard();
        }

        private void SetSpitParamToBoard()
        {
            SSpitParam sSpitParam = SpitConfigControl.SSpitParam;
            // Sends the control's current values by reference, and a false result shows a
            // localized tip owned by this control. The spit times are recorded afterwards even
            // when the send fails.
            if (!Command_CommonDLL.SpitParam_Set(ref sSpitParam))
            {
                System.Windows.Forms.MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.ELSRID_SetParamError), "Tip");
            }

            //保存
            SpitParamSetting_Serialize.Instance.SpitTimes = sSpitParam.m_spitTimes;
        }

        #endregion

        #endregion
    }
}
