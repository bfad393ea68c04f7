namespace SQLiteForensicExplorer.View
{
    partial class SysSearchResultView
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
            this.dgvSearchResult = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dgvSearchResult
            // 
            this.dgvSearchResult.Name = "dgvSearchResult";
            this.dgvSearchResult.AllowUserToAddRows = false;
            this.dgvSearchResult.ReadOnly = true;
            this.dgvSearchResult.RowHeadersVisible = false;
            this.dgvSearchResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // SysSearchResultView
            // 
            this.Size = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.dgvSearchResult);
            this.Name = "SysSearchResultView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.DataGridView dgvSearchResult;
    }
}
