using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace SQLiteForensicExplorer.View
{
    public partial class FileDetailsView : UserControl
    {
        #region Class Data Members

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlFileDetails;
        internal DevComponents.DotNetBar.Controls.DataGridViewX dgvFileDetails;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ClmnChkBoxFile;

        #endregion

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFileDetails = new System.Windows.Forms.Panel();
            this.dgvFileDetails = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.ClmnChkBoxFile = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlFileDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFileDetails
            // 
            this.pnlFileDetails.Controls.Add(this.dgvFileDetails);
            this.pnlFileDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFileDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlFileDetails.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFileDetails.Name = "pnlFileDetails";
            this.pnlFileDetails.Size = new System.Drawing.Size(150, 150);
            this.pnlFileDetails.TabIndex = 1;
            // 
            // dgvFileDetails
            // 
            this.dgvFileDetails.AllowUserToAddRows = false;
            this.dgvFileDetails.AllowUserToDeleteRows = false;
            this.dgvFileDetails.AllowUserToResizeRows = false;
            this.dgvFileDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFileDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvFileDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvFileDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFileDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvFileDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFileDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ClmnChkBoxFile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFileDetails.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFileDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFileDetails.EnableHeadersVisualStyles = false;
            this.dgvFileDetails.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.dgvFileDetails.HighlightSelectedColumnHeaders = false;
            this.dgvFileDetails.Location = new System.Drawing.Point(0, 0);
            this.dgvFileDetails.Margin = new System.Windows.Forms.Padding(0);
            this.dgvFileDetails.MultiSelect = false;
            this.dgvFileDetails.Name = "dgvFileDetails";
            this.dgvFileDetails.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFileDetails.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFileDetails.RowHeadersVisible = false;
            this.dgvFileDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFileDetails.Size = new System.Drawing.Size(150, 150);
            this.dgvFileDetails.TabIndex = 1;
            this.dgvFileDetails.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFileDetails_CellClick);
            // 
            // ClmnChkBoxFile
            // 
            this.ClmnChkBoxFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ClmnChkBoxFile.Frozen = true;
            this.ClmnChkBoxFile.HeaderText = "";
            this.ClmnChkBoxFile.Name = "ClmnChkBoxFile";
            this.ClmnChkBoxFile.ReadOnly = true;
            this.ClmnChkBoxFile.Width = 25;
            // 
            // FileDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFileDetails);
            this.Name = "FileDetailsView";
            this.Load += new System.EventHandler(this.FileDetailsView_Load);
            this.pnlFileDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
