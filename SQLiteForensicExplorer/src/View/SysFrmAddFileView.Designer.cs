namespace SQLiteForensicExplorer.View
{
    partial class SysFrmAddFileView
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
            this.lblFile = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.lblJournal = new System.Windows.Forms.Label();
            this.txtJournalFileName = new System.Windows.Forms.TextBox();
            this.btnBrowseJournal = new System.Windows.Forms.Button();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.cmbEncoding = new System.Windows.Forms.ComboBox();
            this.chkJournalOnly = new System.Windows.Forms.CheckBox();
            this.lblCustodian = new System.Windows.Forms.Label();
            this.combBoxCustodian = new System.Windows.Forms.ComboBox();
            this.chkIndex = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFile
            // 
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "Database file";
            this.lblFile.Location = new System.Drawing.Point(12, 18);
            this.lblFile.Size = new System.Drawing.Size(110, 20);
            // 
            // txtFileName
            // 
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Location = new System.Drawing.Point(130, 16);
            this.txtFileName.Size = new System.Drawing.Size(300, 22);
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Text = "...";
            this.btnBrowseFile.Location = new System.Drawing.Point(434, 15);
            this.btnBrowseFile.Size = new System.Drawing.Size(36, 26);
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // lblJournal
            // 
            this.lblJournal.Name = "lblJournal";
            this.lblJournal.Text = "Journal (optional)";
            this.lblJournal.Location = new System.Drawing.Point(12, 50);
            this.lblJournal.Size = new System.Drawing.Size(110, 20);
            // 
            // txtJournalFileName
            // 
            this.txtJournalFileName.Name = "txtJournalFileName";
            this.txtJournalFileName.Location = new System.Drawing.Point(130, 48);
            this.txtJournalFileName.Size = new System.Drawing.Size(300, 22);
            // 
            // btnBrowseJournal
            // 
            this.btnBrowseJournal.Name = "btnBrowseJournal";
            this.btnBrowseJournal.Text = "...";
            this.btnBrowseJournal.Location = new System.Drawing.Point(434, 47);
            this.btnBrowseJournal.Size = new System.Drawing.Size(36, 26);
            this.btnBrowseJournal.Click += new System.EventHandler(this.btnBrowseJournal_Click);
            // 
            // lblEncoding
            // 
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Text = "Text encoding";
            this.lblEncoding.Location = new System.Drawing.Point(12, 82);
            this.lblEncoding.Size = new System.Drawing.Size(110, 20);
            // 
            // cmbEncoding
            // 
            this.cmbEncoding.Name = "cmbEncoding";
            this.cmbEncoding.Location = new System.Drawing.Point(130, 80);
            this.cmbEncoding.Size = new System.Drawing.Size(120, 22);
            this.cmbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkJournalOnly
            // 
            this.chkJournalOnly.Name = "chkJournalOnly";
            this.chkJournalOnly.Text = "Open the journal on its own";
            this.chkJournalOnly.Location = new System.Drawing.Point(262, 80);
            this.chkJournalOnly.Size = new System.Drawing.Size(210, 22);
            // 
            // lblCustodian
            // 
            this.lblCustodian.Name = "lblCustodian";
            this.lblCustodian.Text = "Custodian";
            this.lblCustodian.Location = new System.Drawing.Point(12, 116);
            this.lblCustodian.Size = new System.Drawing.Size(110, 20);
            // 
            // combBoxCustodian
            // 
            this.combBoxCustodian.Name = "combBoxCustodian";
            this.combBoxCustodian.Location = new System.Drawing.Point(130, 114);
            this.combBoxCustodian.Size = new System.Drawing.Size(200, 22);
            this.combBoxCustodian.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combBoxCustodian.SelectedIndexChanged += new System.EventHandler(this.combBoxCustodian_SelectedIndexChanged);
            // 
            // chkIndex
            // 
            this.chkIndex.Name = "chkIndex";
            this.chkIndex.Text = "Index records for search";
            this.chkIndex.Location = new System.Drawing.Point(130, 144);
            this.chkIndex.Size = new System.Drawing.Size(220, 22);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Add";
            this.btnOK.Location = new System.Drawing.Point(284, 186);
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(380, 186);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // SysFrmAddFileView
            // 
            this.ClientSize = new System.Drawing.Size(484, 224);
            this.Text = "Add Database";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnBrowseFile);
            this.Controls.Add(this.lblJournal);
            this.Controls.Add(this.txtJournalFileName);
            this.Controls.Add(this.btnBrowseJournal);
            this.Controls.Add(this.lblEncoding);
            this.Controls.Add(this.cmbEncoding);
            this.Controls.Add(this.chkJournalOnly);
            this.Controls.Add(this.lblCustodian);
            this.Controls.Add(this.combBoxCustodian);
            this.Controls.Add(this.chkIndex);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SysFrmAddFileView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFile;
        internal System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnBrowseFile;
        private System.Windows.Forms.Label lblJournal;
        internal System.Windows.Forms.TextBox txtJournalFileName;
        private System.Windows.Forms.Button btnBrowseJournal;
        private System.Windows.Forms.Label lblEncoding;
        internal System.Windows.Forms.ComboBox cmbEncoding;
        internal System.Windows.Forms.CheckBox chkJournalOnly;
        private System.Windows.Forms.Label lblCustodian;
        internal System.Windows.Forms.ComboBox combBoxCustodian;
        internal System.Windows.Forms.CheckBox chkIndex;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
