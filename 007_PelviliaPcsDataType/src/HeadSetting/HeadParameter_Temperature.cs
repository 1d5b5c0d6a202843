/*
 * Describes the layout of a head panel with temperature controls. It holds the covered head ids,
 * one SingleTemperatureControlParameter per temperature row, margins, spacing, a nested
 * colour-label layout and a global flag. The constructor seeds a single temperature row with
 * default settings and head id 0. The field initialisers supply the other defaults. The Margins
 * getter recreates 4-pixel margins whenever the stored value is null.
 */
#region Using derictives

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting
{
    /// <summary>
    /// 带有温度字段的head的参数模式
    /// </summary>
    public class HeadParameter_Temperature
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public HeadParameter_Temperature()
            : base()
        {
            // One row is seeded, so a new instance shows one Target/Actual block with the default
            // label texts and sizes.
            List<SingleTemperatureControlParameter> m_TempControlList = new List<SingleTemperatureControlParameter>();
            m_TempControlList.Add(new SingleTemperatureControlParameter());
            this._temperatureControlList = m_TempControlList.ToArray();

            List<int> temp_HeadIdList = new List<int>();
            temp_HeadIdList.Add(0);
            this._headIdList = temp_HeadIdList.ToArray();
        }

        #endregion

        #region Public Field

        /// <summary>
        /// The ids are stored as given, with no check on order or duplicates.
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

        private SingleTemperatureControlParameter[] _temperatureControlList;
        public SingleTemperatureControlParameter[] TemperatureControlList
        {
            get { return this._temperatureControlList; }
            set { this._temperatureControlList = value; }
        }
        private Margins _margins = new Margins(4, 4, 4, 4);
        public Margins Margins
        {
            get
            {
                // A null assignment is replaced on the next read with margins of 4 on every side,
                // so callers always get an object.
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

        /// <summary>
        /// Defaults to false and is only stored here.
        /// </summary>
        private bool _isGlobal = false;

        /// <summary>
        /// Each instance creates its own colour-label parameter, so changing one head's colour list
        /// does not touch another's.
        /// </summary>
        private ColorLabelListControlParameter _colorLabelListControlParameter = new ColorLabelListControlParameter();

        public ColorLabelListControlParameter ColorLabelListControlParameter
        {
            get { return _colorLabelListControlParameter; }
            set { _colorLabelListControlParameter = value; }
        }

        public bool IsGlobal
        {
            get { return _isGlobal; }
            set { _isGlobal = value; }
        }
        #endregion
    }
}
