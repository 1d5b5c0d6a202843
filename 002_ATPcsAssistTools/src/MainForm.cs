/*
 * Builds and runs the main window of the assist tools app. The constructor runs the designer setup
 * and then Initialize, which registers the form in a static, sets the title, font, border and
 * start position, hooks Load and Disposed, and builds the layout. The layout stacks a menu strip
 * above the tool control in a one-column grid and sizes the window to fit. The receive server and
 * the tool control are created lazily on first access. When the form is disposed, the message
 * processor is uninitialized and the receive server is stopped and waited on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using log4net;

using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.UI.Main.Menu;
using Pelvilia.Pcs.UI.Main.Tools;
using Pelvilia.Pcs.DataType.Param;
using System.IO.Ports;
using System.Security.Cryptography;
using Pelvilia.Pcs.DataType.Other.RipStoreScp;

namespace AT.Pcs.AssistTools
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private ILog _log = null;
        private ReceiveFileServer_2 _receiveFileServer_2 = null;
        private AssistToolControl _assistToolControl = null;
        private System.ComponentModel.IContainer components;

        //================================================================================
        #region 构造、析构
        /// <summary>
        /// 主界面构造函数
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the designer sets Text and
            // AutoScaleMode, which Initialize then overwrites.
            Initialize();
        }
        #endregion

        //================================================================================
        #region Normal
        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    // The logger is named after the getter's declaring type, and it is cached
                    // after the first call.
                    string name = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(name);
                }
                return _log;
            }
        }
        #endregion
        //================================================================================

        private void Initialize()
        {
            // This static is set before Initialize_Layout creates the menus and the tool control.
            MainFormParam.MainForm = this;

            //窗体标题
            this.Text = "AT.Pcs.AssistTools " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Version);
            this.Font = GlobalOption.Instance.Font;
            // Scaling is switched off after the global font is applied, so the window size comes
            // from the grid layout.
            this.AutoScaleMode = AutoScaleMode.None;

            //窗口位置
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            //窗体边框样式
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

            //不允许窗口最大化、最小化）
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            //消息
            Load += MainForm_Load;
            this.Disposed += MainForm_Disposed;

            Initialize_Layout();
        }

        private void MainForm_Disposed(object sender, EventArgs e)
        {
            MsgProcessor.UnInitialize();
            ReceiveFileServer_2.Stop();
            // Stop is called first, and then this waits for the server to exit.
            ReceiveFileServer_2.WaitExit(-1);
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The server is created on first access and reused after that.
        /// </summary>
        public ReceiveFileServer_2 ReceiveFileServer_2
        {
            get
            {
                if (null == _receiveFileServer_2)
                {
                    _receiveFileServer_2 = new ReceiveFileServer_2();
                }
                return _receiveFileServer_2;
            }
        }

        private void Initialize_Layout()
        {
            // The grid has one column, so each GridData added below takes its own row in the order
            // it is added, with the menu above the tool control.
            GridLayout layout = new GridLayout(this, 1);
            layout.SetMargins(8, 8, 8, 8);
            layout.SetSpacing(4, 4);

            new GridData(CreateMainMenuStrip(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Fill, true, false)
                .Layout = layout;

            new GridData(AssistToolControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill)
                .Layout = layout;

            // The size is read only after both rows are added. With the fixed border, the user
            // cannot resize the window.
            this.Size = layout.PreferredContainerSize;
        }

        private MenuStrip CreateMainMenuStrip()
        {
            MenuStrip menuStrip = new MenuStrip();

            menuStrip.BackColor = Color.FromArgb(240, 241, 246);
            menuStrip.Items.Add(new Menu_File().MenuFile_Tools);
            menuStrip.Items.Add(new Menu_Tool().MenuTools);
            menuStrip.Items.Add(new Menu_Option().MenuOption_Tools);
            menuStrip.Items.Add(new Menu_Help().MenuHelp);
            //internal test
            AddMenu_Test(menuStrip);

            // The font is applied after every item is added, so the adjustment also covers the
            // test menu.
            GlobalOption.Instance.SetFont_AdjustControlSize(menuStrip);

            return menuStrip;
        }

        private void AddMenu_Test(MenuStrip menuStrip)
        {
            // The test menu is added only when this flag file exists. Otherwise the strip keeps
            // just the four standard menus.
            if (!File.Exists(@"e:\SRC\DevUser_Debug_Flag_File_Hasee.txt"))
            {
                return;
            }
            menuStrip.Items.Add(new Menu_Test().MenuTest);
        }

        /// <summary>
        /// Initialize_Layout normally makes the first access here, so the control already exists
        /// when the constructor returns.
        /// </summary>
        public AssistToolControl AssistToolControl
        {
            get
            {
                if (null == _assistToolControl)
                {
                    _assistToolControl = new AssistToolControl();
                }
                return _assistToolControl;
            }
        }
    }
}
