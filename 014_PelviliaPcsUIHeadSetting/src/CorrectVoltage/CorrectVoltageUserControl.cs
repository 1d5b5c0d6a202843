/*
 * Stacks three panels vertically: a grid of four buttons, one CorrectVoltage_HeadControl per head
 * id, and a right-aligned "Correct All" button. Each button handler loops over HeadControlList and
 * forwards to every head row. "Set 10V" and "Set 19V" call SetVoltage, "10" and "19" only fill
 * text fields, and "Correct All" calls Correct. The head rows are created once in the constructor
 * from the id list.
 */
namespace Pelvilia.Pcs.UI.HeadSetting.CorrectVoltage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Pelvilia.Common.UI.Layout;

    public class CorrectVoltageUserControl : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Starts empty; the constructor copies the caller's ids into it, so later edits to the
        /// caller's list do not reach this one.
        /// </summary>
        private List<int> _headIdList = new List<int>();
        /// <summary>
        /// Filled by CreateCenterControl in the same order as HeadIdList; every bulk button handler
        /// iterates this list.
        /// </summary>
        private List<CorrectVoltage_HeadControl> _headControlList = new List<CorrectVoltage_HeadControl>();

        public CorrectVoltageUserControl(List<int> headIdList)
        {
            this.InitializeComponent();
            // The ids must be in place before Initialize, because CreateCenterControl reads them
            // to build the rows; an empty list gives no rows, and every button then does nothing.
            this.HeadIdList.AddRange(headIdList);
            this.Initialize();
        }

        /// <summary>
        /// The setter only swaps the list reference; rows already built are not rebuilt or removed.
        /// </summary>
        public List<int> HeadIdList
        {
            get
            {
                return this._headIdList;
            }
            set
            {
                this._headIdList = value;
            }
        }

        private void Initialize()
        {
            this.Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // A single column, so the three child panels stack top to bottom in the order they are
            // added below.
            var gridLayout = new GridLayout(this, 1);
            new GridData(this.CreateTopControl(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Top) { Layout = gridLayout };
            new GridData(this.CreateCenterControl(), GridLayoutHAlignment.Left, GridLayoutVAlignment.Top) { Layout = gridLayout };
            new GridData(this.CreateBottomControl(), GridLayoutHAlignment.Right, GridLayoutVAlignment.Top) { Layout = gridLayout };
            // CorrectVoltageForm reads this size to set its client area.
            this.Size = gridLayout.PreferredContainerSize;
        }

        public List<CorrectVoltage_HeadControl> HeadControlList => this._headControlList;

        private UserControl CreateCenterControl()
        {
            var control = new UserControl();
            var gridLayout = new GridLayout(control);
            for (var i = 0; i < this.HeadIdList.Count; i++)
            {
                // One row per id in list order; for ids 1..8, HeadControlList[0] is head 1 and
                // HeadControlList[7] is head 8.
                var headControl = new CorrectVoltage_HeadControl(this.HeadIdList[i]);
                this.HeadControlList.Add(headControl);
                new GridData(headControl) { Layout = gridLayout };
            }

            control.Size = gridLayout.PreferredContainerSize;

            return control;
        }

        private UserControl CreateTopControl()
        {
            var control = new UserControl();
            // Two columns, so the four buttons fill two rows: "Set 10V" and "Set 19V" on the
            // first, "10" and "19" on the second.
            var gridLayout = new GridLayout(control, 2);
            var button_SetVol_10 = new Button { Text = "Set 10V" };
            button_SetVol_10.Click += this.buttonSetVol_10_Click;
            new GridData(button_SetVol_10) { Layout = gridLayout };

            var button_SetVol_19 = new Button { Text = "Set 19V" };
            button_SetVol_19.Click += this.buttonSetVol_19_Click;
            new GridData(button_SetVol_19) { Layout = gridLayout };


            var button_Set_10 = new Button { Text = "10" };
            button_Set_10.Click += this.buttonGlobal_10_Click;
            new GridData(button_Set_10) { Layout = gridLayout };

            var button_Set_19 = new Button { Text = "19" };
            button_Set_19.Click += this.buttonGlobal_19_Click;
            new GridData(button_Set_19) { Layout = gridLayout };

            control.Size = gridLayout.PreferredContainerSize;

            return control;
        }

        /// <summary>
        /// Only writes "19" into both v2 text fields of every head; nothing is sent, unlike
        /// buttonSetVol_19_Click, which calls SetVoltage.
        /// </summary>
        private void buttonGlobal_19_Click(object sender, EventArgs e)
        {
            foreach (var control in this.HeadControlList)
            {
                control.Control_Left_v2.Text = "19";
                control.Control_Right_v2.Text = "19";
            }
        }

        /// <summary>
        /// Only writes "10" into both v1 text fields of every head, without calling SetVoltage.
        /// </summary>
        private void buttonGlobal_10_Click(object sender, EventArgs e)
        {
            foreach (var control in this.HeadControlList)
            {
                control.Control_Left_v1.Text = "10";
                control.Control_Right_v1.Text = "10";
            }
        }

        private UserControl CreateBottomControl()
        {
            var control = new UserControl();
            var rowLayout = new RowLayout(control, Orientation.Horizontal);
            // End alignment pushes the single button to the far end of the row.
            rowLayout.RowLayoutAlignment = RowLayoutAlignment.End;
            var buttonCorrectAll = new Button { Text = "Correct All", Width = 100 };
            buttonCorrectAll.Click += this.buttonCorrectAll_Click;
            new RowData(buttonCorrectAll) { Layout = rowLayout };

            control.Size = rowLayout.PreferredContainerSize;

            return control;
        }

        /// <summary>
        /// Calls Correct on each head in list order; nothing catches here, so an exception from one
        /// head stops the loop before the later heads.
        /// </summary>
        private void buttonCorrectAll_Click(object sender, EventArgs e)
        {
            foreach (var control in this.HeadControlList)
            {
                control.Correct();
            }
        }

        /// <summary>
        /// Passes 19 to every head's SetVoltage, in list order.
        /// </summary>
        private void buttonSetVol_19_Click(object sender, EventArgs e)
        {
            foreach (var control in this.HeadControlList)
            {
                control.SetVoltage(19);
            }
        }

        /// <summary>
        /// Same as the 19 V handler, but passes 10.
        /// </summary>
        private void buttonSetVol_10_Click(object sender, EventArgs e)
        {
            foreach (var control in this.HeadControlList)
            {
                control.SetVoltage(10);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
