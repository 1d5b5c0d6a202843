/*
 * A dialog shows a PrintAreaStatisticsControl above a Close button on the right. The constructor
 * sets a localized title, centers the dialog on its parent, applies the global font, removes the
 * maximize and minimize boxes and lays out the two parts. The layout creates the statistics
 * control, and that control loads its grid when it is constructed, so creating the form reads the
 * statistics. Clicking the button calls Close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// プリント領域統計フォーム
    /// </summary>
    public class PrintAreaStatisticsControlForm : Form
    {
        /// <summary>
        /// プリント領域統計画面
        /// </summary>
        PrintAreaStatisticsControl _printAreaStatisticsControl = null;

        /// <summary>
        /// 「Close」ボタン
        /// </summary>
        Button _button_Close = null;

        /// <summary>
        /// コンポーネント
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PrintAreaStatisticsControlForm()
        {
            InitializeComponent();
            // Initialize runs second, so its localized Text replaces the placeholder title set in
            // InitializeComponent.
            Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        void Initialize()
        {
            Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print_Area_Statistics);
            // CenterParent places the form over its owner when it is shown with one.
            StartPosition = FormStartPosition.CenterParent;
            this.Font = GlobalOption.Instance.Font;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            //レイアウト初期化
            Initialize_Layout();
        }

        /// <summary>
        /// 子コントロールレイアウト処理
        /// </summary>
        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetMargins(8, 8, 8, 8);
            gridLayout.SetSpacing(4, 4);

            // The statistics control takes all extra space, so resizing the form grows the grid
            // rather than the button row.
            new GridData(PrintAreaStatisticsControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true) { Layout = gridLayout };

            // The button panel is right-aligned and does not grow, so it keeps the size computed
            // in CreateButtonControl.
            new GridData(CreateButtonControl(), GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, false, false, 1, 1) { Layout = gridLayout };

            // The form's starting size is the layout's preferred size, which includes the
            // statistics control's preferred size and the margins.
            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// プリント領域統計画面
        /// </summary>
        public PrintAreaStatisticsControl PrintAreaStatisticsControl
        {
            get {
                if (_printAreaStatisticsControl == null)
                {
                    // The control is created once, on the first read during layout.
                    _printAreaStatisticsControl = new PrintAreaStatisticsControl();
                }
                return _printAreaStatisticsControl;
            }
        }

        /// <summary>
        /// ボタン配置コントロール
        /// </summary>
        Control CreateButtonControl()
        {
            // The Close button is wrapped in its own UserControl with a horizontal row layout
            // aligned to End. The panel is sized to its preferred size, so its single button sits
            // at the right edge of the panel.
            UserControl userControl = new UserControl();

            RowLayout rowLayout = new RowLayout(userControl, Orientation.Horizontal);
            rowLayout.SetSpacing(4, 4);
            rowLayout.RowLayoutAlignment = RowLayoutAlignment.End;

            new RowData(Button_Close) { Layout = rowLayout };

            userControl.Size = rowLayout.PreferredContainerSize;

            return userControl;
        }

        /// <summary>
        /// 「Close」ボタン
        /// </summary>
        public Button Button_Close
        {
            get {
                if (_button_Close == null)
                {
                    _button_Close = new Button();
                    _button_Close.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Close);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Close);
                    // The handler is attached only when the button is first created, so a click
                    // calls Close once.
                    _button_Close.Click += new System.EventHandler(_button_Close_Click);
                }
                return _button_Close;
            }
        }
        void _button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 使用中のリソースを解放します
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, and the base class always
            // runs afterward.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "PrintAreaStatisticsControlForm";
        }
    }
}
