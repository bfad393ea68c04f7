namespace SQLiteForensicExplorer.View
{
    partial class AddQuery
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
            this.txtQueryName = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Name = "lblName";
            this.lblName.Text = "Query name";
            this.lblName.Location = new System.Drawing.Point(12, 18);
            this.lblName.Size = new System.Drawing.Size(110, 20);
            // 
            // txtQueryName
            // 
            this.txtQueryName.Name = "txtQueryName";
            this.txtQueryName.Location = new System.Drawing.Point(130, 16);
            this.txtQueryName.Size = new System.Drawing.Size(260, 22);
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Location = new System.Drawing.Point(204, 54);
            this.btnSave.Size = new System.Drawing.Size(90, 26);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(300, 54);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddQuery
            // 
            this.ClientSize = new System.Drawing.Size(404, 92);
            this.Text = "Save Query";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtQueryName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "AddQuery";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.TextBox txtQueryName;
        internal System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
