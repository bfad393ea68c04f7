using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SQLiteForensicExplorer.View
{
    public partial class SysColumnNameView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlForColumnName;
        public System.Windows.Forms.Label lblColumnName;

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
            this.pnlForColumnName = new System.Windows.Forms.Panel();
            this.lblColumnName = new System.Windows.Forms.Label();
            this.pnlForColumnName.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForColumnName
            // 
            this.pnlForColumnName.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlForColumnName.Controls.Add(this.lblColumnName);
            this.pnlForColumnName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForColumnName.Location = new System.Drawing.Point(0, 0);
            this.pnlForColumnName.Margin = new System.Windows.Forms.Padding(0);
            this.pnlForColumnName.Name = "pnlForColumnName";
            this.pnlForColumnName.Size = new System.Drawing.Size(112, 25);
            this.pnlForColumnName.TabIndex = 0;
            // 
            // lblColumnName
            // 
            this.lblColumnName.AutoSize = true;
            this.lblColumnName.Location = new System.Drawing.Point(35, 6);
            this.lblColumnName.Name = "lblColumnName";
            this.lblColumnName.Size = new System.Drawing.Size(70, 13);
            this.lblColumnName.TabIndex = 0;
            this.lblColumnName.Text = "ColumnName";
            // 
            // SysColumnNameView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlForColumnName);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysColumnNameView";
            this.Size = new System.Drawing.Size(112, 25);
            this.pnlForColumnName.ResumeLayout(false);
            this.pnlForColumnName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
