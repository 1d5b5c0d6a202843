/*
 * Lets the user choose whether a low or a high signal enables the origin and end limit sensors,
 * and keeps both choices in one EEPROM byte. The constructor lays out a group box holding a label
 * and a vertical two-option radio set for each sensor. It then reads the byte at location 8 and
 * selects the options from its bits: bit 0 (0x01) for the origin and bit 1 (0x02) for the end
 * point. When either radio set's current option changes, its handler reads the same byte again,
 * sets or clears only its own bit and writes the byte back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using log4net;
using Pelvilia.Common;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI;
using Pelvilia.Common.UI.CustomRadioButtonSet;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;



namespace Pelvilia.Pcs.UI.Common.SensorAndDrive
{
    /// <summary>
    /// 极限传感器设置
    /// </summary>
    public partial class LimitedSensorControl : System.Windows.Forms.UserControl
    {
        ILog _log;

        Label _originPoint_Label;
        Label _endPoint_Label;

        RadioButtonCollectionControl _endPoint_RadioSetControl;
        RadioButtonCollectionControl _originPoint_RadioSetControl;

        public LimitedSensorControl()
        {
            InitializeComponent();

            this.Initialize();
        }

        /// <summary>
        /// Resolved once, on first use. GetCurrentMethod here returns this getter, so its
        /// DeclaringType gives the logger this class's full name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (this._log == null)
                {
                    MethodBase method = MethodBase.GetCurrentMethod();
                    string type_fullName = method.DeclaringType.ToString();
                    this._log = LogManager.GetLogger(type_fullName);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;

            this.Initialize_Layout();

            this.Initialize_ControlValue();
        }

        private void Initialize_ControlValue()
        {
            byte value = 0;
            // If the read fails the method stops, leaving both radio sets as created, with neither
            // option checked.
            if (!Command_CommonDLL.EEprom_Read((ushort)8, 1000u, IntPtr.Zero, out value))
            {
                return;
            }

            Signal_Enable_Value origin_Enable_Value = Signal_Enable_Value.Low_Signal;
            // Example: a stored byte of 0x02 gives a low signal for the origin and a high signal
            // for the end point; 0x03 selects high for both.
            if ((value & 0x01) == 0x01)
            {
                origin_Enable_Value = Signal_Enable_Value.High_Signal;
            }
            this.OriginPoint_RadioSetControl.SetCurrentValue(origin_Enable_Value);

            Signal_Enable_Value end_Enable_Value = Signal_Enable_Value.Low_Signal;
            if ((value & 0x02) == 0x02)
            {
                end_Enable_Value = Signal_Enable_Value.High_Signal;
            }
            this.EndPoint_RadioSetControl.SetCurrentValue(end_Enable_Value);
        }

        private void Initialize_Layout()
        {
            GroupBox parentContainer = new GroupBox();
            parentContainer.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.LOCALSTR_LimitedSensorSet);
            parentContainer.Font = GlobalOption.Instance.Font;

            // Rows stack vertically in the order they are attached below: origin label, origin
            // options, end label, end options.
            RowLayout parentLayout = new RowLayout(parentContainer, System.Windows.Forms.Orientation.Vertical);
            parentLayout.SetMargins(4, 4, 4, 4);
            parentLayout.SetSpacing(4, 4);

            new RowData(this.OriginPoint_Label).Layout = parentLayout;
            new RowData(this.OriginPoint_RadioSetControl).Layout = parentLayout;
            new RowData(this.EndPoint_Label).Layout = parentLayout;
            new RowData(this.EndPoint_RadioSetControl).Layout = parentLayout;

            parentContainer.Size = parentLayout.PreferredContainerSize;

            // A throwaway label fitted to the title text measures the caption. The group box is
            // widened to that width plus 30 pixels when the rows alone are narrower, so the title
            // is not clipped.
            Label label = new Label();
            label.Text = parentContainer.Text;
            GlobalOption.Instance.SetFont_AdjustControlSize(label);
            parentContainer.Width = Math.Max(parentContainer.Width, label.Width + 30);

            // Taken after the widening, so the control matches the final group box size.
            this.Size = parentContainer.Size;

            this.Controls.Add(parentContainer);
        }

        public Label OriginPoint_Label
        {
            get
            {
                if (this._originPoint_Label == null)
                {
                    this._originPoint_Label = new Label();
                    this._originPoint_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Origin);

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._originPoint_Label);
                }

                return this._originPoint_Label;
            }
        }

        public Label EndPoint_Label
        {
            get
            {
                if (this._endPoint_Label == null)
                {
                    this._endPoint_Label = new Label();
                    this._endPoint_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.End_Point);

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._endPoint_Label);
                }

                return this._endPoint_Label;
            }
        }

        public RadioButtonCollectionControl EndPoint_RadioSetControl
        {
            get
            {
                if (this._endPoint_RadioSetControl == null)
                {
                    this._endPoint_RadioSetControl = Create_RadioButtonCollectionControl();
                    this._endPoint_RadioSetControl.Event_Current_RadioButtonParam_Changed += new EventHandler(_endPoint_RadioSetControl_Event_Current_RadioButtonParam_Changed);
                }

                return this._endPoint_RadioSetControl;
            }
        }

        /// <summary>
        /// Read-modify-write on the shared byte. Only bit 1 changes, so the origin bit and every
        /// other bit keep what the EEPROM holds. If the read fails, nothing is written.
        /// </summary>
        void _endPoint_RadioSetControl_Event_Current_RadioButtonParam_Changed(object sender, EventArgs e)
        {
            byte value = 0;
            if (!Command_CommonDLL.EEprom_Read((ushort)8, 1000u, IntPtr.Zero, out value))
            {
                return;
            }

            if ((Signal_Enable_Value)this.EndPoint_RadioSetControl.Current_RadioButtonParam.Value == Signal_Enable_Value.High_Signal)
            {
                // Example: a stored 0x05 with high selected becomes (0x05 & 0xfd) | 0x02 = 0x07;
                // with low selected it becomes 0x05 & 0xfd = 0x05.
                value = (byte)((value & (byte)0xfd) | (byte)0x02);
            }
            else
            {
                value = (byte)(value & (byte)0xfd);
            }
            Command_CommonDLL.EEprom_Write((ushort)8, value, 1000u, IntPtr.Zero);
        }

        public RadioButtonCollectionControl OriginPoint_RadioSetControl
        {
            get
            {
                if (this._originPoint_RadioSetControl == null)
                {
                    this._originPoint_RadioSetControl = Create_RadioButtonCollectionControl();
                    this._originPoint_RadioSetControl.Event_Current_RadioButtonParam_Changed += new EventHandler(_originPoint_RadioSetControl_Event_Current_RadioButtonParam_Changed);
                }

                return this._originPoint_RadioSetControl;
            }
        }

        /// <summary>
        /// Same read-modify-write as the end point handler, but on bit 0 only.
        /// </summary>
        void _originPoint_RadioSetControl_Event_Current_RadioButtonParam_Changed(object sender, EventArgs e)
        {
            byte value = 0;
            if (!Command_CommonDLL.EEprom_Read((ushort)8, 1000u, IntPtr.Zero, out value))
            {
                return;
            }

            if ((Signal_Enable_Value)this.OriginPoint_RadioSetControl.Current_RadioButtonParam.Value == Signal_Enable_Value.High_Signal)
            {
                // Example: a stored 0x03 with low selected becomes 0x03 & 0xfe = 0x02, which
                // leaves the end point bit set.
                value = (byte)((value & (byte)0xfe) | (byte)0x01);
            }
            else
            {
                value = (byte)(value & (byte)0xfe);
            }
            Command_CommonDLL.EEprom_Write((ushort)8, value, 1000u, IntPtr.Zero);
        }

        private RadioButtonCollectionControl Create_RadioButtonCollectionControl()
        {
            // Each call builds a new list and new parameter objects, so the two radio sets share
            // no state. The low option comes first and the high option second.
            List<RadioButtonParam> paramList = new List<RadioButtonParam>();

            RadioButtonParam param = null;

            param = new RadioButtonParam();
            param.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low_Signal_Enable);
            param.Font = GlobalOption.Instance.Font;
            param.Checked = false;
            // Value holds the enum so the handlers can cast Current_RadioButtonParam.Value back to
            // Signal_Enable_Value.
            param.Value = Signal_Enable_Value.Low_Signal;
            paramList.Add(param);

            param = new RadioButtonParam();
            param.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High_Signal_Enable);
            param.Font = GlobalOption.Instance.Font;
            param.Checked = false;
            param.Value = Signal_Enable_Value.High_Signal;
            paramList.Add(param);

            return new RadioButtonCollectionControl(paramList, Orientation.Vertical);
        }

        /// <summary>
        /// Low_Signal is 0 and High_Signal is 1. The code maps them to bits by comparing values,
        /// not by using these numbers.
        /// </summary>
        private enum Signal_Enable_Value
        {
            /// <summary>
            /// 低电平信号
            /// </summary>
            Low_Signal = 0,
            /// <summary>
            /// 高电平信号
            /// </summary>
            High_Signal,
        }


    }

}
