/*
 * Shows one-pass settings and writes each change straight to VelreViaDLL, with no separate save
 * step. A numeric field for the division count is read from the first head that GlobalConfigDLL
 * lists and, when changed, written to every listed head. One further numeric field per head holds
 * that head's fire offset. Both group boxes are built in the constructor, and each field gets its
 * starting value before its change handler is attached, so filling the fields writes nothing back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.UI.Common;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.Config.Global.OnePass
{
    public class OnePassConfigControl : UserControl
    {
        private IContainer components;

        public OnePassConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            {
                // The division count group is placed first and the head offset group second, both
                // centred.
                GridLayout layout = new GridLayout(this);
                layout.SetSpacing(4, 4);
                layout.SetMargins(8, 8, 8, 8);
                new GridData(OtherControl_Create(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };
                new GridData(HeadOffsetControl_Create(), GridLayoutHAlignment.Center, GridLayoutVAlignment.Center) { Layout = layout };

                this.Size = layout.PreferredContainerSize;
            }
        }

        private Control OtherControl_Create()
        {
            GroupBox ctrl = new GroupBox { Text = "Other" };
            {
                // The label and its value field are added as a pair.
                GridLayout layout = new GridLayout(ctrl, 2);
                layout.SetSpacing(4, 4);
                layout.SetMargins(8, 8, 8, 8);

                new GridData(DivisionCount_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                new GridData(DivisionCount_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };

                ctrl.Size = layout.PreferredContainerSize;
            }

            return ctrl;
        }

        #region DivisionCount_Label

        private Label _divisionCount_Label;

        public Label DivisionCount_Label
        {
            get
            {
                if (_divisionCount_Label == null)
                {
                    _divisionCount_Label = new Label();
                    _divisionCount_Label.Text = "Division Count";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_divisionCount_Label);
                }

                return _divisionCount_Label;
            }
        }

        #endregion

        #region DivisionCount_Control

        private NumericUpDown _divisionCount_Control;

        public NumericUpDown DivisionCount_Control
        {
            get
            {
                if (_divisionCount_Control == null)
                {
                    _divisionCount_Control = new NumericUpDown();
                    _divisionCount_Control.TextAlign = HorizontalAlignment.Center;
                    // The full Int32 range lets any value the DLL returns be assigned without
                    // NumericUpDown rejecting it as out of range.
                    _divisionCount_Control.Minimum = Int32.MinValue;
                    _divisionCount_Control.Maximum = Int32.MaxValue;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_divisionCount_Control);

                    int[] headIndexList = GlobalConfigDLL.VelreVia_HeadIndexList_Get();
                    int divisionCount = 0;
                    // With no heads listed, or when the read from the first head fails, the field
                    // starts at 0.
                    if (headIndexList != null && headIndexList.Length > 0)
                    {
                        if (!VelreViaDLL.DivisionCount_Get(headIndexList[0], ref divisionCount, 1000u, IntPtr.Zero))
                        {
                            divisionCount = 0;
                        }
                    }

                    _divisionCount_Control.Value = divisionCount;

                    // Subscribing only after Value is set keeps the initial assignment from
                    // calling DivisionCount_Set.
                    _divisionCount_Control.ValueChanged += _divisionCount_Control_ValueChanged;
                };

                return _divisionCount_Control;
            }
        }

        /// <summary>
        /// Writes the same division count to every head that GlobalConfigDLL lists, converting the
        /// decimal field value to int.
        /// </summary>
        private void _divisionCount_Control_ValueChanged(Object sender, EventArgs e)
        {
            int[] headIndexList = GlobalConfigDLL.VelreVia_HeadIndexList_Get();
            foreach (int index in headIndexList)
            {
                VelreViaDLL.DivisionCount_Set(index, (int)DivisionCount_Control.Value, 1000u, IntPtr.Zero);
            }
        }

        #endregion

        #region HeadOffsetControl

        private Control HeadOffsetControl_Create()
        {
            GroupBox ctrl = new GroupBox();
            ctrl.Text = "Head Offset";
            {
                GridLayout layout = new GridLayout(ctrl, 2);
                layout.SetSpacing(4, 4);
                layout.SetMargins(8, 8, 8, 8);

                // Each listed head gets one row: a label and a numeric field for its fire offset.
                int[] headIndexList = GlobalConfigDLL.VelreVia_HeadIndexList_Get();
                foreach (int headIndex in headIndexList)
                {
                    Label lt = (new Label());
                    lt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    // The label numbers heads from 1, so head index 0 is shown as Head_1.
                    lt.Text = "Head_" + (headIndex + 1);
                    GlobalOption.Instance.SetFont_AdjustControlSize(lt);
                    new GridData(lt, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };

                    NumericUpDown dn = (new NumericUpDown());
                    // The head index stored in Tag tells the shared handler which head the field
                    // belongs to.
                    dn.Tag = headIndex;
                    dn.TextAlign = HorizontalAlignment.Center;
                    dn.Minimum = Int32.MinValue;
                    dn.Maximum = Int32.MaxValue;
                    GlobalOption.Instance.SetFont_AdjustControlSize(dn);
                    {
                        int val = 0;
                        // A failed read shows 0 in the field.
                        if (VelreViaDLL.FireOffset_Get(headIndex, ref val, 1000u, IntPtr.Zero))
                        {
                            dn.Value = val;
                        }
                        else
                        {
                            dn.Value = 0;
                        }
                    }

                    // The handler is attached after the starting value is set, so loading the
                    // offsets writes nothing back.
                    dn.ValueChanged += offset_Control_ValueChanged;
                    new GridData(dn, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center) { Layout = layout };
                }

                ctrl.Size = layout.PreferredContainerSize;
            }

            return ctrl;
        }

        /// <summary>
        /// Reads the head index back from Tag and writes the field's value, converted from decimal
        /// to int, as that head's fire offset.
        /// </summary>
        private void offset_Control_ValueChanged(Object sender, EventArgs e)
        {
            NumericUpDown dn = sender as NumericUpDown;
            VelreViaDLL.FireOffset_Set((int)dn.Tag, (int)dn.Value, 1000u, IntPtr.Zero);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
