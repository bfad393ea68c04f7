namespace SQLiteForensicExplorer.View
{
    partial class SysSearchTreeView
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
            this.TreeOfNodes.Name = "TreeOfNodes";
            this.TreeOfNodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeOfNodes.Styles.Add(this.elementStyle2);
            this.TreeOfNodes.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.TreeOfNodes_NodeClick);
            // 
            // elementStyle2
            // 
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // SysSearchTreeView
            // 
            this.Size = new System.Drawing.Size(260, 500);
            this.Controls.Add(this.TreeOfNodes);
            this.Name = "SysSearchTreeView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public DevComponents.AdvTree.AdvTree TreeOfNodes;
        public DevComponents.DotNetBar.ElementStyle elementStyle2;
    }
}
