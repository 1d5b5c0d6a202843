/*
 * Shows one drop-down that lists the heads of a single head-layout line by color name, and reports
 * when the user picks a different head. The constructor fixes the line and the initially selected
 * head. The combo box is filled from the global configuration once, while the constructor builds
 * the layout. A user selection stores the chosen head index in SelectedHeadIndex and then raises
 * Event_SelectedHeadIndex_Changed, so subscribers read the new index from the control after being
 * notified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class HeadLayoutLineHeadSelectControl : UserControl
    {
        #region Private Filed
        private log4net.ILog _log;
        private ComboBoxEx _selectedColor_Control;
        private IContainer components;
        /// <summary>
        /// Both indexes start at -1 until the constructor assigns them.
        /// </summary>
        private int _lineIndex = -1;
        private int _selectedHeadIndex = -1;
        #endregion
        #region Property
        private ILog log
        {
            get
            {
                if (_log == null) { string declareName = MethodBase.GetCurrentMethod().DeclaringType.ToString(); this._log = log4net.LogManager.GetLogger(declareName); }
                return _log;
            }
        }
        #endregion

        #region constructor
        public HeadLayoutLineHeadSelectControl(int lineIndex, int selectedHeadIndex)
        {
            InitializeComponent();
            // The indexes are assigned before Initialize because building the layout creates the
            // combo box, which reads LineIndex for its items and SelectedHeadIndex for the initial
            // selection; in the other order both would still be -1.
            LineIndex = lineIndex;
            SelectedHeadIndex = selectedHeadIndex;
            Initialize();
        }

        private void Initialize()
        {
            this.Load += LineHeadSelectControl_Load;
            this.Disposed += LineHeadSelectControl_Disposed;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }
        #endregion

        #region UI Event Handler
        private void LineHeadSelectControl_Load(object sender, EventArgs e)
        {
        }
        private void LineHeadSelectControl_Disposed(object sender, EventArgs e)
        {
        }
        #endregion

        #region LAYOUT
        private void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetMargins(0, 0, 0, 0);
            gridLayout.SetSpacing(4, 4);

            new GridData(SelectedColor_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = gridLayout;
            this.Size = gridLayout.PreferredContainerSize;
        }
        #endregion

        #region Control
        private ComboBoxEx SelectedColor_Control
        {
            get
            {
                if (_selectedColor_Control == null)
                {
                    _selectedColor_Control = new ComboBoxEx();
                    _selectedColor_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Init Item
                    int headCount = GlobalConfigDLL.HeadLayoutInfo_HeadCount_Get(this.LineIndex);
                    // One entry per head, with the head's index as the value: a line with 3 heads
                    // yields values 0, 1 and 2, each with its color name.
                    for (int i = 0; i < headCount; i++)
                    {
                        string colorName = GlobalConfigDLL.HeadLayoutInfo_ColorName_Get(this.LineIndex, i);
                        _selectedColor_Control.Items.Add(new Value_vs_DisplayName(i, colorName));
                    }
                    // Init Selected Item
                    string name = GlobalConfigDLL.HeadLayoutInfo_ColorName_Get(this.LineIndex, SelectedHeadIndex);
                    // The initial selection is a new item for SelectedHeadIndex; which listed
                    // entry it matches depends on how Value_vs_DisplayName compares items.
                    _selectedColor_Control.SelectedItem = new Value_vs_DisplayName(SelectedHeadIndex, name);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_selectedColor_Control);

                    // Attached after the initial selection, so setting it up raises no change
                    // event.
                    _selectedColor_Control.SelectedValueChanged += _selectedColor_Control_SelectedValueChanged;
                }
                return _selectedColor_Control;
            }
        }

        private void _selectedColor_Control_SelectedValueChanged(object sender, EventArgs e)
        {
            // The index is updated before the event fires, so handlers already see the new value.
            this.SelectedHeadIndex = (int)((SelectedColor_Control.SelectedItem as Value_vs_DisplayName).Value);

            this.Invoke_Event_SelectedHeadIndex_Changed();
        }
        #endregion

        #region Event
        public event EventHandler Event_SelectedHeadIndex_Changed;
        private void Invoke_Event_SelectedHeadIndex_Changed()
        {
            // With no subscribers the call does nothing.
            if (Event_SelectedHeadIndex_Changed != null) { Event_SelectedHeadIndex_Changed(this, EventArgs.Empty); }
        }
        #endregion

        #region Set/Get
        /// <summary>
        /// Changing LineIndex after construction does not rebuild the list, since the combo box was
        /// already filled during construction.
        /// </summary>
        public int LineIndex { get { return _lineIndex; } set { _lineIndex = value; } }
        public int SelectedHeadIndex { get { return _selectedHeadIndex; } set { _selectedHeadIndex = value; } }
        #endregion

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
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
