/*
 * Builds a small picker for adding a unit to the nozzle abandon settings, and defines the record
 * that holds one unit's abandoned nozzles. The add control receives the list of records already
 * configured. When its drop-down is first built, it walks the unit ids of every pattern color and
 * offers only those with no record in that list. The caller then reads UnitId to learn the choice,
 * or -1 if none was made. Each record keeps zero-based nozzle indexes, shows them one-based as
 * text, and uses the unit's name as its string form.
 */
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using log4net;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Config.Global.NozzleAbandon
{
    public class NozzleAbandonConfigControl_Add : UserControl
    {

        #region Define

        private ILog _log;

        private System.Windows.Forms.Label _unitId_Label;
        private ComboBoxEx _unitId_Control;

        private List<UnitNozzleAbandonParamWrapper> _unitNozzleAbandonParamWrapperList;

        private System.ComponentModel.IContainer components;

        #endregion


        #region Creator

        /// <summary>
        /// The list is stored before Initialize because layout reads UnitId_Control, whose first
        /// build calls Exist_UnitId over this list; a null list at that point would throw in the
        /// foreach.
        /// </summary>
        public NozzleAbandonConfigControl_Add(List<UnitNozzleAbandonParamWrapper> unitNozzleAbandonParamWrapperList)
        {
            this.InitializeComponent();

            this.UnitNozzleAbandonParamWrapperList = unitNozzleAbandonParamWrapperList;

            this.Initialize();
        }
        #endregion


        #region Property

        /// <summary>
        /// Logger created on first use and named after this class, since GetCurrentMethod here is
        /// the getter declared on it.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string strLogName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(strLogName);
                }
                return _log;
            }
        }

        #endregion


        #region Public Method

        #endregion


        #region Private Method

        private void Initialize()
        {
            //layout
            this.Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Two columns, so the label and the drop-down share one row; the control then takes
            // the size the layout reports as preferred.
            GridLayout gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);
            new GridData(this.UnitId_Label) { Layout = gridLayout };
            new GridData(this.UnitId_Control) { Layout = gridLayout };

            this.Size = gridLayout.PreferredContainerSize;
        }
        #endregion


        #region Public Method : Control

        public Label UnitId_Label
        {
            get
            {
                if (_unitId_Label == null)
                {
                    _unitId_Label = new Label();

                    _unitId_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.IDS_COMMON_TERM__UNIT_NAME);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitId_Label);
                }
                return _unitId_Label;
            }
        }

        public ComboBoxEx UnitId_Control
        {
            get
            {
                if (_unitId_Control == null)
                {
                    _unitId_Control = new ComboBoxEx();

                    _unitId_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                    // Unit ids are fetched per pattern color, indexed 0 to count-1; a color that
                    // returns null has no units and is skipped.
                    int p_wColorCount = GlobalConfigDLL.Pattern_ColorCount_Get();
                    for (int i = 0; i < p_wColorCount; i++)
                    {
                        int[] unitIdList = GlobalConfigDLL.Pattern_UnitIdList_Get(i);
                        if (unitIdList == null) continue;

                        foreach (int unitId in unitIdList)
                        {
                            // Units that already have a record are left out, so only a unit
                            // without settings can be chosen.
                            if (this.Exist_UnitId(unitId)) continue;

                            // Each item pairs the unit id with its display name; UnitId later
                            // reads the id back from the selected item.
                            _unitId_Control.Items.Add(new Value_vs_DisplayName(unitId, GlobalConfigDLL.Pattern_UnitId2UnitName(unitId)));
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(_unitId_Control);
                }
                return _unitId_Control;
            }
        }

        public int UnitId
        {
            get
            {
                Value_vs_DisplayName selectedValueVDItem = this.UnitId_Control.SelectedItem as Value_vs_DisplayName;
                // Returns -1 when nothing is selected, for example when every unit already has a
                // record and the drop-down is empty.
                if (selectedValueVDItem == null) return -1;
                return (int)selectedValueVDItem.Value;
            }
        }
        #endregion


        #region Property

        public List<UnitNozzleAbandonParamWrapper> UnitNozzleAbandonParamWrapperList
        {
            get { return _unitNozzleAbandonParamWrapperList; }
            set { _unitNozzleAbandonParamWrapperList = value; }
        }
        #endregion


        #region Function

        /// <summary>
        /// Linear search of the records by unit id; returns false when the list is empty.
        /// </summary>
        private bool Exist_UnitId(int unitId)
        {
            bool bRet = false;

            foreach (UnitNozzleAbandonParamWrapper unitNozzleAbandonParamWrapper in this.UnitNozzleAbandonParamWrapperList)
            {
                if (unitNozzleAbandonParamWrapper.UnitId == unitId)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }
        #endregion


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

    public class UnitNozzleAbandonParamWrapper
    {
        /// <summary>
        /// Stays -1 until a caller assigns a unit.
        /// </summary>
        private int _unitId = -1;
        private List<int> _abandonNozzleIndexList;


        #region Creator
        public UnitNozzleAbandonParamWrapper()
        {
        }
        #endregion


        #region Public Method

        #endregion


        #region Public Method

        #endregion


        #region Property

        public int UnitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        /// <summary>
        /// Created empty on first read and has no setter, so callers never get null and change the
        /// content in place.
        /// </summary>
        public List<int> AbandonNozzleIndexList
        {
            get
            {
                if (_abandonNozzleIndexList == null)
                {
                    _abandonNozzleIndexList = new List<int>();
                }
                return _abandonNozzleIndexList;
            }
        }

        /// <summary>
        /// Joins the stored indexes in list order, each plus one, separated by commas: {0, 2, 5}
        /// gives 1,3,6, and an empty list gives an empty string.
        /// </summary>
        public string AbandonNozzleIndexList_String
        {
            get
            {
                string strValue = string.Empty;

                foreach (int nozzleIndex in this.AbandonNozzleIndexList)
                {
                    if (strValue.Length > 0)
                    {
                        strValue += ",";
                    }
                    strValue += (nozzleIndex + 1).ToString();
                }

                return strValue;
            }
        }
        #endregion


        #region Function

        /// <summary>
        /// Returns the unit's name looked up from UnitId, which is the text list controls show for
        /// an object item.
        /// </summary>
        public override string ToString()
        {
            return GlobalConfigDLL.Pattern_UnitId2UnitName(this.UnitId);
        }
        #endregion
    }
}
