namespace SQLiteForensicExplorer.View
{
    partial class SysOpenQuery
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
            this.dgvQueries = new System.Windows.Forms.DataGridView();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dgvQueries
            // 
            this.dgvQueries.Name = "dgvQueries";
            this.dgvQueries.AllowUserToAddRows = false;
            this.dgvQueries.AllowUserToDeleteRows = false;
            this.dgvQueries.ReadOnly = true;
            this.dgvQueries.RowHeadersVisible = false;
            this.dgvQueries.BackgroundColor = System.Drawing.Color.White;
            this.dgvQueries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQueries.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvQueries.Location = new System.Drawing.Point(12, 12);
            this.dgvQueries.Size = new System.Drawing.Size(460, 200);
            // 
            // btnOpen
            // 
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "Open";
            this.btnOpen.Location = new System.Drawing.Point(286, 222);
            this.btnOpen.Size = new System.Drawing.Size(90, 26);
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(382, 222);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SysOpenQuery
            // 
            this.ClientSize = new System.Drawing.Size(484, 260);
            this.Text = "Open Query";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.dgvQueries);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnCancel);
            this.Name = "SysOpenQuery";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.DataGridView dgvQueries;
        internal System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCancel;
    }
}
