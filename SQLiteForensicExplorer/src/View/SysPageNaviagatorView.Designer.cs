namespace SQLiteForensicExplorer.View
{
    partial class SysPageNaviagatorView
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
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnFirst
            // 
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Text = "|<";
            this.btnFirst.Location = new System.Drawing.Point(0, 2);
            this.btnFirst.Size = new System.Drawing.Size(36, 26);
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Text = "<";
            this.btnPrevious.Location = new System.Drawing.Point(38, 2);
            this.btnPrevious.Size = new System.Drawing.Size(36, 26);
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblPage
            // 
            this.lblPage.Name = "lblPage";
            this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPage.Location = new System.Drawing.Point(76, 4);
            this.lblPage.Size = new System.Drawing.Size(110, 22);
            // 
            // btnNext
            // 
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = ">";
            this.btnNext.Location = new System.Drawing.Point(188, 2);
            this.btnNext.Size = new System.Drawing.Size(36, 26);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // SysPageNaviagatorView
            // 
            this.Size = new System.Drawing.Size(230, 30);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.btnNext);
            this.Name = "SysPageNaviagatorView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button btnFirst;
        public System.Windows.Forms.Button btnPrevious;
        public System.Windows.Forms.Label lblPage;
        public System.Windows.Forms.Button btnNext;
    }
}
