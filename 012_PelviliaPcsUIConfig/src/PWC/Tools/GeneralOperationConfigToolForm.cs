/*
 * Shows a GeneralOperationConfigToolControl in a resizable dialog that opens centred on its parent
 * and whose title joins two localized resource strings. The constructor runs the designer setup
 * first and then Initialize, which replaces the designer's scaling mode and title, hooks the form
 * events and calls Initialize_Layout. The hosted control is created on first use from a file path
 * held by StaticHelper_Pcs. That first use, in Initialize_Layout, sets the form's starting client
 * size to the control's own size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using log4net;

using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;


namespace Pelvilia.Pcs.UI.Config.PWC.Tools
{
    public class GeneralOperationConfigToolForm : Form
    {
        #region Variables

        ILog _log = null;
        GeneralOperationConfigToolControl _generalOperationConfigToolControl;
        private IContainer components = null;

        #endregion Variables


        #region Contruction

        /// <summary>
        /// Initialize must run after InitializeComponent, or the designer's AutoScaleMode.Font and
        /// placeholder title would overwrite the values set there.
        /// </summary>
        public GeneralOperationConfigToolForm()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion Construction


        #region Properties

        /// <summary>
        /// Created on first read and then cached; the logger is named after the declaring type,
        /// which is this form's full type name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string declaringType = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(declaringType);
                }
                return _log;
            }
        }

        #endregion Properties



        #region Methods

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            // Scaling is switched off after the shared font is applied, so the form and its
            // children are not resized automatically to that font.
            this.AutoScaleMode = AutoScaleMode.None;
            this.FormBorderStyle = FormBorderStyle.Sizable;

            // The title is the localized Setting text followed by the localized common-operation
            // text, joined by StringConnect.
            List<string> lValues = new List<string>();
            lValues.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Setting));
            lValues.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eCommonOperation)); // 공통
            this.Text = LanguageResource.StringConnect(lValues);

            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(GeneralOperationConfigToolForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(GeneralOperationConfigToolForm_FormClosed);
            this.Load += new EventHandler(GeneralOperationConfigToolForm_Load);
            this.Disposed += new EventHandler(GeneralOperationConfigToolForm_Disposed); 

            Initialize_Layout();
        }

        private void GeneralOperationConfigToolForm_Disposed(object sender, EventArgs e)
        {
        }
        
        private void GeneralOperationConfigToolForm_Load(object sender, EventArgs e)
        {

        }

        private void GeneralOperationConfigToolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void GeneralOperationConfigToolForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void Initialize_Layout()
        {
            // ClientSize is copied from the control before it is docked, so the window opens at
            // the control's own size; after docking, the control follows the window as it is
            // resized.
            this.ClientSize = GeneralOperationConfigToolControl.Size; 
            GeneralOperationConfigToolControl.Dock = DockStyle.Fill; 
            this.Controls.Add(GeneralOperationConfigToolControl); 
        }

        #endregion Methods   


        #region Properties

        GeneralOperationConfigToolControl GeneralOperationConfigToolControl 
        {
            get
            {
                // Built once with the path from
                // StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1; later reads return the same
                // instance.
                if (_generalOperationConfigToolControl == null)
                {
                    _generalOperationConfigToolControl = new GeneralOperationConfigToolControl(StaticHelper_Pcs.FileFullPath_MeasureHeight_Style_1);  
                }
                return _generalOperationConfigToolControl; 
            }
        }

        #endregion Properties


        #region Designer

        /// <summary>
        /// Only the designer container is disposed here; the hosted control is in Controls, so
        /// base.Dispose disposes it with the other child controls.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PWCConfigForm";
        }

        #endregion Designer
                 
    }
}
