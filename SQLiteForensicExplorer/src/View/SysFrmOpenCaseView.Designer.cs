namespace SQLiteForensicExplorer.View
{
    partial class SysFrmOpenCaseView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblCases = new System.Windows.Forms.Label();
            this.dgvCaseDetails = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.lblFiles = new System.Windows.Forms.Label();
            this.m_objFileView = new SQLiteForensicExplorer.View.FileDetailsView();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCases
            // 
            this.lblCases.Name = "lblCases";
            this.lblCases.Text = "Cases";
            this.lblCases.Location = new System.Drawing.Point(12, 8);
            this.lblCases.Size = new System.Drawing.Size(110, 20);
            // 
            // dgvCaseDetails
            // 
            this.dgvCaseDetails.Name = "dgvCaseDetails";
            this.dgvCaseDetails.AllowUserToAddRows = false;
            this.dgvCaseDetails.AllowUserToDeleteRows = false;
            this.dgvCaseDetails.ReadOnly = true;
            this.dgvCaseDetails.RowHeadersVisible = false;
            this.dgvCaseDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCaseDetails.BackgroundColor = System.Drawing.Color.White;
            this.dgvCaseDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCaseDetails.Location = new System.Drawing.Point(12, 30);
            this.dgvCaseDetails.Size = new System.Drawing.Size(560, 150);
            this.dgvCaseDetails.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCaseDetails_CellClick);
            // 
            // lblFiles
            // 
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Text = "Databases of the case";
            this.lblFiles.Location = new System.Drawing.Point(12, 188);
            this.lblFiles.Size = new System.Drawing.Size(200, 20);
            // 
            // m_objFileView
            // 
            this.m_objFileView.Name = "m_objFileView";
            this.m_objFileView.Location = new System.Drawing.Point(12, 210);
            this.m_objFileView.Size = new System.Drawing.Size(560, 150);
            // 
            // btnOpen
            // 
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "Open";
            this.btnOpen.Location = new System.Drawing.Point(386, 372);
            this.btnOpen.Size = new System.Drawing.Size(90, 26);
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(482, 372);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // SysFrmOpenCaseView
            // 
            this.ClientSize = new System.Drawing.Size(584, 410);
            this.Text = "Open Case";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblCases);
            this.Controls.Add(this.dgvCaseDetails);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.m_objFileView);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnCancel);
            this.Name = "SysFrmOpenCaseView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCases;
        internal DevComponents.DotNetBar.Controls.DataGridViewX dgvCaseDetails;
        private System.Windows.Forms.Label lblFiles;
        internal SQLiteForensicExplorer.View.FileDetailsView m_objFileView;
        internal System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCancel;
    }
}
