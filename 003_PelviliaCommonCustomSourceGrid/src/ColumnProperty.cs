/*
 * Describes one grid column by its header text, value type and optional editor. The grid manager
 * puts ColumnName in the header cell and gives each cell Editor, or else an editor built from
 * Type.
 */
using SourceGrid.Cells.Editors;
using System;

namespace Pelvilia.Common.CustomSourceGrid
{
    public class ColumnProperty
    {
        public ColumnProperty(string columnName, Type type, EditorBase editor)
        {
            ColumnName = columnName;
            Type = type;
            Editor = editor;            
        }

        Type _type;

        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        string _columnName;

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        EditorBase _editor;
        public EditorBase Editor
        {
            get { return _editor; }
            set { _editor = value; }
        }
    }
}
