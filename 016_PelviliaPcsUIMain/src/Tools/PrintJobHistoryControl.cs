/*
 * Lists the print job history in a six-column grid, with one row for each record index from 0 up
 * to the record count reported by GlobalConfigDLL. Construction follows the same pattern as the
 * statistics control: the layout reads the ISourceGridManager property, and its first read creates
 * the manager, defines the columns and loads every record, so the history is read during
 * construction. Each row queries its fields one at a time by record index and formats the time and
 * the cancel flag as text. Rows alternate between two system background colors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.CustomSourceGrid;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// プリントジョブ履歴画面
    /// </summary>
    public class PrintJobHistoryControl : UserControl
    {
        /// <summary>
        /// Gridマネージャー
        /// </summary>
        ISourceGridManager _iSourceGridManager = null;

        /// <summary>
        /// コンポーネント
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PrintJobHistoryControl()
        {
            InitializeComponent();
            // Initialize runs after InitializeComponent, so the AutoScaleMode.None it sets
            // replaces the AutoScaleMode.Font set there.
            Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            //フォント設定
            this.Font = GlobalOption.Instance.Font;
            AutoScaleMode = AutoScaleMode.None;

            //Disposedイベント
            this.Load += new EventHandler(PrintJobHistoryControl_Load);
            // The Disposed handler removes both subscriptions, including its own.
            this.Disposed += new EventHandler(PrintJobHistoryControl_Disposed);

            //レイアウト初期化
            Initialize_Layout();
        }

        /// <summary>
        /// Disposedイベントの登録解除
        /// </summary>
        private void PrintJobHistoryControl_Disposed(object sender, EventArgs e)
        {
            // Removing a newly constructed delegate matches the handler added in Initialize,
            // because delegate equality compares the target and the method.
            this.Load -= new EventHandler(PrintJobHistoryControl_Load);
            this.Disposed -= new EventHandler(PrintJobHistoryControl_Disposed);
        }
        /// <summary>
        /// Loadイベント
        /// </summary>
        private void PrintJobHistoryControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 子コントロールレイアウト処理
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(8, 8);

            // This first read of ISourceGridManager creates the grid and loads all history rows.
            // The 400 by 300 size is the starting size used for the preferred size.
            ISourceGridManager.GridControl.Size = new Size(400, 300);
            new GridData(ISourceGridManager.GridControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true) { Layout = gridLayout };

            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// Gridマネージャー
        /// </summary>
        ISourceGridManager ISourceGridManager
        {
            get {
                if (_iSourceGridManager == null)
                {
                    // The field is set before LoadPrintAreaInfoToGrid runs, so that method's own
                    // reads of this property return this manager instead of recursing.
                    _iSourceGridManager = new SourceGridManager();

                    List<ColumnProperty> columnList = CreateColumnList();
                    SourceGridProperty sourceGridProperty = new SourceGridProperty(32, 27);
                    // Columns are defined before rows are loaded, because each row's values are
                    // matched to columns by position.
                    _iSourceGridManager.InitializeColumn(columnList, sourceGridProperty, false);
                    _iSourceGridManager.CustomFont = GlobalOption.Instance.Font;

                    LoadPrintAreaInfoToGrid();
                }
                return _iSourceGridManager;
            }
        }

        /// <summary>
        /// プリント履歴情報をグリッドに読み込む
        /// </summary>
        bool LoadPrintAreaInfoToGrid()
        {
            // Clearing first keeps rows from being duplicated on a repeated load.
            ISourceGridManager.DeleteAllRow(false);

            Color backColor1 = SystemColors.Control;
            Color backColor2 = SystemColors.ControlLightLight;
            Color backColor = backColor2;

            // When the count is zero or negative, the loop does not run and the grid stays empty.
            // The method returns true in every case.
            int recordCount = GlobalConfigDLL.PrintHistory_RecordCount_Get();
            for (int i=0; i < recordCount; i++)
            {
                // The first record gets Control, the second ControlLightLight, and so on in
                // alternation.
                backColor = backColor == backColor1 ? backColor2 : backColor1;
                AddParamToList(i, backColor);
            }

            return true;
        }

        /// <summary>
        /// Gridに一行ずつ設定する
        /// </summary>
        void AddParamToList(int recordIndex, Color backColor)
        {
            // Each part of the print time is fetched separately for the same record index.
            int year = GlobalConfigDLL.PrintHistory_Property_PrintTime_Year_Get(recordIndex);
            int month = GlobalConfigDLL.PrintHistory_Property_PrintTime_Month_Get(recordIndex);
            int day = GlobalConfigDLL.PrintHistory_Property_PrintTime_Day_Get(recordIndex);
            int hour = GlobalConfigDLL.PrintHistory_Property_PrintTime_Hour_Get(recordIndex);
            int minute = GlobalConfigDLL.PrintHistory_Property_PrintTime_Minute_Get(recordIndex);
            int second = GlobalConfigDLL.PrintHistory_Property_PrintTime_Second_Get(recordIndex);

            // The time is built in the pattern yyyy-MM-dd HH:mm:ss. "D4" and "D2" pad with leading
            // zeros, so a month of 3 shows as "03", and a value wider than the pad keeps all its
            // digits.
            string printTimeStr = year.ToString("D4") + "-" + month.ToString("D2") + "-" + day.ToString("D2") + " " + hour.ToString("D2") + ":" + minute.ToString("D2") + ":" + second.ToString("D2");
            // FileInfo.Name keeps only the last path segment, extension included. The FileInfo
            // constructor throws on a null or empty path.
            string jobName = new System.IO.FileInfo(GlobalConfigDLL.PrintHistory_Property_JobFullPath_Get(recordIndex)).Name;
            int passNum = GlobalConfigDLL.PrintHistory_Property_PassNum_Get(recordIndex);
            // The cancelled flag is shown as "Y" or "N".
            string cancelStr = GlobalConfigDLL.PrintHistory_Property_Cancelled_Get(recordIndex) ? "Y":"N";
            // Area and length are added as raw floats, not formatted with "0.##" as in the
            // statistics grid, so they appear in the grid's default float format.
            float printedArea_m2 = GlobalConfigDLL.PrintHistory_Property_PrintedArea_m2_Get(recordIndex);
            float printedLength_m = GlobalConfigDLL.PrintHistory_Property_PrintedLength_m_Get(recordIndex);

            RowContentProperty rowContentProperty = new RowContentProperty();
            // The six values follow CreateColumnList's order: time, job name, pass count,
            // cancelled, area in square meters, length in meters.
            rowContentProperty.RowContent = new List<object>() {
                printTimeStr,
                jobName,
                passNum,
                cancelStr,
                printedArea_m2,
                printedLength_m,
            };
            rowContentProperty.BackColor = backColor;
            ISourceGridManager.AddRow(rowContentProperty, false);
        }

        /// <summary>
        /// 印刷済み領域文字列
        /// </summary>
        string String_CompleteArea_Get()
        {
            // The localized "printed" and "area" strings are joined to form the area column's
            // header.
            return LanguageResource.StringConnect(new List<string>() {
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_PRINTED_1),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Area),
            });
        }

        /// <summary>
        /// カラムリスト作成
        /// </summary>
        List<ColumnProperty> CreateColumnList()
        {
            // This defines six columns, whose order must match the RowContent list in
            // AddParamToList. The "Pass" header is a literal string and is not taken from the
            // localized resources.
            List<ColumnProperty> list = new List<ColumnProperty>();

            ColumnProperty columnProperty = null;

            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_PRINT_TIME), null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_JOB_NAME), null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty("Pass", null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_CANCELLED), null, null);
            list.Add(columnProperty);
            // The area header is the joined "printed area" text followed by the localized square
            // meter string in parentheses.
            columnProperty = new ColumnProperty(String_CompleteArea_Get() + "(" + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Square_Meter) + ")", null, null);
            list.Add(columnProperty);
            // The length header is joined by StringConnect from "printed", "length", and the
            // localized meter string in parentheses.
            columnProperty = new ColumnProperty(
                LanguageResource.StringConnect(new List<string>() {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_PRINTED_0),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Length),
                    "(",
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Meter),
                    ")"
                }), null, null);
            list.Add(columnProperty);

            return list;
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
        }
    }
}
