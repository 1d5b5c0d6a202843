/*
 * Builds a settings panel holding one group box laid out as a two-column grid. The grid holds an
 * optional waveform selector, a Y job-spacing control and two check boxes for inserting white
 * cells between adjacent blocks in X and Y. Child controls are created lazily by their properties,
 * so the layout step is what instantiates them. Each check box starts from the shared basic common
 * parameters and writes that struct back on change. The two flags stay coupled: X on forces Y on,
 * and Y off forces X off.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Pelvilia.Pcs.UI.Config.Other;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// 其它菜单
    /// </summary>
    public class OtherConfigControl : UserControl
    {
        private log4net.ILog _log = null;
        /// <summary>
        /// Creates the logger on first use; GetCurrentMethod here is this getter, so its
        /// DeclaringType yields this class's full name as the logger name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = log4net.LogManager.GetLogger(className);
                }

                return _log;
            }
        }

        /// <summary>
        /// 相邻两块X方向是否插入白格
        /// </summary>
        private CheckBox _xJumpWhite_Control;
        /// <summary>
        /// 相邻两块Y方向是否插入白格
        /// </summary>
        private CheckBox _yJumpWhite_Control;

        /// <summary>
        /// Y方向作业间距控件
        /// </summary>
        private JobSpace_Y_Control _jobSpace_Y_Control;
        /// <summary>
        /// PDF打印目录
        /// </summary>
        private HotFolderConfigControl _hotFolderConfigControl;

        /// <summary>
        /// 波形律的控件
        /// </summary>
        private WaveformModeControl _waveformModeControl;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initialize must follow InitializeComponent so the components container and font-based
        /// auto scaling exist before the font and layout are applied.
        /// </summary>
        public OtherConfigControl()
            : base()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            //布局
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            GroupBox groupBox = new GroupBox();
            // The caption comes from the localized string table, not a literal.
            groupBox.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.XYZJOINTER_USE);
            groupBox.Font = GlobalOption.Instance.Font;

            //GroupBox有2列，
            GridLayout layout = new GridLayout(groupBox, 2);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            //该控件的冲击系数组
            EWaveformMode[] waveformList = GlobalConfigDLL.DPOption_UIWaveFormList_Get();
            // When the list is null or empty, the waveform property is never read, so that control
            // is never created and the job-spacing control becomes the first row.
            if (waveformList != null && waveformList.Length > 0)
            {
                //因为WaveformModeControl有个2列的显示,所以该控件在该GroupBox中应该设为2列
                new GridData(WaveformModeControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = layout;
            }
            // Spans both columns and one row, fills horizontally and takes extra horizontal space,
            // like the waveform control.
            new GridData(JobSpace_Y_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 2, 1).Layout = layout;

            // The check boxes use default GridData, one cell each.
            new GridData(XJumpWhite_Control).Layout = layout;
            new GridData(YJumpWhite_Control).Layout = layout;

            // The group box's client area is sized to the grid's preferred size. This control then
            // takes the group box's outer size, which includes border and caption. Docking to Fill
            // afterwards makes the box follow later resizes.
            groupBox.ClientSize = layout.PreferredContainerSize;
            this.Size = groupBox.Size;
            groupBox.Dock = DockStyle.Fill;
            this.Controls.Add(groupBox);
        }

        private bool Enable_JumpWhite()
        {
            // Always true, so both check boxes are always enabled.
            return true;
        }

        public CheckBox XJumpWhite_Control
        {
            get
            {
                if (_xJumpWhite_Control == null)
                {
                    _xJumpWhite_Control = new CheckBox();
                    // Text joins "X" with the localized Jump_White string through StringConnect.
                    _xJumpWhite_Control.Enabled = Enable_JumpWhite();

                    List<string> words = new List<string>();
                    words.Add("X");
                    String LocalString_JumpWhiteCell = FirstConfigDLL.LocalString_StringResource_Get_W(
                        EStringResourceId.Jump_White);
                    words.Add(LocalString_JumpWhiteCell);

                    _xJumpWhite_Control.Text = LanguageResource.StringConnect(words);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_xJumpWhite_Control);
                    // Checked is set before the CheckedChanged handler is attached, so loading the
                    // stored value neither writes it back nor triggers the X/Y coupling.
                    _xJumpWhite_Control.Checked = GlobalConfigDLL.BasicConfig_BasicCommonParam_Get().jumpWhite_x;
                    _xJumpWhite_Control.CheckedChanged += _xJumpWhite_Control_CheckedChanged;
                }


                return _xJumpWhite_Control;
            }
        }

        /// <summary>
        /// Re-reads the whole parameter struct and changes only jumpWhite_x, so the Set call keeps
        /// the other fields at their stored values.
        /// </summary>
        private void _xJumpWhite_Control_CheckedChanged(object sender, EventArgs e)
        {
            SBasicCommonParam param = GlobalConfigDLL.BasicConfig_BasicCommonParam_Get();
            param.jumpWhite_x = XJumpWhite_Control.Checked;
            GlobalConfigDLL.BasicConfig_BasicCommonParam_Set(ref param);
            // Example: with Y unchecked, checking X sets Y checked. That raises Y's handler, which
            // stores jumpWhite_y = true; its own condition is then false, so the handlers do not
            // loop.
            if (XJumpWhite_Control.Checked && !YJumpWhite_Control.Checked)
            {
                YJumpWhite_Control.Checked = true;
            }
        }

        public CheckBox YJumpWhite_Control
        {
            get
            {
                // Built the same way as the X box, with "Y" as the first word and jumpWhite_y as
                // the initial state.
                if (_yJumpWhite_Control == null)
                {
                    _yJumpWhite_Control = new CheckBox();
                    _yJumpWhite_Control.Enabled = Enable_JumpWhite();

                    List<string> words = new List<string>();
                    words.Add("Y");
                    String LocalString_JumpWhiteCell = FirstConfigDLL.LocalString_StringResource_Get_W(
                        EStringResourceId.Jump_White);
                    words.Add(LocalString_JumpWhiteCell);

                    _yJumpWhite_Control.Text = LanguageResource.StringConnect(words);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_yJumpWhite_Control);
                    _yJumpWhite_Control.Checked = GlobalConfigDLL.BasicConfig_BasicCommonParam_Get().jumpWhite_y;

                    _yJumpWhite_Control.CheckedChanged += _yJumpWhite_Control_CheckedChanged;
                }

                return _yJumpWhite_Control;
            }
        }

        private void _yJumpWhite_Control_CheckedChanged(object sender, EventArgs e)
        {
            SBasicCommonParam param = GlobalConfigDLL.BasicConfig_BasicCommonParam_Get();
            param.jumpWhite_y = YJumpWhite_Control.Checked;
            GlobalConfigDLL.BasicConfig_BasicCommonParam_Set(ref param);
            // Mirror of the X rule: unchecking Y while X is checked unchecks X. X's handler then
            // stores jumpWhite_x = false and, since X is now unchecked, changes nothing more.
            if (!YJumpWhite_Control.Checked && XJumpWhite_Control.Checked)
            {
                XJumpWhite_Control.Checked = false;
            }
        }

        public JobSpace_Y_Control JobSpace_Y_Control
        {
            get
            {
                // Like the other control properties, it creates the instance once and returns the
                // same one on every later read.
                if (_jobSpace_Y_Control == null)
                {
                    _jobSpace_Y_Control = new JobSpace_Y_Control();
                }

                return _jobSpace_Y_Control;
            }
        }

        public HotFolderConfigControl HotFolderConfigControl
        {
            get
            {
                if (_hotFolderConfigControl == null)
                {
                    _hotFolderConfigControl = new HotFolderConfigControl();
                }

                return _hotFolderConfigControl;
            }
        }

        public WaveformModeControl WaveformModeControl
        {
            get
            {
                if (_waveformModeControl == null)
                {
                    _waveformModeControl = new WaveformModeControl();
                }

                return _waveformModeControl;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true; base.Dispose then
            // handles the control itself and its child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets scaling to follow the font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
