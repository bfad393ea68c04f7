namespace SQLiteForensicExplorer.View
{
    partial class ImageView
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
            this.webBrowser = new SQLiteForensicExplorer.View.ImageView.ImageBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // ImageView
            // 
            this.Size = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.webBrowser);
            this.Name = "ImageView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public SQLiteForensicExplorer.View.ImageView.ImageBrowser webBrowser;
    }
}
