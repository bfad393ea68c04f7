namespace SQLiteForensicExplorer.View
{
    partial class SysHomeOverView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlbody = new System.Windows.Forms.Panel();
            this.tlpForHomeStatistics = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMenuItems = new System.Windows.Forms.Panel();
            this.btnBack = new DevComponents.DotNetBar.ButtonX();
            this.treeOfDBOverview = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleOfRow1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleOfRow2 = new DevComponents.DotNetBar.ElementStyle();
            this.pnlbody.SuspendLayout();
            this.tlpForHomeStatistics.SuspendLayout();
            this.pnlMenuItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeOfDBOverview)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlbody
            // 
            this.pnlbody.Controls.Add(this.tlpForHomeStatistics);
            this.pnlbody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlbody.Location = new System.Drawing.Point(0, 0);
            this.pnlbody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlbody.Name = "pnlbody";
            this.pnlbody.Size = new System.Drawing.Size(724, 285);
            this.pnlbody.TabIndex = 1;
            // 
            // tlpForHomeStatistics
            // 
            this.tlpForHomeStatistics.BackColor = System.Drawing.Color.White;
            this.tlpForHomeStatistics.ColumnCount = 1;
            this.tlpForHomeStatistics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpForHomeStatistics.Controls.Add(this.pnlMenuItems, 0, 0);
            this.tlpForHomeStatistics.Controls.Add(this.treeOfDBOverview, 0, 1);
            this.tlpForHomeStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForHomeStatistics.Location = new System.Drawing.Point(0, 0);
            this.tlpForHomeStatistics.Margin = new System.Windows.Forms.Padding(0);
            this.tlpForHomeStatistics.Name = "tlpForHomeStatistics";
            this.tlpForHomeStatistics.RowCount = 2;
            this.tlpForHomeStatistics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.017544F));
            this.tlpForHomeStatistics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.98245F));
            this.tlpForHomeStatistics.Size = new System.Drawing.Size(724, 285);
            this.tlpForHomeStatistics.TabIndex = 2;
            // 
            // pnlMenuItems
            // 
            this.pnlMenuItems.Controls.Add(this.btnBack);
            this.pnlMenuItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenuItems.Location = new System.Drawing.Point(0, 0);
            this.pnlMenuItems.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMenuItems.Name = "pnlMenuItems";
            this.pnlMenuItems.Size = new System.Drawing.Size(724, 19);
            this.pnlMenuItems.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBack.Location = new System.Drawing.Point(670, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(38, 10);
            this.btnBack.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "Back";
            this.btnBack.Visible = false;
            // 
            // treeOfDBOverview
            // 
            this.treeOfDBOverview.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeOfDBOverview.AllowDrop = true;
            this.treeOfDBOverview.BackColor = System.Drawing.SystemColors.Window;
            this.treeOfDBOverview.BackgroundStyle.Class = "TreeBorderKey";
            this.treeOfDBOverview.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeOfDBOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeOfDBOverview.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeOfDBOverview.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.treeOfDBOverview.Location = new System.Drawing.Point(0, 19);
            this.treeOfDBOverview.Margin = new System.Windows.Forms.Padding(0);
            this.treeOfDBOverview.Name = "treeOfDBOverview";
            this.treeOfDBOverview.NodesConnector = this.nodeConnector1;
            this.treeOfDBOverview.NodeStyle = this.elementStyle1;
            this.treeOfDBOverview.PathSeparator = ";";
            this.treeOfDBOverview.Size = new System.Drawing.Size(724, 266);
            this.treeOfDBOverview.Styles.Add(this.elementStyle1);
            this.treeOfDBOverview.TabIndex = 2;
            this.treeOfDBOverview.Text = "advTree1";
            this.treeOfDBOverview.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeOfDBOverview_NodeClick);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleOfRow1
            // 
            this.elementStyleOfRow1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.elementStyleOfRow1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleOfRow1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.elementStyleOfRow1.Name = "elementStyleOfRow1";
            // 
            // elementStyleOfRow2
            // 
            this.elementStyleOfRow2.BackColor = System.Drawing.Color.White;
            this.elementStyleOfRow2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleOfRow2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.elementStyleOfRow2.Name = "elementStyleOfRow2";
            // 
            // SysHomeOverView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlbody);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysHomeOverView";
            this.Size = new System.Drawing.Size(724, 285);
            this.pnlbody.ResumeLayout(false);
            this.tlpForHomeStatistics.ResumeLayout(false);
            this.pnlMenuItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeOfDBOverview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlbody;
        private System.Windows.Forms.TableLayoutPanel tlpForHomeStatistics;
        private System.Windows.Forms.Panel pnlMenuItems;
        private DevComponents.DotNetBar.ButtonX btnBack;
        private DevComponents.AdvTree.AdvTree treeOfDBOverview;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.DotNetBar.ElementStyle elementStyleOfRow1;
        internal DevComponents.DotNetBar.ElementStyle elementStyleOfRow2;
    }
}
