namespace SQLiteForensicExplorer.View
{
    partial class QueryEditorCntrl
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
            this.txtbxQuery = new System.Windows.Forms.TextBox();
            this.pnlExecuteQuery = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // txtbxQuery
            // 
            this.txtbxQuery.Name = "txtbxQuery";
            this.txtbxQuery.Multiline = true;
            this.txtbxQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtbxQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtbxQuery.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            this.txtbxQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtbxQuery_KeyDown);
            // 
            // pnlExecuteQuery
            // 
            this.pnlExecuteQuery.Name = "pnlExecuteQuery";
            this.pnlExecuteQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlExecuteQuery.Height = 4;
            // 
            // QueryEditorCntrl
            // 
            this.Size = new System.Drawing.Size(400, 120);
            this.Controls.Add(this.txtbxQuery);
            this.Controls.Add(this.pnlExecuteQuery);
            this.Name = "QueryEditorCntrl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox txtbxQuery;
        public System.Windows.Forms.Panel pnlExecuteQuery;
    }
}
