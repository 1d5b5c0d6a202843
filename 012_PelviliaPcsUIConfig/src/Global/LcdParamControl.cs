/*
 * Shows an LCD configuration group box whose two-column grid holds a single label, built from the
 * localized Pattern and Mode strings. Initialize sets the global font, hooks the Load event and
 * builds the layout. The group's size sets the control's size before the group is docked and
 * added.
 */
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class LcdParamControl : UserControl
    {
        ILog _log;
        Label _mode_Label;
        System.ComponentModel.IContainer components;

        public LcdParamControl()
        {
            InitializeComponent();
            Initialize();
        }

        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string log_Name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(log_Name);
                }

                return _log;
            }
        }

        void Initialize()
        {
            // AutoScaleMode is left at the Font value set by InitializeComponent.
            Font = GlobalOption.Instance.Font;

            Load += LcdParamControl_Load;

            Initialize_Layout();
        }

        void LcdParamControl_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Built on first access. The text is the localized Pattern and Mode strings joined by
        /// LanguageResource.StringConnect, and the label is then resized to the global font.
        /// </summary>
        public Label Mode_Label
        {
            get
            {
                if (_mode_Label == null)
                {
                    _mode_Label = new Label();

                    var list = new System.Collections.Generic.List<string>();
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Pattern));
                    list.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Mode));

                    _mode_Label.Text = LanguageResource.StringConnect(list);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_mode_Label);
                }

                return _mode_Label;
            }
        }

        void Initialize_Layout()
        {
            GroupBox group = new GroupBox();
            group.Font = GlobalOption.Instance.Font;
            // The "LCD " prefix is fixed text; only the rest comes from the localized resource.
            group.Text = "LCD " + FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config);

            GridLayout gridLayout = new GridLayout(group, 2);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            // Only this label is placed, in the first of the two columns.
            new GridData(Mode_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, false, false, 1, 1)
                .Layout = gridLayout;

            group.ClientSize = gridLayout.PreferredContainerSize;

            // Copying the group's outer size before docking keeps the control as large as the grid
            // needs.
            Size = group.Size;

            group.Dock = DockStyle.Fill;
            Controls.Add(group);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
