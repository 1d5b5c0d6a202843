/*
 * Hosts the ink-quantity statistics panel and the ink-size settings panel as two tabs of one tab
 * control, and sizes itself so the larger panel fits. The RIP file path given to the constructor
 * is stored before layout, because building the first tab creates the statistics panel, which
 * takes the path when it is created. Process_Abort passes an abort request on to the statistics
 * panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.CustomContainer;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Common.Tools.InkQuantity
{
    public class InkQuantityMainControl : UserControl
    {
        InkQuantityStatisticControl _inkQuantityStatisticControl;
        InkQuantityConfigControl _inkQuantityConfigControl;
        /// <summary>
        /// The statistics panel copies this value when it is first created; changing it afterwards
        /// does not reach an existing panel.
        /// </summary>
        string _ripFileFullPath;
        private System.ComponentModel.IContainer components = null;
        public InkQuantityMainControl(string ripFileFullPath)
        {
            this.InitializeComponent();

            // Order matters: Initialize_Layout reads InkQuantityStatisticControl, whose getter
            // passes RipFileFullPath into the new panel, so assigning the path after layout would
            // hand the panel null.
            this.RipFileFullPath = ripFileFullPath;
            this.Initialize_Layout();
        }
        public void Process_Abort()
        {
            this.InkQuantityStatisticControl.Process_Abort();
        }
        void Initialize_Layout()
        {
            TabControl tabControl = new TabControl();
            tabControl.Font = GlobalOption.Instance.Font;

            TabPage tabPage = null;

            ControlContainerView controlContainerView = null;
            System.Drawing.Size controlSize = new Size(100,100);
            {
                // Each panel is wrapped in a ControlContainerView that fills its tab page.
                controlContainerView = ControlContainerView.CreateControlContainerView(this.InkQuantityStatisticControl);
                controlContainerView.Dock = DockStyle.Fill;

                tabPage = new TabPage();
                List<string> stringArray = new List<string>();
                stringArray.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.MSG_油墨量计算));
                tabPage.Text = LanguageResource.StringConnect(stringArray);
                // The page's client area is sized to the wrapped panel before the size comparison
                // below.
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);                
                // The tab control grows to the wider and taller of its current size and the new
                // page, so after both tabs it covers the larger of the two panels.
                controlSize.Width = Math.Max(tabControl.Width, tabPage.Width);
                controlSize.Height = Math.Max(tabControl.Height, tabPage.Height);
                tabControl.ClientSize = controlSize;
                tabControl.TabPages.Add(tabPage);
            }
            {
                controlContainerView = ControlContainerView.CreateControlContainerView(this.InkQuantityConfigControl);
                controlContainerView.Dock = DockStyle.Fill;

                tabPage = new TabPage();
                List<string> stringArray = new List<string>();
                stringArray.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Config));
                tabPage.Text = LanguageResource.StringConnect(stringArray);
                tabPage.ClientSize = controlContainerView.Size;
                tabPage.Controls.Add(controlContainerView);                
                controlSize.Width = Math.Max(tabControl.Width, tabPage.Width);
                controlSize.Height = Math.Max(tabControl.Height, tabPage.Height);
                tabControl.ClientSize = controlSize;
                tabControl.TabPages.Add(tabPage);
            }

            // Fixed padding of 30 pixels in height and 15 in width is added before the size is
            // copied to this control.
            tabControl.Height += 30;
            tabControl.Width += 15;
            this.Size = tabControl.Size;

            // Docking is set only after the size is copied, so this control keeps the computed
            // size and the tab control then fills it.
            tabControl.Dock = DockStyle.Fill;
            this.Controls.Add(tabControl);
        }
        /// <summary>
        /// Created once, with the path stored at that moment; Initialize_Layout is the first
        /// caller.
        /// </summary>
        public InkQuantityStatisticControl InkQuantityStatisticControl
        {
            get
            {
                if (_inkQuantityStatisticControl == null)
                {
                    _inkQuantityStatisticControl = new InkQuantityStatisticControl(this.RipFileFullPath);
                }
                return _inkQuantityStatisticControl;
            }
        }
        public InkQuantityConfigControl InkQuantityConfigControl
        {
            get
            {
                if (_inkQuantityConfigControl == null)
                {
                    _inkQuantityConfigControl = new InkQuantityConfigControl();
                }
                return _inkQuantityConfigControl;
            }
        }
        public string RipFileFullPath
        {
            get
            {
                return _ripFileFullPath;
            }
            set
            {
                _ripFileFullPath = value;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Unlike the settings panel, this creates the components container, so Dispose does
        /// dispose it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
