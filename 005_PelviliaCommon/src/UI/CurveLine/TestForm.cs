/*
 * Shows the curve control filling a window, using a fixed nine-value sample and one set of drawing
 * parameters, so the chart layout can be checked by eye.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CurveLine
{
    public class TestForm : Form
    {
        public TestForm()
        {
            InitializeComponent();
            
            // Properties not set here, such as Margins, keep the values CurveLineParameter starts
            // with.
            CurveLineControl uc = new CurveLineControl(new CurveLineParameter() { 
                CircleLabelAlign = System.Drawing.ContentAlignment.BottomRight,
                CurveLineColor = System.Drawing.Color.Blue,
                CurveLineWidth_pixel = 4,
                CircleLabelForeColor = System.Drawing.Color.Chocolate,
                CircleColor = System.Drawing.Color.Green,
                XCoordLineColor = System.Drawing.Color.Indigo,
                YCoordLineColor = System.Drawing.Color.Indigo,
                XCoordLinePixel = 1,
                YCoordLinePixel = 1,
                XCoordUnit = "厘米",
                YCoordUnit = "毫米",
                MinXValue_2_minXCoord = 30,
                MinYValue_2_minYCoord = 20,
                MaxYValue_2_maxYCoord = 20
            });
            
            uc.BackColor = System.Drawing.Color.White;
            // Nine values from 5 to 5.8 request nine ticks on each axis, and with nine y ticks the
            // labels step by 0.1; the setter repaints at once.
            uc.ValueList = new List<float>() { 5, 5.1f, 5.4f, 5.5f, 5.5f, 5.2f, 5.1f, 5.8f, 5.7f };
            uc.Font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Italic);
            this.Controls.Add(uc);
            // Docking to fill makes every resize of the form change the control's size, which
            // triggers its full redraw.
            uc.Dock = DockStyle.Fill;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }
        #endregion
    }
}
