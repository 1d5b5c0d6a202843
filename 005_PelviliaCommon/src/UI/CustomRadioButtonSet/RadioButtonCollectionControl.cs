using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomRadioButtonSet
{
    /// <summary>
    /// 单选按钮集合控件：每个 RadioButtonParam 一个单选按钮，按给定方向排成一行或一列。
    /// </summary>
    public class RadioButtonCollectionControl : UserControl
    {
        private List<RadioButtonParam> _radioButtonParamList;
        private List<RadioButton> _radioButtonList = new List<RadioButton>();
        private RadioButtonParam _current_RadioButtonParam;
        /// <summary>
        /// Set while SetCurrentValue checks a button, so a change made by code raises no event.
        /// </summary>
        private bool _isSettingValue;

        /// <summary>
        /// The buttons are built once, here, in the order of the list.
        /// </summary>
        public RadioButtonCollectionControl(List<RadioButtonParam> radioButtonParamList, Orientation orientation)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            _radioButtonParamList = radioButtonParamList;
            Initialize_Layout(orientation);
        }

        private void Initialize_Layout(Orientation orientation)
        {
            RowLayout layout = new RowLayout(this, orientation);
            layout.SetSpacing(4, 4);

            foreach (RadioButtonParam item in _radioButtonParamList)
            {
                RadioButton radioButton = new RadioButton();
                radioButton.Tag = item;
                radioButton.Text = item.Text;
                if (item.Font != null)
                {
                    radioButton.Font = item.Font;
                }
                radioButton.Size = radioButton.GetPreferredSize(System.Drawing.Size.Empty);
                radioButton.Checked = item.Checked;
                if (item.Checked)
                {
                    _current_RadioButtonParam = item;
                }
                radioButton.CheckedChanged += radioButton_CheckedChanged;
                _radioButtonList.Add(radioButton);

                new RowData(radioButton).Layout = layout;
            }

            this.Size = layout.PreferredContainerSize;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            // Only the button that became checked reports; the one unchecked with it does not.
            if (radioButton == null || !radioButton.Checked)
            {
                return;
            }
            _current_RadioButtonParam = radioButton.Tag as RadioButtonParam;
            if (!_isSettingValue)
            {
                Invoke_Event_Current_RadioButtonParam_Changed();
            }
        }

        /// <summary>
        /// Checks the first button whose param Value equals value (Equals, so boxed enums match);
        /// no match leaves the selection as it is. Raises no change event.
        /// </summary>
        public void SetCurrentValue(object value)
        {
            foreach (RadioButton item in _radioButtonList)
            {
                RadioButtonParam param = item.Tag as RadioButtonParam;
                if (param != null && object.Equals(param.Value, value))
                {
                    _isSettingValue = true;
                    try
                    {
                        item.Checked = true;
                        _current_RadioButtonParam = param;
                    }
                    finally
                    {
                        _isSettingValue = false;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 当前选中的参数；无选中时为 null
        /// </summary>
        public RadioButtonParam Current_RadioButtonParam
        {
            get { return _current_RadioButtonParam; }
        }

        /// <summary>
        /// 用户改变选中项时触发
        /// </summary>
        public event EventHandler Event_Current_RadioButtonParam_Changed;
        private void Invoke_Event_Current_RadioButtonParam_Changed()
        {
            if (Event_Current_RadioButtonParam_Changed != null)
            {
                Event_Current_RadioButtonParam_Changed(this, EventArgs.Empty);
            }
        }
    }
}
