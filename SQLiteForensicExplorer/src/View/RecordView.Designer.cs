namespace SQLiteForensicExplorer.View
{
    partial class RecordView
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
            this.splitContainerRecord = new System.Windows.Forms.SplitContainer();
            this.sysHexViewerOfRecord = new HexViewer.SysHexViewer();
            this.dataGridViewOfRecords = new System.Windows.Forms.DataGridView();
            this.splitContainerRecord.Panel1.SuspendLayout();
            this.splitContainerRecord.Panel2.SuspendLayout();
            this.splitContainerRecord.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerRecord
            // 
            this.splitContainerRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRecord.Name = "splitContainerRecord";
            this.splitContainerRecord.Panel1.Controls.Add(this.sysHexViewerOfRecord);
            this.splitContainerRecord.Panel2.Controls.Add(this.dataGridViewOfRecords);
            this.splitContainerRecord.Size = new System.Drawing.Size(800, 180);
            this.splitContainerRecord.SplitterDistance = 520;
            // 
            // sysHexViewerOfRecord
            // 
            this.sysHexViewerOfRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysHexViewerOfRecord.Name = "sysHexViewerOfRecord";
            // 
            // dataGridViewOfRecords
            // 
            this.dataGridViewOfRecords.AllowUserToAddRows = false;
            this.dataGridViewOfRecords.AllowUserToDeleteRows = false;
            this.dataGridViewOfRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewOfRecords.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewOfRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOfRecords.Name = "dataGridViewOfRecords";
            this.dataGridViewOfRecords.ReadOnly = true;
            this.dataGridViewOfRecords.RowHeadersVisible = false;
            // 
            // RecordView
            // 
            this.Controls.Add(this.splitContainerRecord);
            this.Name = "RecordView";
            this.Size = new System.Drawing.Size(800, 180);
            this.splitContainerRecord.Panel1.ResumeLayout(false);
            this.splitContainerRecord.Panel2.ResumeLayout(false);
            this.splitContainerRecord.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerRecord;
        internal HexViewer.SysHexViewer sysHexViewerOfRecord;
        internal System.Windows.Forms.DataGridView dataGridViewOfRecords;
    }
}
