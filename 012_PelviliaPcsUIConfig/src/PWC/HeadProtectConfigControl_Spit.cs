/*
 * Builds a panel of head-protection actions and ink-absorb timing: two buttons side by side, and
 * below them a group box with two labelled NumericUpDown fields. Each field is filled once, when
 * its property is first read, from a little-endian UInt32 in EEPROM (address 37 for the interval,
 * 41 for the duration) stored as the shown value times 1000. Every later change is written
 * straight back to the same address. The buttons call PWCControllerDLL directly: protect through a
 * delegate's asynchronous call, unprotect on the UI thread. All children are created lazily and
 * placed once by Initialize_Layout, called from the constructor.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.UI.Config.PWC
{
    public partial class HeadProtectConfigControl_Spit : UserControl
    {
        #region 静态变量定义

        /// <summary>
        /// Static, so one logger is shared by every instance. It is created on the first read of
        /// log.
        /// </summary>
        static ILog _log = null;

        #endregion

        #region 成员变量定义

        #endregion

        #region 属性字段定义
        #endregion

        #region 构造函数

        static HeadProtectConfigControl_Spit()
        {
        }

        public HeadProtectConfigControl_Spit()
        {
            InitializeComponent();

            // Initialize builds the layout, which reads every child property and so performs both
            // EEPROM reads inside the constructor.
            this.Initialize();
        }

        #endregion

        #region 私有属性

        private static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // DeclaringType of the getter is this class, so the logger takes the class's
                    // full type name.
                    _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #endregion

        #region 初始化

        private void Initialize()
        {
            #region 控件属性
            this.Font = Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.Font;

            #endregion

            #region 事件

            this.Load += new EventHandler(HeadProtectConfigControl_Spit_Load);
            this.Disposed += new EventHandler(HeadProtectConfigControl_Spit_Disposed);
            #endregion

            #region 初始化布局

            this.Initialize_Layout();
            #endregion

            #region 处理
            #endregion

        }



        void HeadProtectConfigControl_Spit_Disposed(object sender, EventArgs e)
        {
        }

        void HeadProtectConfigControl_Spit_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region 属性方法

        #endregion

        #region 业务逻辑函数
        #endregion

        #region 布局
        /// <summary>
        /// 初始化控件布局
        /// </summary>
        void Initialize_Layout()
        {
            
            // Two columns: the protect and unprotect buttons fill the first row, and the
            // ink-absorb group box passes 2, 1 after its flags so it takes the row below.
            GridLayout layout_Container = new GridLayout(this, 2);
            layout_Container.SetSpacing(4, 4);

            new GridData(Button_HeadProtect, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false).Layout = layout_Container;
            new GridData(Button_HeadUnprotect, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 1, 1).Layout = layout_Container;
            new GridData(AbsorbInkConfigControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = layout_Container;

            // Set only after all three GridData entries exist, so the preferred size covers them.
            this.Size = layout_Container.PreferredContainerSize;
        }
        #endregion

        #region

        #region 吸墨配置
        /// <summary>
        /// Unlike the other members, this getter caches nothing. Each read builds a new GroupBox
        /// around the same cached labels and fields, and Initialize_Layout is its only reader here.
        /// </summary>
        Control AbsorbInkConfigControl
        {
            get
            {
                GroupBox groupBox = new GroupBox() 
                { 
                     Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.xiluxian),
                      Font = DataType.Option.GlobalOption.Instance.Font
                };
                // The inner two-column grid puts each label beside its field, giving an interval
                // row and a duration row in the order they are added.
                Pelvilia.Common.UI.Layout.GridLayout layout = new Pelvilia.Common.UI.Layout.GridLayout(groupBox, 2);
                layout.SetSpacing(4,4);
                layout.SetMargins(8, 8, 8, 8);
                new Pelvilia.Common.UI.Layout.GridData(AbsorbInk_Interval_Label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
                new Pelvilia.Common.UI.Layout.GridData(AbsorbInk_Interval_Control, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;

                new Pelvilia.Common.UI.Layout.GridData(AbsorbInk_Duration_Label, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;
                new Pelvilia.Common.UI.Layout.GridData(AbsorbInk_Duration_Control, Pelvilia.Common.UI.Layout.GridLayoutHAlignment.Center, Pelvilia.Common.UI.Layout.GridLayoutVAlignment.Center, true, true).Layout = layout;

                // Sized after all four entries are added, from the inner grid's preferred size.
                groupBox.ClientSize = layout.PreferredContainerSize;

                return groupBox;
            }
       }

        /// <summary>
        /// Text is a string resource followed by the Second resource in parentheses. The duration
        /// label repeats this pattern.
        /// </summary>
        Label _absorbInk_Interval_Label = null;
        public Label AbsorbInk_Interval_Label
        {
            get
            {
                if (_absorbInk_Interval_Label == null)
                {
                    _absorbInk_Interval_Label = new Label();
                    _absorbInk_Interval_Label.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.mofengjianxinshijian)
                        + "(" + DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Second) + ")";
                }

                return _absorbInk_Interval_Label;
            }
        }

        NumericUpDown _absorbInk_Interval_Control = null;
        public NumericUpDown AbsorbInk_Interval_Control
        {
            get
            {
                if (_absorbInk_Interval_Control == null)
                {
                    _absorbInk_Interval_Control = new NumericUpDown();

                    _absorbInk_Interval_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // Setting Minimum to 1 also raises NumericUpDown's default Value of 0 to 1.
                    // That is what the field shows if the EEPROM read below fails.
                    _absorbInk_Interval_Control.Minimum = 1;
                    _absorbInk_Interval_Control.Maximum = 99999;
                    _absorbInk_Interval_Control.DecimalPlaces = 1;

                    Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_absorbInk_Interval_Control);

                    uint stepValue = 0;
                    // Address 37 holds the interval times 1000. On a false return the field keeps
                    // its minimum and nothing is written.
                    if (Pelvilia.Pcs.DataType.DLLWrap.Command_CommonDLL.EEprom_Read_LittleEndian_UInt32(
                        37, out stepValue, 1000, IntPtr.Zero))
                    {
                        // Example: a stored 2500 becomes 2500 / 1000.0 = 2.5 before being passed
                        // to NumericUpDown_SetValue.
                        decimal value = (decimal)(stepValue / 1000.0d);

                        Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(_absorbInk_Interval_Control, value);
                    }

                    // Attached only after the stored value is loaded, so that load is not written
                    // straight back to EEPROM.
                    _absorbInk_Interval_Control.ValueChanged += new EventHandler(_absorbInk_Interval_Control_ValueChanged);
                }

                return _absorbInk_Interval_Control;
            }
        }

        void _absorbInk_Interval_Control_ValueChanged(object sender, EventArgs e)
        {
            // Every change writes at once, with no confirm step. For example, 2.5 becomes 2.5 *
            // 1000 = 2500 and goes to address 37, the same address the getter reads.
            uint stepValue = Convert.ToUInt32((double)AbsorbInk_Interval_Control.Value * 1000);

            Pelvilia.Pcs.DataType.DLLWrap.Command_CommonDLL.EEprom_Write_LittleEndian_UInt32(
                37,
                stepValue, 1000,
                IntPtr.Zero);
        }

        Label _absorbInk_Duration_Label = null;
        public Label AbsorbInk_Duration_Label
        {
            get
            {
                if (_absorbInk_Duration_Label == null)
                {
                    _absorbInk_Duration_Label = new Label();
                    _absorbInk_Duration_Label.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.xilushijian)
                        + "(" + DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Second) + ")";
                }

                return _absorbInk_Duration_Label;
            }
        }

        NumericUpDown _absorbInk_Duration_Control = null;
        public NumericUpDown AbsorbInk_Duration_Control
        {
            get
            {
                if (_absorbInk_Duration_Control == null)
                {
                    _absorbInk_Duration_Control = new NumericUpDown();

                    _absorbInk_Duration_Control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // The minimum is 0.1 here against 1 for the interval, so a failed read leaves
                    // 0.1 shown.
                    _absorbInk_Duration_Control.Minimum = 0.1M;
                    _absorbInk_Duration_Control.Maximum = 99999;
                    _absorbInk_Duration_Control.DecimalPlaces = 1;

                    Pelvilia.Pcs.DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_absorbInk_Duration_Control);

                    uint stepValue = 0;
                    // Address 41 holds the duration times 1000. It is decoded the same way as the
                    // interval, for example 100 becomes 0.1.
                    if (Pelvilia.Pcs.DataType.DLLWrap.Command_CommonDLL.EEprom_Read_LittleEndian_UInt32(
                        41, out stepValue, 1000, IntPtr.Zero))
                    {
                        decimal value = (decimal)(stepValue / 1000.0d);

                        Pelvilia.Common.Tools.StaticHelper.NumericUpDown_SetValue(_absorbInk_Duration_Control, value);
                    }

                    // As with the interval, the handler is attached after the initial load so that
                    // value is not written back.
                    _absorbInk_Duration_Control.ValueChanged += new EventHandler(_absorbInk_Duration_Control_ValueChanged);
                }

                return _absorbInk_Duration_Control;
            }
        }

        void _absorbInk_Duration_Control_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the interval handler but targets address 41. For example, 0.1 becomes 0.1 *
            // 1000 = 100.
            uint stepValue = Convert.ToUInt32((double)AbsorbInk_Duration_Control.Value * 1000);

            Pelvilia.Pcs.DataType.DLLWrap.Command_CommonDLL.EEprom_Write_LittleEndian_UInt32(
                41,
                stepValue, 1000,
                IntPtr.Zero);
        }

        #endregion

        Button _button_HeadProtect = null;
        public Button Button_HeadProtect
        {
            get
            {
                if (_button_HeadProtect == null)
                {
                    _button_HeadProtect = new Button();

                    // The button text is two string resources joined by
                    // LanguageResource.StringConnect; the unprotect button is built the same way.
                    List<string> values_Connect_Text = new List<string>();
                    values_Connect_Text.Add(Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.jingtousumu));
                    values_Connect_Text.Add(Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.dianji));
                    _button_HeadProtect.Text = LanguageResource.StringConnect(values_Connect_Text);
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_button_HeadProtect);
                    _button_HeadProtect.Click += new EventHandler(_button_HeadProtect_Click);
                }

                return _button_HeadProtect;
            }
        }

        void _button_HeadProtect_Click(object sender, EventArgs e)
        {
            // The DLL call is wrapped so it can run through the delegate's BeginInvoke. The click
            // handler then returns without waiting, and no callback is given, so the outcome is
            // never collected.
            MethodInvoker func_HeadProtect = () =>
            {
                Pelvilia.Pcs.DataType.DLLWrap.PWCControllerDLL.HeadProtect_HeadProtect();
            };
            func_HeadProtect.BeginInvoke(null, null);
        }

        Button _button_HeadUnprotect = null;
        public Button Button_HeadUnprotect
        {
            get
            {
                if (_button_HeadUnprotect == null)
                {
                    _button_HeadUnprotect = new Button();

                    List<string> values_Connect_Text = new List<string>();
                    values_Connect_Text.Add(Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.jingtousumu));
                    values_Connect_Text.Add(Pelvilia.Pcs.DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.renxiaojing));
                    _button_HeadUnprotect.Text = LanguageResource.StringConnect(values_Connect_Text);
                    DataType.Option.GlobalOption.Instance.SetFont_AdjustControlSize(_button_HeadUnprotect);
                    _button_HeadUnprotect.Click += new EventHandler(_button_HeadUnprotect_Click);
                }

                return _button_HeadUnprotect;
            }
        }

        void _button_HeadUnprotect_Click(object sender, EventArgs e)
        {
            // Unlike the protect button, this call runs synchronously in the click handler, so the
            // UI thread waits until the DLL returns.
            DataType.DLLWrap.PWCControllerDLL.HeadProtect_HeadUnprotect();
        }

        #endregion
    }
}
