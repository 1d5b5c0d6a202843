/*
 * Wraps a single FileVersionControl in a window. The control is created lazily when the layout
 * first reads the property and is placed in a one-cell grid with 8-pixel margins. The form is then
 * sized to fit it and set to open centered on its parent.
 */
using System.Windows.Forms;
using myUI = Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.ConfigFileVersion
{
    public partial class FileVersionForm : Form
    {
        #region 成员变量
        #endregion

        #region 构造
        public FileVersionForm()
        {
            InitializeComponent();
            Initialize();
        }
        #endregion

        #region 初始化

        void Initialize()
        {
            StartPosition = FormStartPosition.CenterParent;
            Initialize_Layout();
        }

        void Initialize_Layout()
        {
            Pelvilia.Common.UI.Layout.GridLayout gridLayout = new Pelvilia.Common.UI.Layout.GridLayout(this);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            new Pelvilia.Common.UI.Layout.GridData(FileVersionControl, myUI.GridLayoutHAlignment.Fill, myUI.GridLayoutVAlignment.Center, true, false) 
                { Layout = gridLayout };

            // Set last so the form's size reflects the child control, which sizes itself in its
            // own constructor.
            Size = gridLayout.PreferredContainerSize;
        }
        #endregion

        #region 属性

        public FileVersionControl FileVersionControl
        {
            get
            {
                if (_fileVersionControl == null)
                {
                    _fileVersionControl = new FileVersionControl();
                }
                return _fileVersionControl;
            }
        }
        private FileVersionControl _fileVersionControl;
        #endregion

        #region PCS相关
        #endregion
    }
}
