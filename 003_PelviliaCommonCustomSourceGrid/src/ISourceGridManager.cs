/*
 * Contract for a wrapper around a SourceGrid Grid: columns are defined first, then rows are
 * handled as RowContentProperty entries, and subscribers hear of selection changes and cell edits.
 */
using SourceGrid;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Pelvilia.Common.CustomSourceGrid
{
    public interface ISourceGridManager
    {
        /// <summary>
        /// In SourceGridManager, rows get cells only for the columns set here, so this call comes
        /// first.
        /// </summary>
        void InitializeColumn(List<ColumnProperty> columnList, SourceGridProperty property, bool autoSizeCell);

        void DeleteAllRow(bool autoSizeCell);

        /// <summary>
        /// In SourceGridManager this index counts the header row, while the index passed to
        /// UpdateRow starts after it.
        /// </summary>
        void DeleteRow(int rowIndex, bool autoSizeCell);

        void DeleteSelectedRow(bool autoSizeCell);
 
        void AddRow(RowContentProperty rowContent, bool autoSizeCell);

        void UpdateRow(int rowIndex, RowContentProperty rowContent);

        int RowCount { get; }

        void AddMultipleRow(List<RowContentProperty> rowContentList, bool autoSizeCell);

        int SelectedRowIndex { get; set; }

        RowContentProperty SelectedRowContentProperty { get; }

        event EventHandler<RowContentProperty> Event_SelectedRowContentChanged;

        Font CustomFont { get; set; }

        Grid GridControl { get; }

        List<RowContentProperty> RowContentPropertyList { get; set; }

        event EventHandler<CellValueChangedArgs> Event_CellValueChanged;

        void CustomRefresh(bool autoSizeCell);
    }
}
