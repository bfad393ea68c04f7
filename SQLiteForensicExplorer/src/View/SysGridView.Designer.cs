namespace SQLiteForensicExplorer.View
{
    partial class SysGridView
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
            this.dgvGrid = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvGrid
            // 
            this.dgvGrid.Name = "dgvGrid";
            this.dgvGrid.AllowUserToAddRows = false;
            this.dgvGrid.ReadOnly = true;
            this.dgvGrid.RowHeadersVisible = false;
            this.dgvGrid.BackgroundColor = System.Drawing.Color.White;
            this.dgvGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // SysGridView
            // 
            this.Size = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.dgvGrid);
            this.Name = "SysGridView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.DataGridView dgvGrid;
    }
}
