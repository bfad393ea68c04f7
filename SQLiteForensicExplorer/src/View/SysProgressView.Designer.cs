namespace SQLiteForensicExplorer.View
{
    partial class SysProgressView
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Working...";
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Size = new System.Drawing.Size(300, 20);
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Location = new System.Drawing.Point(12, 40);
            this.progressBar.Size = new System.Drawing.Size(300, 18);
            // 
            // SysProgressView
            // 
            this.ClientSize = new System.Drawing.Size(324, 74);
            this.Text = "Progress";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.Name = "SysProgressView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lblMessage;
        public System.Windows.Forms.ProgressBar progressBar;
    }
}
