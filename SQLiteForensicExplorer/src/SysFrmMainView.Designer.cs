namespace SQLiteForensicExplorer
{
    partial class SysFrmMainView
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuCase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateCase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenCase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddFileToCase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExportTables = new System.Windows.Forms.ToolStripMenuItem();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.mnuSearch = new System.Windows.Forms.Button();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.splitContainerForTabs = new System.Windows.Forms.SplitContainer();
            this.pnlTabs = new System.Windows.Forms.Panel();
            this.recordView1 = new SQLiteForensicExplorer.View.RecordView();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuCase, this.mnuDatabase, this.mnuExport });
            // 
            // mnuCase
            // 
            this.mnuCase.Name = "mnuCase";
            this.mnuCase.Text = "Case";
            this.mnuCase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuCreateCase, this.mnuOpenCase, this.mnuAddFileToCase, this.mnuOverview, this.mnuExit });
            // 
            // mnuCreateCase
            // 
            this.mnuCreateCase.Name = "mnuCreateCase";
            this.mnuCreateCase.Text = "Create Case...";
            this.mnuCreateCase.Click += new System.EventHandler(this.mnuCreateCase_Click);
            // 
            // mnuOpenCase
            // 
            this.mnuOpenCase.Name = "mnuOpenCase";
            this.mnuOpenCase.Text = "Open Case...";
            this.mnuOpenCase.Click += new System.EventHandler(this.mnuOpenCase_Click);
            // 
            // mnuAddFileToCase
            // 
            this.mnuAddFileToCase.Name = "mnuAddFileToCase";
            this.mnuAddFileToCase.Text = "Add Database to Case...";
            this.mnuAddFileToCase.Click += new System.EventHandler(this.mnuAddFileToCase_Click);
            // 
            // mnuOverview
            // 
            this.mnuOverview.Name = "mnuOverview";
            this.mnuOverview.Text = "Overview";
            this.mnuOverview.Click += new System.EventHandler(this.mnuOverview_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuDatabase
            // 
            this.mnuDatabase.Name = "mnuDatabase";
            this.mnuDatabase.Text = "Database";
            this.mnuDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuAddFile });
            // 
            // mnuAddFile
            // 
            this.mnuAddFile.Name = "mnuAddFile";
            this.mnuAddFile.Text = "Open Database...";
            this.mnuAddFile.Click += new System.EventHandler(this.mnuAddFile_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Text = "Export";
            this.mnuExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuExportTables });
            // 
            // mnuExportTables
            // 
            this.mnuExportTables.Name = "mnuExportTables";
            this.mnuExportTables.Text = "Export Checked Tables...";
            this.mnuExportTables.Click += new System.EventHandler(this.mnuExportTables_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.SetBounds(6, 4, 220, 22);
            
            // 
            // mnuSearch
            // 
            this.mnuSearch.Name = "mnuSearch";
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Height = 30;
            this.pnlSearch.Controls.Add(this.mnuSearch);
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.mnuSearch.Text = "Search";
            this.mnuSearch.SetBounds(232, 3, 80, 24);
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Panel1.Controls.Add(this.pnlTree);
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerForTabs);
            // 
            // pnlTree
            // 
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // splitContainerForTabs
            // 
            this.splitContainerForTabs.Name = "splitContainerForTabs";
            this.splitContainerForTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerForTabs.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerForTabs.Panel1.Controls.Add(this.pnlTabs);
            this.splitContainerForTabs.Panel2.Controls.Add(this.recordView1);
            this.splitContainerForTabs.Panel2Collapsed = true;
            // 
            // pnlTabs
            // 
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // recordView1
            // 
            this.recordView1.Name = "recordView1";
            this.recordView1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // SysFrmMainView
            // 
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Text = "SQLite Forensic Explorer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MainMenuStrip = this.menuStrip;
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.menuStrip);
            this.Name = "SysFrmMainView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuCase;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateCase;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenCase;
        private System.Windows.Forms.ToolStripMenuItem mnuAddFileToCase;
        private System.Windows.Forms.ToolStripMenuItem mnuOverview;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuDatabase;
        private System.Windows.Forms.ToolStripMenuItem mnuAddFile;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripMenuItem mnuExportTables;
        internal System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button mnuSearch;
        private System.Windows.Forms.Panel pnlSearch;
        internal System.Windows.Forms.SplitContainer splitContainerMain;
        internal System.Windows.Forms.Panel pnlTree;
        internal System.Windows.Forms.SplitContainer splitContainerForTabs;
        internal System.Windows.Forms.Panel pnlTabs;
        internal SQLiteForensicExplorer.View.RecordView recordView1;
    }
}
