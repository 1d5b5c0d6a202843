namespace Pelvilia.Pcs.DataType.Tools.Value_VS_Name
{
    /// <summary>
    /// 值与显示名称：a value with the name a list shows for it. Two items are equal when their
    /// values are equal, so a new item with the stored value (and any name) selects the listed one.
    /// </summary>
    public class Value_vs_DisplayName
    {
        public Value_vs_DisplayName(object value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        /// <summary>
        /// 值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName { get; set; }

        public override bool Equals(object obj)
        {
            Value_vs_DisplayName other = obj as Value_vs_DisplayName;
            if (other == null)
            {
                return false;
            }
            return object.Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        /// <summary>
        /// 列表中显示的文字
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
