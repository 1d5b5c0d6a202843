/*
 * Holds the layout and naming settings for the voltage controls of one head board.
 * HeadParameter_Voltage carries margins, spacing, the ids of the heads on the board, and an array
 * of SingleVoltageControlParameter, each describing one target voltage and its actual-value
 * readouts. Both classes are property bags whose defaults come from field initializers or the
 * constructor, so a newly built object already describes one voltage control for one head. Only
 * the Margins getter adds behaviour, replacing null with the default.
 */
#region using

using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Xml.Serialization;

using Pelvilia.Pcs.DataType.HeadSetting;


#endregion

namespace Pelvilia.Pcs.DataType.HeadSetting {
    /// <summary>
    /// 单个电压参数设置
    /// </summary>
    public class SingleVoltageControlParameter {
        private string _targetName = "Target";
        /// <summary>
        /// 目标电压名称（喷头控制电压名称）
        /// </summary>
        public string TargetName {
            get { return _targetName; }
            set { _targetName = value; }
        }

        private string _actualName = "Actual";
        /// <summary>
        /// 实际电压名称
        /// </summary>
        public string ActualName {
            get { return _actualName; }
            set { _actualName = value; }
        }

        /// <summary>
        /// Size is a value type, so LabelSize and ValueControlSize can never be null, and each get
        /// or set copies the value. The default is 80 by 20.
        /// </summary>
        private Size _labelSize = new Size(80, 20);
        /// <summary>
        /// 电压名称Label控件尺寸
        /// </summary>
        public Size LabelSize {
            get { return _labelSize; }
            set { _labelSize = value; }
        }

        private Size _valueControlSize = new Size(80, 20);
        /// <summary>
        /// 电压设定值输入框尺寸
        /// </summary>
        public Size ValueControlSize {
            get { return _valueControlSize; }
            set { _valueControlSize = value; }
        }

        /// <summary>
        /// The value is stored as given with no range check, so zero or negative counts pass
        /// through unchanged. The default of 2 means two actual readings for each target voltage.
        /// </summary>
        private int _actualValueCountOfEachTarget = 2;
        /// <summary>
        /// 每个电压控制需要实际值个数
        /// 默认为2，目前针对K30只需要1个，READ   READ
        /// 针对GhostScan激光电压1个READ
        /// </summary>
        public int ActualValueCountOfEachTarget {
            get { return _actualValueCountOfEachTarget; }
            set { _actualValueCountOfEachTarget = value; }
        }

        private bool _showActualLabel = false;
        /// <summary>
        /// 是否显示实际值名称标签，默认不显示
        /// </summary>
        public bool ShowActualLabel {
            get { return _showActualLabel; }
            set { _showActualLabel = value; }
        }

        private bool _showOffsetControl = true;
        /// <summary>
        /// 是否显示实际值Offset调节控件，默认显示
        /// </summary>
        public bool ShowOffsetControl {
            get { return _showOffsetControl; }
            set { _showOffsetControl = value; }
        }
    }

    /// <summary>
    /// 一个喷头头板多组电压相关控件参数
    /// </summary>
    public class HeadParameter_Voltage {
        /// <summary>
        /// 构造函数
        /// </summary>
        public HeadParameter_Voltage() {
            // Seeds the layout with one default voltage control and head id 1, so
            // VoltageControlList and HeadIdList are length-1 arrays right after construction.
            // Their setters still accept any array, including null.
            List<SingleVoltageControlParameter> tmpParamList = new List<SingleVoltageControlParameter>();
            tmpParamList.Add(new SingleVoltageControlParameter());
            this._voltageControlList = tmpParamList.ToArray();

            List<int> tmpHeadIdList = new List<int>();
            tmpHeadIdList.Add(1);
            this._headIdList = tmpHeadIdList.ToArray();
        }

        /// <summary>
        /// Margins is a reference type, so null can be assigned through the setter. The getter then
        /// recreates the 4,4,4,4 default, so readers never see null.
        /// </summary>
        private Margins _margins = new Margins(4, 4, 4, 4);
        /// <summary>
        /// 边界
        /// </summary>
        public Margins Margins {
            get {
                if (this._margins == null) {
                    this._margins = new Margins(4, 4, 4, 4);
                }
                return this._margins;
            }
            set { this._margins = value; }
        }
        private Size _spacing = new Size(4, 4);
        /// <summary>
        /// 间隔
        /// </summary>
        public Size Spacing {
            get { return this._spacing; }
            set { this._spacing = value; }
        }
        /// <summary>
        /// ColorLabelListControl参数
        /// </summary>
        private ColorLabelListControlParameter _colorLabelListControlParameter = new ColorLabelListControlParameter();
        /// <summary>
        /// ColorLabelListControl参数
        /// </summary>
        public ColorLabelListControlParameter ColorLabelListControlParameter {
            get { return this._colorLabelListControlParameter; }
            set { this._colorLabelListControlParameter = value; }
        }

        /// <summary>
        /// 喷头头板相关参数
        /// </summary>
        private int[] _headIdList;
        /// <summary>
        /// 头板对应的喷头Id编号
        /// </summary>
        public int[] HeadIdList {
            get { return this._headIdList; }
            set { this._headIdList = value; }
        }

        /// <summary>
        /// The default name is Head_Id. The getter returns whatever was last assigned, including
        /// null.
        /// </summary>
        private string _name = "Head_Id";
        /// <summary>
        /// 名称，默认设置为Head_Id
        /// </summary>
        public string Name {
            get { return this._name; }
            set { this._name = value; }
        }

        private SingleVoltageControlParameter[] _voltageControlList;
        /// <summary>
        /// 多个电压控制参数
        /// </summary>
        public SingleVoltageControlParameter[] VoltageControlList {
            get { return this._voltageControlList; }
            set { this._voltageControlList = value; }
        }

        private bool _isGlobal = false;
        /// <summary>
        /// 是否是全局参数，不需要区分头板
        /// </summary>
        public bool IsGlobal {
            get { return this._isGlobal; }
            set { this._isGlobal = value; }
        }
    }
}
