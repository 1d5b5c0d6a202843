using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomToolStrip
{
    /// <summary>
    /// 主菜单栏
    /// </summary>
    public class MenuStripEx : MenuStrip
    {
    }
}
