/*
 * Lets the user edit which nozzles of one unit are abandoned, working directly on the record
 * passed in. The first row names the unit and shows its current abandoned nozzles, one-based, in a
 * read-only text box. The second row offers a drop-down of every nozzle index of the cart head,
 * with Add and Delete buttons. Each button changes the record's index list and then rewrites the
 * text box from it, so the text follows the list. Because the record is the caller's own object,
 * the caller sees each edit at once and nothing is copied back or undone.
 */
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Config.Global.NozzleAbandon
{
    public class NozzleAbandonConfigControl_Edit : UserControl
    {

        #region Define

        private ILog _log;

        private System.Windows.Forms.Label _abandonIndex_Label;
        private System.Windows.Forms.TextBox _abandonIndex_Control;

        private System.Windows.Forms.Label _nozzleIndex_Label;
        private ComboBoxEx _nozzleIndex_Control;

        private System.Windows.Forms.Button _button_Add;
        private System.Windows.Forms.Button _button_Delete;

        private UnitNozzleAbandonParamWrapper _unitNozzleAbandonParamWrapper;


        private System.ComponentModel.IContainer components;

        #endregion


        #region Creator

        /// <summary>
        /// The record is stored before Initialize because layout builds the unit label and text
        /// box, which read its UnitId and index list; with no record set those reads would throw.
        /// </summary>
        public NozzleAbandonConfigControl_Edit(UnitNozzleAbandonParamWrapper param)
        {
            this.InitializeComponent();

            this.UnitNozzleAbandonParamWrapper = param;

            this.Initialize();
        }
        #endregion



        #region Property

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // Logger made on first use and named after this class.
                    string strLogName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(strLogName);
                }
                return _log;
            }
        }
        #endregion


        #region Initialize

        private void Initialize()
        {
            this.Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Four columns: the first row holds the unit label and the text box stretched across
            // the other three, and the second row holds the nozzle label, drop-down, Add and
            // Delete.
            GridLayout gridLayout = new GridLayout(this, 4);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);
            new GridData(this.AbandonIndex_Label) { Layout = gridLayout };
            new GridData(this.AbandonIndex_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true, 3, 1) { Layout = gridLayout };

            new GridData(this.NozzleIndex_Label) { Layout = gridLayout };
            new GridData(this.NozzleIndex_Control) { Layout = gridLayout };
            new GridData(this.Button_Add) { Layout = gridLayout };
            new GridData(this.Button_Delete) { Layout = gridLayout };

            this.Size = gridLayout.PreferredContainerSize;
        }
        #endregion


        #region Control Property

        public System.Windows.Forms.Label AbandonIndex_Label
        {
            get
            {
                if (_abandonIndex_Label == null)
                {
                    _abandonIndex_Label = new Label();

                    // The label shows the unit's name rather than a fixed caption, so it
                    // identifies which record is being edited.
                    _abandonIndex_Label.Text = GlobalConfigDLL.Pattern_UnitId2UnitName(this.UnitNozzleAbandonParamWrapper.UnitId);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_abandonIndex_Label);
                }
                return _abandonIndex_Label;
            }
        }
        public System.Windows.Forms.TextBox AbandonIndex_Control
        {
            get
            {
                if (_abandonIndex_Control == null)
                {
                    _abandonIndex_Control = new TextBox();
                    // Disabled, so the list can only be changed through Add and Delete, which
                    // keeps the text in step with the record.
                    _abandonIndex_Control.Enabled = false;

                    _abandonIndex_Control.Text = this.UnitNozzleAbandonParamWrapper.AbandonNozzleIndexList_String;
                }
                return _abandonIndex_Control;
            }
        }


        public System.Windows.Forms.Label NozzleIndex_Label
        {
            get
            {
                if (_nozzleIndex_Label == null)
                {
                    _nozzleIndex_Label = new Label();

                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_COMMON_TERM__HEAD_SEQ_NO));
                    _nozzleIndex_Label.Text = LanguageResource.StringConnect(strList);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_nozzleIndex_Label);
                }
                return _nozzleIndex_Label;
            }
        }
        public ComboBoxEx NozzleIndex_Control
        {
            get
            {
                if (_nozzleIndex_Control == null)
                {
                    _nozzleIndex_Control = new ComboBoxEx(); ;

                    _nozzleIndex_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    SCartHeadBaseInfo cartHeadBaseInfo = GlobalConfigDLL.CartInfo_CartHeadBaseInfo_Get();
                    // One item per nozzle of a unit. The value i is the zero-based index stored in
                    // the record and the text is i+1, so a length of 4 shows 1 to 4 for indexes 0
                    // to 3. A length of 0 leaves the drop-down empty, and both buttons then do
                    // nothing.
                    for (int i = 0; i < (int)cartHeadBaseInfo.unitNozzleLength; i++)
                    {
                        _nozzleIndex_Control.Items.Add(new Value_vs_DisplayName(i, (i + 1).ToString()));
                    }
                }
                return _nozzleIndex_Control;
            }
        }
        private int CurrentSelectNozzleIndex
        {
            get
            {
                Value_vs_DisplayName selectedValueVDItem = this.NozzleIndex_Control.SelectedItem as Value_vs_DisplayName;
                // Returns -1 when no nozzle is chosen; both button handlers stop on it.
                if (selectedValueVDItem != null) return (int)selectedValueVDItem.Value;
                return -1;
            }
        }


        public System.Windows.Forms.Button Button_Add
        {
            get
            {
                if (_button_Add == null)
                {
                    _button_Add = new System.Windows.Forms.Button();

                    _button_Add.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Add);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Add);
                    _button_Add.Click += _button_Add_Click;
                }
                return _button_Add;
            }
        }

        private void _button_Add_Click(object sender, EventArgs e)
        {
            // With nothing selected, the record is left untouched.
            if (this.CurrentSelectNozzleIndex < 0) return;

            // An index already in the list is not added twice. New indexes go to the end, so
            // adding nozzle 6 and then nozzle 3 shows 6,3 rather than a sorted list.
            if (this.UnitNozzleAbandonParamWrapper.AbandonNozzleIndexList.Contains(this.CurrentSelectNozzleIndex)) return;
            this.UnitNozzleAbandonParamWrapper.AbandonNozzleIndexList.Add(this.CurrentSelectNozzleIndex);

            // Rebuilds the text from the whole list after each change.
            this.AbandonIndex_Control.Text = this.UnitNozzleAbandonParamWrapper.AbandonNozzleIndexList_String;
        }


        public System.Windows.Forms.Button Button_Delete
        {
            get
            {
                if (_button_Delete == null)
                {
                    _button_Delete = new System.Windows.Forms.Button();

                    _button_Delete.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Delete);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Delete);
                    _button_Delete.Click += _button_Delete_Click;
                }
                return _button_Delete;
            }
        }

        private void _button_Delete_Click(object sender, EventArgs e)
        {
            if (this.CurrentSelectNozzleIndex < 0) return;

            // List.Remove takes out the first match and does nothing when the index is absent; the
            // text is refreshed either way.
            this.UnitNozzleAbandonParamWrapper.AbandonNozzleIndexList.Remove(this.CurrentSelectNozzleIndex);

            this.AbandonIndex_Control.Text = this.UnitNozzleAbandonParamWrapper.AbandonNozzleIndexList_String;
        }
        #endregion

        /// <summary>
        /// Set only in the constructor here; replacing it later would not refresh controls already
        /// built from the old record.
        /// </summary>
        public UnitNozzleAbandonParamWrapper UnitNozzleAbandonParamWrapper
        {
            get { return _unitNozzleAbandonParamWrapper; }
            set { _unitNozzleAbandonParamWrapper = value; }
        }

        #region InitializeComponent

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
        }
        #endregion
    }
}
