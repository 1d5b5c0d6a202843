/*
 * Hosts a tab strip above a content area. The header collects the tab pages and reports which one
 * is active, and on each report the content area is emptied and refilled with that page's
 * SubControl. Both children are created lazily through their properties. The header's change event
 * is hooked in the same getter that creates it, so it is hooked only once. The constructor must
 * store the parameter before Initialize runs, because both the background colour and the header
 * read it.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_2
{
    public class CustomTabControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private TabControlParameter _tabControlParameter;

        private CustomTabControlContent _customTabControlContent;
        private CustomTabControlHeader _customTabControlHeader;
        public CustomTabControl(TabControlParameter tabControlParameter)
        {
            InitializeComponent();
            // Stored before Initialize, which reads SelectedTextBkColor from it and, through the
            // header getter, hands it to the header.
            this.TabControlParameter = tabControlParameter;
            Initialize();
        }
        public TabControlParameter TabControlParameter
        {
            get{ return _tabControlParameter; }
            set{ _tabControlParameter = value; }
        }
        


        private void Initialize()
        {
            this.BackColor = this.TabControlParameter.SelectedTextBkColor;


            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Content fills the centre and the header sits on top, with 4-pixel spacing. The
            // BorderData objects are not kept here and act only through the layout they are given.
            Pelvilia.Common.UI.Layout.BorderLayout layout = new Layout.BorderLayout(this);
            layout.SetSpacing(4, 4);
            new Pelvilia.Common.UI.Layout.BorderData(this.CustomTabControlContent, Pelvilia.Common.UI.Layout.BorderLayoutPosition.Center) { Layout = layout };
            new Pelvilia.Common.UI.Layout.BorderData(this.CustomTabControlHeader, Pelvilia.Common.UI.Layout.BorderLayoutPosition.Top) { Layout = layout };
        }

        public CustomTabControlContent CustomTabControlContent
        {
            get
            {
                if (_customTabControlContent == null)
                {
                    _customTabControlContent = new CustomTabControlContent();
                }
                return _customTabControlContent;
            }
        }
        public CustomTabControlHeader CustomTabControlHeader
        {
            get
            {
                if (_customTabControlHeader == null)
                {
                    _customTabControlHeader = new CustomTabControlHeader(this.TabControlParameter);
                    _customTabControlHeader.Event_ActivatedTabPageChanged += new EventHandler(_customTabControlHeader_Event_ActivatedTabPageChanged);
                }
                return _customTabControlHeader;
            }
        }

        /// <summary>
        /// Clearing first means at most one page's SubControl is shown at a time. When no page is
        /// active the content area stays empty.
        /// </summary>
        private void _customTabControlHeader_Event_ActivatedTabPageChanged(object sender, EventArgs e)
        {
            this.CustomTabControlContent.Controls.Clear();

            if (this.CustomTabControlHeader.ActivatedTabPage != null)
            {
                this.CustomTabControlContent.Controls.Add(this.CustomTabControlHeader.ActivatedTabPage.SubControl);
            }
        }
        public void AddTabPage(CustomTabPage tabPage)
        {
            // Overwrites whatever parameter the page was built with, so every page in this control
            // reads the same settings as the header.
            tabPage.TabControlParameter = this.TabControlParameter;
            this.CustomTabControlHeader.AddTabPage(tabPage);
        }
        public void RemoveTabPage(CustomTabPage tabPage)
        {
            this.CustomTabControlHeader.RemoveTabPage(tabPage);
        }
        public bool IsContainTabPage(CustomTabPage tabPage)
        {
            return this.CustomTabControlHeader.IsContainTabPage(tabPage);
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
