/*
 * Shows an InkQuantityMainControl for one RIP file path in a form that opens centred on its parent
 * and stays out of the taskbar. The form title joins two localized strings. The constructor stores
 * the path before Initialize runs, because Initialize_Layout is the first code to read
 * InkQuantityMainControl, and that lazy getter builds the control from the path held at that
 * moment. When the form closes, Process_Abort is called on the hosted control.
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools.InkQuantity
{
    public class Form_InkQuantityStatistic : Form
    {
        /// <summary>
        /// Stays null until the InkQuantityMainControl getter first runs; after that, the same
        /// instance is returned for the life of the form.
        /// </summary>
        InkQuantityMainControl _inkQuantityMainControl;
        string _ripFileFullPath;

        public Form_InkQuantityStatistic(string ripFileFullPath)
        {
            InitializeComponent();
            // This has to happen before Initialize, because the control is built from this value
            // on first access; setting RipFileFullPath later does not reach a control that already
            // exists.
            RipFileFullPath = ripFileFullPath;
            Initialize();
        }
        private void Initialize()
        {
            List<String> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Common_Class_Parameter));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.ID_Ctrl_InkQuantityStatistic));
            // Replaces the placeholder title that InitializeComponent set.
            this.Text = LanguageResource.StringConnect(strList);

            StartPosition = FormStartPosition.CenterParent;
            Load += Form_InkQuantityStatistic_Load;
            FormClosing += Form_InkQuantityStatistic_FormClosing;

            //Common: Possibility of using as dialog.
            ShowInTaskbar = false;  //Do not show the window in the taskbar.

            Initialize_Layout();
        }

        private void Form_InkQuantityStatistic_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The getter has already created the control during Initialize_Layout, so this calls
            // Process_Abort on the live instance and does not build a new one.
            this.InkQuantityMainControl.Process_Abort();
        }

        private void Form_InkQuantityStatistic_Load(object sender, EventArgs e)
        {

        }

        private void Initialize_Layout()
        {
            // Only one cell is placed in this two-column grid. The form size is computed from the
            // control's preferred size plus the 8-pixel margins.
            GridLayout gl = new GridLayout(this, 2);
            gl.SetMargins(8, 8, 8, 8);
            gl.SetSpacing(4, 4);
            new GridData(InkQuantityMainControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = gl;
            this.Size = gl.PreferredContainerSize;
        }

        public InkQuantityMainControl InkQuantityMainControl
        {
            get
            {
                if (_inkQuantityMainControl == null)
                {
                    _inkQuantityMainControl = new InkQuantityMainControl(RipFileFullPath);
                }
                return _inkQuantityMainControl;
            }
        }

        public String RipFileFullPath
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

        #region Windows Form Designer generated code
        private IContainer components = null;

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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Form_InkQuantityStatistic";
        }
        #endregion
    }
}
