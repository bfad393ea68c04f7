namespace SQLiteForensicExplorer.View
{
    partial class ContextExport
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
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.lblDestination = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblFormat = new System.Windows.Forms.Label();
            this.rdoCSV = new System.Windows.Forms.RadioButton();
            this.rdoPDF = new System.Windows.Forms.RadioButton();
            this.chkMedia = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlOptions
            // 
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Location = new System.Drawing.Point(12, 12);
            this.pnlOptions.Size = new System.Drawing.Size(440, 170);
            this.pnlOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // lblDestination
            // 
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Text = "Destination";
            this.lblDestination.Location = new System.Drawing.Point(12, 196);
            this.lblDestination.Size = new System.Drawing.Size(110, 20);
            // 
            // txtDestination
            // 
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Location = new System.Drawing.Point(130, 194);
            this.txtDestination.Size = new System.Drawing.Size(280, 22);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new System.Drawing.Point(416, 193);
            this.btnBrowse.Size = new System.Drawing.Size(36, 26);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblFormat
            // 
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Text = "Format";
            this.lblFormat.Location = new System.Drawing.Point(12, 228);
            this.lblFormat.Size = new System.Drawing.Size(110, 20);
            // 
            // rdoCSV
            // 
            this.rdoCSV.Name = "rdoCSV";
            this.rdoCSV.Text = "CSV";
            this.rdoCSV.Checked = true;
            this.rdoCSV.Location = new System.Drawing.Point(130, 226);
            this.rdoCSV.Size = new System.Drawing.Size(60, 22);
            // 
            // rdoPDF
            // 
            this.rdoPDF.Name = "rdoPDF";
            this.rdoPDF.Text = "PDF";
            this.rdoPDF.Location = new System.Drawing.Point(196, 226);
            this.rdoPDF.Size = new System.Drawing.Size(60, 22);
            // 
            // chkMedia
            // 
            this.chkMedia.Name = "chkMedia";
            this.chkMedia.Text = "Media files";
            this.chkMedia.Location = new System.Drawing.Point(270, 226);
            this.chkMedia.Size = new System.Drawing.Size(120, 22);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Export";
            this.btnOK.Location = new System.Drawing.Point(266, 262);
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(362, 262);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ContextExport
            // 
            this.ClientSize = new System.Drawing.Size(464, 300);
            this.Text = "Export";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.txtDestination);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.rdoCSV);
            this.Controls.Add(this.rdoPDF);
            this.Controls.Add(this.chkMedia);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "ContextExport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Label lblDestination;
        internal System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblFormat;
        internal System.Windows.Forms.RadioButton rdoCSV;
        internal System.Windows.Forms.RadioButton rdoPDF;
        internal System.Windows.Forms.CheckBox chkMedia;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
