namespace SQLiteForensicExplorer.View
{
    partial class SysWaitProgressView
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
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Text = "Please wait";
            this.lblHeader.Location = new System.Drawing.Point(12, 10);
            this.lblHeader.Size = new System.Drawing.Size(300, 20);
            // 
            // lblMessage
            // 
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "";
            this.lblMessage.Location = new System.Drawing.Point(12, 34);
            this.lblMessage.Size = new System.Drawing.Size(300, 20);
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.Location = new System.Drawing.Point(12, 60);
            this.progressBar.Size = new System.Drawing.Size(300, 18);
            // 
            // btnStop
            // 
            this.btnStop.Name = "btnStop";
            this.btnStop.Text = "Stop";
            this.btnStop.Location = new System.Drawing.Point(222, 86);
            this.btnStop.Size = new System.Drawing.Size(90, 26);
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // SysWaitProgressView
            // 
            this.ClientSize = new System.Drawing.Size(324, 122);
            this.Text = "Please wait";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnStop);
            this.Name = "SysWaitProgressView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label lblHeader;
        public System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnStop;
    }
}
