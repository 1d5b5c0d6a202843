using System;
using System.Windows.Forms;

namespace Pelvilia.Common.CustomSourceGrid
{
    partial class Form_Usage_1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Button buttonUpdateRow;
        private Button buttonAddRow;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonUpdateRow = new System.Windows.Forms.Button();
            this.buttonAddRow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(23, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(721, 269);
            this.panel1.TabIndex = 0;
            // 
            // buttonUpdateRow
            // 
            this.buttonUpdateRow.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.buttonUpdateRow.FlatAppearance.BorderSize = 0;
            this.buttonUpdateRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonUpdateRow.Location = new System.Drawing.Point(43, 312);
            this.buttonUpdateRow.Name = "buttonUpdateRow";
            this.buttonUpdateRow.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateRow.TabIndex = 1;
            this.buttonUpdateRow.Text = "UpdateRow";
            this.buttonUpdateRow.UseVisualStyleBackColor = false;
            this.buttonUpdateRow.Click += new System.EventHandler(this.buttonUpdateRow_Click);
            // 
            // buttonAddRow
            // 
            this.buttonAddRow.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.buttonAddRow.FlatAppearance.BorderSize = 0;
            this.buttonAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddRow.Location = new System.Drawing.Point(160, 312);
            this.buttonAddRow.Name = "buttonAddRow";
            this.buttonAddRow.Size = new System.Drawing.Size(75, 23);
            this.buttonAddRow.TabIndex = 2;
            this.buttonAddRow.Text = "AddRow";
            this.buttonAddRow.UseVisualStyleBackColor = false;
            this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
            // 
            // Form_Usage_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 368);
            this.Controls.Add(this.buttonAddRow);
            this.Controls.Add(this.buttonUpdateRow);
            this.Controls.Add(this.panel1);
            this.Name = "Form_Usage_1";
            this.Text = "Form_Usage_1";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
