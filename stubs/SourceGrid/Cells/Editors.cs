// Stand-in for the SourceGrid library's Cells.Editors.EditorBase and Editors.Factory: what a cell's
// value is edited as. The grid shows an edit box; the text typed is turned into the editor's type.
// Written from the callers in 003 only.
using System;
using System.ComponentModel;
using System.Globalization;

namespace SourceGrid.Cells.Editors
{
    public class EditorBase
    {
        private readonly Type _valueType;

        public EditorBase(Type valueType)
        {
            _valueType = valueType;
        }

        /// <summary>The type of the values the editor gives.</summary>
        public Type ValueType
        {
            get { return _valueType; }
        }

        /// <summary>
        /// The typed text as a value of ValueType; false when the text is not such a value.
        /// </summary>
        public virtual bool TryParse(string text, out object value)
        {
            value = null;
            if (_valueType == null || _valueType == typeof(string) || _valueType == typeof(object))
            {
                value = text;
                return true;
            }
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(_valueType);
                value = converter.ConvertFromString(null, CultureInfo.CurrentCulture, text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public static class Factory
    {
        /// <summary>An editor for values of that type.</summary>
        public static EditorBase Create(Type type)
        {
            return new EditorBase(type);
        }
    }
}
