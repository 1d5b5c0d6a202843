/*
 * Shows print area statistics in a grid, with one row per entry of the serialized statistics array
 * and then a final row of totals read through BoardInfoDLL. The constructor runs
 * InitializeComponent and then Initialize, which sets the font, hooks the Load and Disposed
 * handlers and builds the layout. The layout reads the ISourceGridManager property, and its first
 * read creates the grid manager, defines the columns and loads every row, so the data is read
 * while the control is being constructed rather than in the empty Load handler. Rows alternate
 * between two system background colors, and the totals row continues that pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.CustomSourceGrid;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.JobElement;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Main.Tools
{
    /// <summary>
    /// プリント領域統計画面
    /// </summary>
    public class PrintAreaStatisticsControl : UserControl
    {
        /// <summary>
        /// 単位ラベル
        /// </summary>
        Label _unit_Label = null;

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
        public PrintAreaStatisticsControl()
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
            this.Load += new EventHandler(PrintAreaStatisticsControl_Load);
            // The Disposed handler removes both subscriptions, including its own.
            this.Disposed += new EventHandler(PrintAreaStatisticsControl_Disposed);

            //レイアウト初期化
            Initialize_Layout();
        }

        /// <summary>
        /// Disposedイベントの登録解除
        /// </summary>
        private void PrintAreaStatisticsControl_Disposed(object sender, EventArgs e)
        {
            // Removing a newly constructed delegate works because delegate equality compares the
            // target and the method, so this matches the handler added in Initialize.
            this.Load -= new EventHandler(PrintAreaStatisticsControl_Load);
            this.Disposed -= new EventHandler(PrintAreaStatisticsControl_Disposed);
        }
        /// <summary>
        /// Loadイベント
        /// </summary>
        private void PrintAreaStatisticsControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 子コントロールレイアウト処理
        /// </summary>
        private void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(8, 8);

            // Reading Unit_Label here creates the label. It fills the width, sits at the top and
            // takes no extra height, while the grid below takes extra space in both directions.
            new GridData(Unit_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false) { Layout = gridLayout };
            // This is the first read of ISourceGridManager, so it creates the manager and loads
            // all rows. The 400 by 300 size is the grid's starting size that
            // PreferredContainerSize is computed from.
            ISourceGridManager.GridControl.Size = new Size(400, 300);
            new GridData(ISourceGridManager.GridControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true) { Layout = gridLayout };

            // The control's own size comes from the layout's preferred size, not from a fixed
            // value.
            this.Size = gridLayout.PreferredContainerSize;
        }

        /// <summary>
        /// 単位ラベル
        /// </summary>
        public Label Unit_Label
        {
            get {
                // The label is created only once. Its text is the localized "Unit" string, then "
                // : ", then the localized square meter string, because the area values in the grid
                // are in that unit.
                if (_unit_Label == null)
                {
                    _unit_Label = new Label();
                    _unit_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Unit) + " : " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Square_Meter);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_unit_Label);
                }
                return _unit_Label;
            }
        }

        /// <summary>
        /// Gridマネージャー
        /// </summary>
        ISourceGridManager ISourceGridManager
        {
            get {
                if (_iSourceGridManager == null)
                {
                    // The field is assigned before LoadPrintAreaInfoToGrid runs. That method reads
                    // this property again, and the non-null field makes the nested read return the
                    // same manager instead of recursing.
                    _iSourceGridManager = new SourceGridManager();

                    List<ColumnProperty> columnList = CreateColumnList();
                    SourceGridProperty sourceGridProperty = new SourceGridProperty(32, 27);
                    // Columns must be defined before rows are loaded, because each row's content
                    // list is matched to these columns by position.
                    _iSourceGridManager.InitializeColumn(columnList, sourceGridProperty, false);
                    _iSourceGridManager.CustomFont = GlobalOption.Instance.Font;

                    // The bool result is ignored here, so if a board query fails the grid keeps
                    // only the rows added before the failure.
                    LoadPrintAreaInfoToGrid();
                }
                return _iSourceGridManager;
            }
        }

        /// <summary>
        /// プリント領域情報をグリッドに読み込む
        /// </summary>
        bool LoadPrintAreaInfoToGrid()
        {
            // Clearing first keeps rows from being duplicated if the method runs more than once.
            ISourceGridManager.DeleteAllRow(false);

            Color backColor1 = SystemColors.Control;
            Color backColor2 = SystemColors.ControlLightLight;
            // backColor starts at backColor2 and is flipped before each row. The first row
            // therefore gets Control, the second ControlLightLight, and so on.
            Color backColor = backColor2;
            PrintAreaStatistic_Serialize printAreaStatisticSerialize = PrintAreaStatistic_Serialize.Instance_Create();
            List<PrintAreaParam> paramList = new List<PrintAreaParam>();
            // A null array is treated as no entries, and only the totals row is added.
            if (printAreaStatisticSerialize.AreaParam_Array != null)
            {
                paramList.AddRange(printAreaStatisticSerialize.AreaParam_Array);
            }
            // Each pass takes the element at index 0 and removes it. Remove finds that element
            // first, so rows keep the array's order and the loop ends when the copy is empty.
            while (paramList.Count > 0)
            {
                PrintAreaParam param = paramList[0];
                backColor = backColor == backColor1 ? backColor2 : backColor1;
                AddParamToList(param, backColor);
                paramList.Remove(param);
            }
            //キャンセル
            double cancelArea = 0;
            // If either board query returns false, the method returns false with the per-entry
            // rows already in the grid but no totals row.
            if (BoardInfoDLL.PrintArea_Cancel_Get(out cancelArea) == false)
            {
                return false;
            }
            //印刷済み
            double completeArea = 0;
            if (BoardInfoDLL.PrintArea_Complete_Get(out completeArea) == false)
            {
                return false;
            }
            // The totals row continues the alternation. For example, with three entries the rows
            // get Control, ControlLightLight and Control, and the totals row gets
            // ControlLightLight.
            backColor = backColor == backColor1 ? backColor2 : backColor1;
            AddParamToList_ALLArea(cancelArea, completeArea, backColor);
            return true;
        }

        /// <summary>
        /// Gridに全領域分を追加する
        /// </summary>
        void AddParamToList_ALLArea(double cancelArea, double completeArea, Color backColor)
        {
            RowContentProperty rowContentProperty = new RowContentProperty();
            // The two pixel columns are left blank. The total column is complete plus cancel, and
            // "0.##" keeps at most two decimals and drops trailing zeros, so 1.5 shows as "1.5"
            // and 2.0 shows as "2".
            rowContentProperty.RowContent = new List<object>() {
                "",
                "",
                completeArea.ToString("0.##"),
                cancelArea.ToString("0.##"),
                (completeArea + cancelArea).ToString("0.##"),
            };
            rowContentProperty.BackColor = backColor;
            ISourceGridManager.AddRow(rowContentProperty, false);
        }

        /// <summary>
        /// Gridに一行ずつ設定する
        /// </summary>
        void AddParamToList(PrintAreaParam param, Color backColor)
        {
            RowContentProperty rowContentProperty = new RowContentProperty();
            // The values follow CreateColumnList's order: X resolution, Y resolution, completed,
            // cancelled, total. The resolutions are added unformatted, and the areas use the same
            // "0.##" format as the totals row.
            rowContentProperty.RowContent = new List<object>() {
                param.XResolution,
                param.YResolution,
                param.Area_Complete.ToString("0.##"),
                param.Area_Cancel.ToString("0.##"),
                (param.Area_Complete + param.Area_Cancel).ToString("0.##"),
            };
            rowContentProperty.BackColor = backColor;
            ISourceGridManager.AddRow(rowContentProperty, false);
        }

        /// <summary>
        /// 印刷済み領域文字列
        /// </summary>
        string String_CompleteArea_Get()
        {
            // The localized "printed" and "area" strings are joined by
            // LanguageResource.StringConnect to form the third column's header.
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
            // This defines five columns. Their order must stay in step with the RowContent lists
            // built in AddParamToList and AddParamToList_ALLArea.
            List<ColumnProperty> list = new List<ColumnProperty>();

            ColumnProperty columnProperty = null;

            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pixel) + "(X)", null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pixel) + "(Y)", null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty(String_CompleteArea_Get(), null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel), null, null);
            list.Add(columnProperty);
            columnProperty = new ColumnProperty(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_TOTAL), null, null);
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
