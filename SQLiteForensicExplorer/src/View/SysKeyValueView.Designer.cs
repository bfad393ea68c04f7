namespace SQLiteForensicExplorer.View
{
    partial class SysKeyValueView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dgvKeyValue = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvKeyValue
            // 
            this.dgvKeyValue.Name = "dgvKeyValue";
            this.dgvKeyValue.AllowUserToAddRows = false;
            this.dgvKeyValue.ReadOnly = true;
            this.dgvKeyValue.RowHeadersVisible = false;
            this.dgvKeyValue.BackgroundColor = System.Drawing.Color.White;
            this.dgvKeyValue.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvKeyValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvKeyValue.ColumnCount = 2;
            // 
            // SysKeyValueView
            // 
            this.Size = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.dgvKeyValue);
            this.Name = "SysKeyValueView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.DataGridView dgvKeyValue;
    }
}
