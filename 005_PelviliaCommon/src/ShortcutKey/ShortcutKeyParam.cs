/*
 * Plain data holders for shortcut-key settings. ShortcutKeyParam keeps an enable flag, the Alt,
 * Control and Shift modifiers and one key, while KeyValue_vs_Name pairs a key with a name; both
 * default the key to Keys.A.
 */
using System.Windows.Forms;

namespace Pelvilia.Common.ShortcutKey
{
    public class ShortcutKeyParam
    {
        #region 公共属性
        private bool _enable;
        private bool _alt;
        private bool _control;
        private bool _shift;
        public bool Enable { get { return _enable; } set { _enable = value; } }
        public bool Alt { get { return _alt; } set { _alt = value; } }
        public bool Control { get { return _control; } set { _control = value; } }
        public bool Shift { get { return _shift; } set { _shift = value; } }
        private Keys _key = Keys.A;
        public Keys Key { get { return _key; } set { _key = value; } }
        #endregion
    }
    public class KeyValue_vs_Name
    {
        private string _name;
        private Keys _key = Keys.A;
        public Keys Key { get { return _key; } set { _key = value; } }
        public string Name { get { return _name; } set { _name = value; } }

    }
}
