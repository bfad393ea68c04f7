namespace SQLiteForensicExplorer.View
{
    partial class SysFrmAddCustodianView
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            this.lblName.Location = new System.Drawing.Point(12, 18);
            this.lblName.Size = new System.Drawing.Size(110, 20);
            // 
            // txtName
            // 
            this.txtName.Name = "txtName";
            this.txtName.Location = new System.Drawing.Point(130, 16);
            this.txtName.Size = new System.Drawing.Size(260, 22);
            // 
            // lblEmail
            // 
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail";
            this.lblEmail.Location = new System.Drawing.Point(12, 50);
            this.lblEmail.Size = new System.Drawing.Size(110, 20);
            // 
            // txtEmail
            // 
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Location = new System.Drawing.Point(130, 48);
            this.txtEmail.Size = new System.Drawing.Size(260, 22);
            // 
            // lblPhone
            // 
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Text = "Phone";
            this.lblPhone.Location = new System.Drawing.Point(12, 82);
            this.lblPhone.Size = new System.Drawing.Size(110, 20);
            // 
            // txtPhone
            // 
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Location = new System.Drawing.Point(130, 80);
            this.txtPhone.Size = new System.Drawing.Size(260, 22);
            // 
            // lblAddress
            // 
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address";
            this.lblAddress.Location = new System.Drawing.Point(12, 114);
            this.lblAddress.Size = new System.Drawing.Size(110, 20);
            // 
            // txtAddress
            // 
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Location = new System.Drawing.Point(130, 112);
            this.txtAddress.Size = new System.Drawing.Size(260, 22);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Add";
            this.btnOK.Location = new System.Drawing.Point(204, 150);
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(300, 150);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // SysFrmAddCustodianView
            // 
            this.ClientSize = new System.Drawing.Size(404, 188);
            this.Text = "Add Custodian";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SysFrmAddCustodianView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblEmail;
        internal System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblPhone;
        internal System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblAddress;
        internal System.Windows.Forms.TextBox txtAddress;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
