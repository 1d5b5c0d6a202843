/*
 * Builds a preferences panel that shows the basic option editor inside a single tab. The
 * constructor runs the designer setup, then replaces its scaling and font settings and builds the
 * layout. The option control and the tab control are created lazily through their properties, so
 * the first access during layout creates both. The panel's size is taken from the tab control
 * after fonts are applied, and change tracking is delegated to the hosted option control.
 */
namespace Pelvilia.Pcs.Option.Preference
{
    using System;
    using System.Windows.Forms;

    using Pelvilia.Common.UI;
    using Pelvilia.Common.UI.CustomContainer;
    using Pelvilia.Pcs.DataType.Option;
    using Pelvilia.Pcs.DataType.Option.Language;
    using Pelvilia.Pcs.DataType.DLLWrap;

    using System.Collections.Generic;
    using Pelvilia.Pcs.DataType;

    /// <summary>
    /// प्रेफेरेन्स विकल्पका लागि प्रयोग गरिन्छ ।
    /// </summary>
    public class PreferenceControl : UserControl
    {
        /// <summary> Option item </summary>
        private OptionBasicControl _optionBasicControl;

        /// <summary> Custom tab control </summary>
        private TabControl _customTabControl;

        /// <summary> Designer components </summary>
        private System.ComponentModel.IContainer components = null;

        public PreferenceControl()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            // Overrides the Font scaling set in InitializeComponent, so this line must run after
            // it; the size comes from the explicit layout below instead.
            this.AutoScaleMode = AutoScaleMode.None;

            this.Font = GlobalOption.Instance.Font;

            this.Load += new EventHandler(this.PreferenceControl_Load);
            this.Disposed += new EventHandler(this.PreferenceControl_Disposed);

            // Initialize layout
            this.Initialize_Layout();
        }

        private void PreferenceControl_Disposed(object sender, EventArgs e)
        {
            return;
        }

        private void PreferenceControl_Load(object sender, EventArgs e)
        {
            return;
        }

        private void Initialize_Layout()
        {
            TabPage t_tabPage = null;
            ControlContainerView t_controlContainerView = null;

            // Reading OptionBasicControl here creates the option control on first access, and the
            // view wraps that same instance which IsDataChanged later queries.
            t_controlContainerView = ControlContainerView.CreateControlContainerView(this.OptionBasicControl);
            t_controlContainerView.Dock = DockStyle.Fill;

            t_tabPage = new TabPage();
            List<string> t_scrStrId = new List<string>();
            t_scrStrId.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Basic)); // Basic
            t_scrStrId.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.E00255_Screen_Layout)); // Screen layout
            // The tab caption joins the localized Basic and screen layout strings through
            // LanguageResource.StringConnect.
            t_tabPage.Text = LanguageResource.StringConnect(t_scrStrId);
            // Sizes the page to the wrapped view before the font adjustment, so the tab control
            // can be measured from its content.
            t_tabPage.ClientSize = t_controlContainerView.Size;
            t_tabPage.Controls.Add(t_controlContainerView);
            this.CustomTabControl.TabPages.Add(t_tabPage);

            GlobalOption.Instance.SetFont_AdjustControlSize(this.CustomTabControl);
            // Copies the tab control size before docking it to Fill; once docked, it follows this
            // control's size instead.
            this.Size = CustomTabControl.Size;
            this.CustomTabControl.Dock = DockStyle.Fill;

            this.Controls.Add(this.CustomTabControl);

            return;
        }


        #region Property

        /// <summary>
        /// Returns whether data is changed or not
        /// </summary>
        /// <returns> true: Data is changed / false: Data is unchanged</returns>
        public bool IsDataChanged
        {
            get
            {
                // Reflects only the basic option control, the only page hosted here.
                return this.OptionBasicControl.IsDataChanged;
            }
        }

        /// <summary> Basic setting item </summary>
        public OptionBasicControl OptionBasicControl
        {
            get
            {
                // Created once and reused, so every caller sees the same instance.
                if (this._optionBasicControl == null)
                {
                    this._optionBasicControl = new OptionBasicControl();
                }
                return this._optionBasicControl;
            }
        }

        public TabControl CustomTabControl
        {
            get
            {
                if (this._customTabControl == null)
                {
                    this._customTabControl = new TabControl();
                    this._customTabControl.Font = GlobalOption.Instance.Font;
                }
                return this._customTabControl;
            }
            set
            {
                // Replacing the field does not remove the tab control already added to Controls
                // during layout.
                this._customTabControl = value;
            }
        }

        #endregion Property

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Only the designer container is released here; child controls are released by the
                // base class.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
