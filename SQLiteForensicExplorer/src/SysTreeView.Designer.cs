namespace SQLiteForensicExplorer
{
    partial class SysTreeView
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
            this.TreeOfNodes = new DevComponents.AdvTree.AdvTree();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.SuspendLayout();
            // 
            // TreeOfNodes
            // 
            this.TreeOfNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeOfNodes.Name = "TreeOfNodes";
            this.TreeOfNodes.PathSeparator = ";";
            this.TreeOfNodes.Styles.Add(this.elementStyle2);
            // 
            // elementStyle2
            // 
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // SysTreeView
            // 
            this.Controls.Add(this.TreeOfNodes);
            this.Name = "SysTreeView";
            this.Size = new System.Drawing.Size(260, 500);
            this.ResumeLayout(false);
        }

        #endregion

        public DevComponents.AdvTree.AdvTree TreeOfNodes;
        public DevComponents.DotNetBar.ElementStyle elementStyle2;
    }
}
