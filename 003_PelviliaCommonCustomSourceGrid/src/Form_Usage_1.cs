/*
 * A demo form that builds a two-column grid through an ISourceGridManager, docks the grid's
 * control inside panel1, and lets two buttons append rows or overwrite the first row. The
 * constructor runs InitializeComponent before the grid setup because panel1 is created there.
 * Every handler goes through one lazily created manager. When the manager raises its selected-row
 * event, the form shows that row's first cell in a message box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.CustomSourceGrid
{
    public partial class Form_Usage_1 : Form
    {
        private ISourceGridManager _iSourceGridManager;

        public Form_Usage_1()
        {
            InitializeComponent();
            // Must come after InitializeComponent, since panel1 is null until then.
            Initialize_GridControl();
        }

        private void Initialize_GridControl()
        {
            List<ColumnProperty> columnList = CreateColumnList();
            SourceGridProperty sourceGridProperty = new SourceGridProperty(60, 70);
            sourceGridProperty.Head_CellView = new CustomCellView();

            this.ISourceGridManager.InitializeColumn(columnList, sourceGridProperty, false);
            this.ISourceGridManager.Event_SelectedRowContentChanged += ISourceGridManager_Event_SelectedRowContentChanged;
            this.ISourceGridManager.GridControl.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.ISourceGridManager.GridControl);
        }

        private void ISourceGridManager_Event_SelectedRowContentChanged(object sender, RowContentProperty e)
        {
            // RowContent needs at least one entry here, or reading element 0 throws.
            MessageBox.Show(this, e.RowContent[0].ToString());
        }

        private List<ColumnProperty> CreateColumnList()
        {
            var columnList = new List<ColumnProperty>();
            ColumnProperty column;

            column = new ColumnProperty("Title", null, null);
            columnList.Add(column);

            column = new ColumnProperty("Content", null, null);
            columnList.Add(column);

            return columnList;
        }

        /// <summary>
        /// The first access creates the SourceGridManager and later accesses reuse it, so setup,
        /// events and both buttons all act on the same grid.
        /// </summary>
        private ISourceGridManager ISourceGridManager
        {
            get
            {
                if (this._iSourceGridManager == null)
                {
                    this._iSourceGridManager = new SourceGridManager();
                }
                
                return this._iSourceGridManager;
            }
        }

        private void buttonUpdateRow_Click(object sender, EventArgs e)
        {
            var rowContentProperty = new RowContentProperty();
            rowContentProperty.RowContent = new List<object>
            {
                Environment.TickCount.ToString(), "User"
            };
            rowContentProperty.BackColor = Color.LightGreen;

            UpdateRow_index_rowContent(0, rowContentProperty);
        }

        /// <summary>
        /// Update-or-add: on an empty grid RowCount is 0, so index 0 satisfies 0 &lt;= 0 and the
        /// row is appended. The first click therefore creates row 0, and later clicks overwrite it.
        /// </summary>
        private void UpdateRow_index_rowContent(int index, RowContentProperty rowContent)
        {
            if (this.ISourceGridManager.RowCount <= index)
            {
                this.ISourceGridManager.AddRow(rowContent, false);
                return;
            }

            this.ISourceGridManager.UpdateRow(index, rowContent);
        }

        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            var rowContentProperty = new RowContentProperty();
            rowContentProperty.RowContent = new List<object>
            {
                Environment.TickCount.ToString(), "User"
            };
            rowContentProperty.BackColor = Color.LightPink;

            this.ISourceGridManager.AddRow(rowContentProperty, true);
        }
    }
}
