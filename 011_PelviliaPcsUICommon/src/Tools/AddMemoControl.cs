/*
 * Builds a memo entry panel with a localized label, a text box, and a nested row holding OK and
 * Cancel buttons. Each child is created lazily in its property getter. Captions come from
 * FirstConfigDLL string resources, and fonts are applied through
 * GlobalOption.Instance.SetFont_AdjustControlSize. Initialize_Layout reads every child during
 * construction, so all of them exist once the constructor returns. The buttons get no click
 * handlers here; a host such as Form_AddMemo attaches them and reads the typed text from
 * Memo_Control.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools
{
    public class AddMemoControl : UserControl
    {
        private Label _memo_Label;
        private TextBox _memo_Control;

        private UserControl _button_Control;
        private Button _button_OK;
        private Button _button_Cancel;

        private IContainer components;

        public AddMemoControl()
        {
            InitializeComponent();

            Initialize();
        }
        private void Initialize()
        {
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // The layout is built with 2, and the button row below is registered with span
            // arguments 2, 1, unlike the label and text box.
            GridLayout gLayout = new GridLayout(this, 2);
            gLayout.SetSpacing(4, 4);
            // An 8-pixel margin on all four sides and 4-pixel spacing between cells are part of
            // the preferred size computed below.
            gLayout.SetMargins(8, 8, 8, 8);
            {
                GridData data = new GridData(this.Memo_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                data.Layout = gLayout;
            }
            {
                GridData data = new GridData(this.Memo_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top);
                data.Layout = gLayout;
            }

            {
                // Reading Button_Control builds the nested row and both buttons. The row is
                // right-aligned, and false, false are passed where the labels in TitleValueControl
                // pass true, true.
                GridData data = new GridData(this.Button_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, false, false, 2, 1);
                data.Layout = gLayout;
            }


            // Size is taken only after all three children are registered, so the preferred size
            // accounts for each of them.
            this.Size = gLayout.PreferredContainerSize;
        }

        public Label Memo_Label
        {
            get
            {
                if(_memo_Label == null)
                {
                    _memo_Label = new Label();
                    // The caption is assigned before the font call, so any size adjustment made
                    // there sees the final text.
                    _memo_Label.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Memo);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_memo_Label);
                }
                return _memo_Label;
            }
        }
        public TextBox Memo_Control
        {
            get
            {
                if(_memo_Control == null)
                {
                    _memo_Control = new TextBox();
                    GlobalOption.Instance.SetFont_AdjustControlSize(_memo_Control);
                    // Width is set after the font call, so the box ends up 150 pixels wide
                    // whatever width that call left.
                    _memo_Control.Width = 150;
                }
                return _memo_Control;
            }
        }


        public UserControl Button_Control
        {
            get
            {
                if(_button_Control == null)
                {
                    // The buttons sit in a separate UserControl with a horizontal RowLayout, OK
                    // before Cancel. That UserControl is then placed as a single cell in the outer
                    // grid.
                    _button_Control = new UserControl();

                    RowLayout rLayout = new RowLayout(_button_Control, Orientation.Horizontal);
                    rLayout.SetSpacing(4, 4);

                    {
                        RowData data = new RowData(this.Button_OK);
                        data.Layout = rLayout;
                    }
                    {
                        RowData data = new RowData(this.Button_Cancel);
                        data.Layout = rLayout;
                    }

                    // The row is sized before it is returned, so the outer grid reads its final
                    // size when computing PreferredContainerSize.
                    _button_Control.Size = rLayout.PreferredContainerSize;
                }
                return _button_Control;
            }
        }
        public Button Button_OK
        {
            get
            {
                if(_button_OK == null)
                {
                    _button_OK = new Button();

                    _button_OK.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_OK);
                }
                return _button_OK;
            }
        }
        public Button Button_Cancel
        {
            get
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new Button();

                    _button_Cancel.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Cancel);
                    // The same order is used as for OK: localized caption first, then font and
                    // size adjustment.
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Cancel);
                }
                return _button_Cancel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
