namespace SQLiteForensicExplorer.View
{
    partial class SysFrmCreateCaseView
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
            this.lblCaseName = new System.Windows.Forms.Label();
            this.txtCaseName = new System.Windows.Forms.TextBox();
            this.lblCaseFolder = new System.Windows.Forms.Label();
            this.txtCaseFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCaseName
            // 
            this.lblCaseName.Name = "lblCaseName";
            this.lblCaseName.Text = "Case name";
            this.lblCaseName.Location = new System.Drawing.Point(12, 18);
            this.lblCaseName.Size = new System.Drawing.Size(110, 20);
            // 
            // txtCaseName
            // 
            this.txtCaseName.Name = "txtCaseName";
            this.txtCaseName.Location = new System.Drawing.Point(130, 16);
            this.txtCaseName.Size = new System.Drawing.Size(260, 22);
            // 
            // lblCaseFolder
            // 
            this.lblCaseFolder.Name = "lblCaseFolder";
            this.lblCaseFolder.Text = "Case folder";
            this.lblCaseFolder.Location = new System.Drawing.Point(12, 52);
            this.lblCaseFolder.Size = new System.Drawing.Size(110, 20);
            // 
            // txtCaseFolder
            // 
            this.txtCaseFolder.Name = "txtCaseFolder";
            this.txtCaseFolder.Location = new System.Drawing.Point(130, 50);
            this.txtCaseFolder.Size = new System.Drawing.Size(220, 22);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new System.Drawing.Point(354, 49);
            this.btnBrowse.Size = new System.Drawing.Size(36, 26);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Create";
            this.btnOK.Location = new System.Drawing.Point(204, 92);
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(300, 92);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // SysFrmCreateCaseView
            // 
            this.ClientSize = new System.Drawing.Size(404, 130);
            this.Text = "Create Case";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblCaseName);
            this.Controls.Add(this.txtCaseName);
            this.Controls.Add(this.lblCaseFolder);
            this.Controls.Add(this.txtCaseFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SysFrmCreateCaseView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblCaseName;
        internal System.Windows.Forms.TextBox txtCaseName;
        private System.Windows.Forms.Label lblCaseFolder;
        internal System.Windows.Forms.TextBox txtCaseFolder;
        private System.Windows.Forms.Button btnBrowse;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
