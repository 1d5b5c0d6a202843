/*
 * Describes the layout of a head panel that only edits pulse values. It holds the head ids the
 * panel covers, the pulse row labels, the sizes of each label and its value control, margins,
 * spacing, a nested colour-label layout and a global flag. The constructor seeds one pulse name
 * and head id 0, so a fresh instance describes a single head with a single pulse row. The nested
 * colour-label parameter brings its own one-entry default. Like the other layout classes, the
 * Margins getter rebuilds a 4-pixel default whenever the field is null.
 */
#region Using derictives

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Pelvilia.Common.Tools;
#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
    /// <summary>
    /// 只有Pulse的Head的参数模式
    /// </summary>
    public class HeadParameter_Pulse
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public HeadParameter_Pulse()
            : base()
        {
            // Both lists are built and then stored as arrays, which gives one pulse row labelled
            // "Pulse(us)" and one head with id 0.
            List<string> temp_PulseNameList = new List<string>();
            temp_PulseNameList.Add("Pulse(us)");
            this._pulseNameList = temp_PulseNameList.ToArray();

            List<int> temp_HeadIdList = new List<int>();
            temp_HeadIdList.Add(0);
            this._headIdList = temp_HeadIdList.ToArray();
        }

        #endregion

        #region Public Field

        /// <summary>
        /// The ids are stored as given; nothing here checks for duplicates or an empty array.
        /// </summary>
        private int[] _headIdList;
        /// <summary>
        /// 一个Pulse的序号数组
        /// </summary>
        public int[] HeadIdList
        {
            get { return this._headIdList; }
            set { this._headIdList = value; }
        }

        private string _name = "Head_Id";
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// The initialiser creates its own colour-label parameter, so each head parameter starts
        /// with a separate one-entry colour list instead of a shared one.
        /// </summary>
        private ColorLabelListControlParameter _colorLabelListControlParameter = new ColorLabelListControlParameter();
        public ColorLabelListControlParameter ColorLabelListControlParameter
        {
            get { return this._colorLabelListControlParameter; }
            set { this._colorLabelListControlParameter = value; }
        }

        private string[] _pulseNameList;
        public string[] PulseNameList
        {
            get { return this._pulseNameList; }
            set
            {
                this._pulseNameList = value;
            }
        }

        private Margins _margins = new Margins(4, 4, 4, 4);
        public Margins Margins
        {
            get
            {
                // A null assignment is replaced on the next read with margins of 4 on every side.
                if (this._margins == null)
                {
                    this._margins = new Margins(4, 4, 4, 4);
                }
                return this._margins;
            }
            set { this._margins = value; }
        }

        private Size _spacing = new Size(4, 4);
        public Size Spacing
        {
            get { return this._spacing; }
            set { this._spacing = value; }
        }

        private Size _pulseLabelSize = new Size(80, 20);
        public Size PulseLabelSize
        {
            get { return this._pulseLabelSize; }
            set { this._pulseLabelSize = value; }
        }

        private Size _pulseValueControlSize = new Size(100, 20);
        public Size PulseValueControlSize
        {
            get { return this._pulseValueControlSize; }
            set { this._pulseValueControlSize = value; }
        }

        /// <summary>
        /// False by default; this class only stores the flag and does not read it.
        /// </summary>
        private bool _isGlobal = false;

        public bool IsGlobal
        {
            get { return _isGlobal; }
            set { _isGlobal = value; }
        }
        #endregion
    }
}
