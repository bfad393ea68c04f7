namespace SQLiteForensicExplorer.View
{
    partial class SysTreeListView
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
            this.advTreeListView = new DevComponents.AdvTree.AdvTree();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleOfRow1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleOfRow2 = new DevComponents.DotNetBar.ElementStyle();
            this.SuspendLayout();
            // 
            // advTreeListView
            // 
            this.advTreeListView.Name = "advTreeListView";
            this.advTreeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeListView.CheckBoxes = true;
            this.advTreeListView.Styles.Add(this.elementStyle1);
            this.advTreeListView.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeListView_NodeClick);
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleOfRow1
            // 
            this.elementStyleOfRow1.Name = "elementStyleOfRow1";
            this.elementStyleOfRow1.BackColor = System.Drawing.Color.White;
            // 
            // elementStyleOfRow2
            // 
            this.elementStyleOfRow2.Name = "elementStyleOfRow2";
            this.elementStyleOfRow2.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            // 
            // SysTreeListView
            // 
            this.Size = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.advTreeListView);
            this.Name = "SysTreeListView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public DevComponents.AdvTree.AdvTree advTreeListView;
        public DevComponents.DotNetBar.ElementStyle elementStyle1;
        public DevComponents.DotNetBar.ElementStyle elementStyleOfRow1;
        public DevComponents.DotNetBar.ElementStyle elementStyleOfRow2;
    }
}
