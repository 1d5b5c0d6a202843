/*
 * Builds a panel that places each SubVoltageControl held in SubVoltageControl_List with a
 * GridLayout and sizes itself to that layout's preferred size. The constructor stores the wave
 * mode and then runs layout exactly once. The panel's contents and Size therefore reflect only the
 * entries in the list at construction time. Entries added to SubVoltageControl_List afterwards are
 * neither placed nor counted in Size.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class AllVoltageControl : UserControl
    {
        /// <summary>
        /// Created on first read of SubVoltageControl_List, so that property never returns null.
        /// </summary>
        List<SubVoltageControl> _subVoltageControl_List;
        EWaveMode _waveMode;
        IContainer components;

        public AllVoltageControl(EWaveMode waveMode)
            : base()
        {

            InitializeComponent();
            WaveMode = waveMode;

            Initialize();
        }

        void Initialize()
        {
            Initialize_SubVoltageControl();
            Initialize_Layout();
        }

        void Initialize_SubVoltageControl()
        { 
          
        }

        void Initialize_Layout()
        {
            GridLayout gridLayout = new GridLayout(this, 1);
            gridLayout.SetSpacing(4, 4);

            foreach (SubVoltageControl recipeConditionControl in SubVoltageControl_List)
            {
                new GridData(recipeConditionControl, GridLayoutHAlignment.Left, GridLayoutVAlignment.Top).Layout = gridLayout;
            }

            // Size is computed once here; later changes to the list do not resize the panel.
            Size = gridLayout.PreferredContainerSize;
        }

        public List<SubVoltageControl> SubVoltageControl_List
        {
            get
            {
                if (_subVoltageControl_List == null)
                {
                    _subVoltageControl_List = new List<SubVoltageControl>();
                }
                return _subVoltageControl_List;
            }
        }


        public EWaveMode WaveMode
        {
            get { return _waveMode; }
            set { _waveMode = value; }
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose (disposing true); the base class then
        /// releases the window handle and child controls.
        /// </summary>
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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
