/*
 * Builds an ink channel editor: one InkChannelConfigControl_Line for each configuration index that
 * GlobalConfigDLL reports, stacked in one column above an Update button. Each line is also kept in
 * LineControl_List, and the button reads the lines from that list. Pressing the button collects
 * the unit-to-color pairs from every line in list order, writes them one at a time through
 * GlobalConfigDLL, saves them to file, runs the color consistency step and reports the result in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Other;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class InkChannelConfigControl : UserControl
    {
        ILog _log;
        Button _button_Set;
        List<InkChannelConfigControl_Line> _lineControl_List;
        System.ComponentModel.IContainer components;

        public InkChannelConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string log_Name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(log_Name);
                }

                return _log;
            }
        }

        void Initialize()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Font = GlobalOption.Instance.Font;

            Initialize_Layout();
        }

        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);

            // With a count of zero the panel holds only the Update button.
            int config_Count = GlobalConfigDLL.InkChannelConfig_ConfigCount_Get();

            for (int i = 0; i < config_Count; ++i)
            {
                InkChannelConfigControl_Line line = new InkChannelConfigControl_Line(i);
                LineControl_List.Add(line);

                new GridData(line, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, false, false)
                    .Layout = gridLayout;
            }

            new GridData(Button_Set, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center)
                .Layout = gridLayout;

            // The control is sized to what the grid needs for all lines and the button together.
            Size = gridLayout.PreferredContainerSize;
        }

        #region Control Event Handler

        /// <summary>
        /// Created on first access; the Click handler is attached inside the null check, so it is
        /// wired exactly once.
        /// </summary>
        public Button Button_Set
        {
            get
            {
                if (_button_Set == null)
                {
                    _button_Set = new Button();
                    _button_Set.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Update);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Set);

                    _button_Set.Click += _button_Set_Click;
                }

                return _button_Set;
            }
        }
        /// <summary>
        /// Only CustomApplicationException is caught and its message shown; any other exception
        /// leaves this handler.
        /// </summary>
        void _button_Set_Click(object sender, EventArgs e)
        {
            try
            {
                if (Update_ColorMap_2_ConfigFile())
                {
                    MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.SuccessToSetPara), "Tip");
                }
                else
                {
                    MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.DataError), "Tip");
                }
            }
            catch (CustomApplicationException ex)
            {
                MessageBox.Show(this, ex.Message, "Tip");
            }
        }

        /// <summary>
        /// Stops at the first call that returns false, and color codes set before that point are
        /// not undone here. Each later step runs only if every earlier one succeeded. With no lines
        /// the loop does nothing, and the save and consistency calls still run.
        /// </summary>
        bool Update_ColorMap_2_ConfigFile()
        {
            foreach (UnitId_vs_ColorCode unitColorCode in InkChannelMapInfo_Generate())
            {
                if (!GlobalConfigDLL.CartInfo_ColorCode_Set(unitColorCode.UnitId, unitColorCode.ColorCode, false))
                    return false;
            }

            if (!GlobalConfigDLL.CartInfo_Save2File())
                return false;

            if (!GlobalConfigDLL.ColorGroup_ColorConsistency())
                return false;

            return true;
        }

        /// <summary>
        /// Joins each line's pairs in the order the lines were added, index 0 first; duplicates
        /// across lines are passed on unchanged.
        /// </summary>
        List<UnitId_vs_ColorCode> InkChannelMapInfo_Generate()
        {
            List<UnitId_vs_ColorCode> r = new List<UnitId_vs_ColorCode>();

            foreach (InkChannelConfigControl_Line line in LineControl_List)
            {
                r.AddRange(line.LineInkMapInfo_Generate());
            }

            return r;
        }

        /// <summary>
        /// Created empty on first access and filled by Initialize_Layout.
        /// </summary>
        public List<InkChannelConfigControl_Line> LineControl_List
        {
            get
            {
                if (_lineControl_List == null)
                {
                    _lineControl_List = new List<InkChannelConfigControl_Line>();
                }

                return _lineControl_List;
            }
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

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
