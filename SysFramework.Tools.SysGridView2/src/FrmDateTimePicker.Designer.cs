namespace SysFramework.Tools.SysGridView2
{
    partial class FrmDateTimePicker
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDateTimePicker));
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_BottomButtons = new System.Windows.Forms.Panel();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.panel_Title = new System.Windows.Forms.Panel();
            this.label_Header = new SysFramework.Tools.SysLabel.SysLabel();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.checkBox_EnableFilter = new System.Windows.Forms.CheckBox();
            this.groupBox_DateFilter = new System.Windows.Forms.GroupBox();
            this.label_To = new System.Windows.Forms.Label();
            this.label_From = new System.Windows.Forms.Label();
            this.dateTimePicker_To = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_From = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_BottomButtons.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.groupBox_DateFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            resources.ApplyResources(this.tableLayoutPanel_Main, "tableLayoutPanel_Main");
            this.tableLayoutPanel_Main.Controls.Add(this.panel_BottomButtons, 0, 2);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Title, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Main, 0, 1);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            // 
            // panel_BottomButtons
            // 
            resources.ApplyResources(this.panel_BottomButtons, "panel_BottomButtons");
            this.panel_BottomButtons.Controls.Add(this.button_OK);
            this.panel_BottomButtons.Controls.Add(this.button_Cancel);
            this.panel_BottomButtons.Name = "panel_BottomButtons";
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.button_OK.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // panel_Title
            // 
            resources.ApplyResources(this.panel_Title, "panel_Title");
            this.panel_Title.Controls.Add(this.label_Header);
            this.panel_Title.Name = "panel_Title";
            // 
            // label_Header
            // 
            resources.ApplyResources(this.label_Header, "label_Header");
            this.label_Header.BackColor = System.Drawing.Color.Transparent;
            this.label_Header.ForeColor = System.Drawing.Color.White;
            this.label_Header.Movable = true;
            this.label_Header.Name = "label_Header";
            // 
            // panel_Main
            // 
            this.panel_Main.Controls.Add(this.checkBox_EnableFilter);
            this.panel_Main.Controls.Add(this.groupBox_DateFilter);
            resources.ApplyResources(this.panel_Main, "panel_Main");
            this.panel_Main.Name = "panel_Main";
            // 
            // checkBox_EnableFilter
            // 
            resources.ApplyResources(this.checkBox_EnableFilter, "checkBox_EnableFilter");
            this.checkBox_EnableFilter.Name = "checkBox_EnableFilter";
            this.checkBox_EnableFilter.UseVisualStyleBackColor = true;
            this.checkBox_EnableFilter.CheckedChanged += new System.EventHandler(this.checkBox_EnableFilter_CheckedChanged);
            // 
            // groupBox_DateFilter
            // 
            resources.ApplyResources(this.groupBox_DateFilter, "groupBox_DateFilter");
            this.groupBox_DateFilter.BackColor = System.Drawing.Color.Transparent;
            this.groupBox_DateFilter.Controls.Add(this.label_To);
            this.groupBox_DateFilter.Controls.Add(this.label_From);
            this.groupBox_DateFilter.Controls.Add(this.dateTimePicker_To);
            this.groupBox_DateFilter.Controls.Add(this.dateTimePicker_From);
            this.groupBox_DateFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox_DateFilter.Name = "groupBox_DateFilter";
            this.groupBox_DateFilter.TabStop = false;
            // 
            // label_To
            // 
            resources.ApplyResources(this.label_To, "label_To");
            this.label_To.Name = "label_To";
            // 
            // label_From
            // 
            resources.ApplyResources(this.label_From, "label_From");
            this.label_From.Name = "label_From";
            // 
            // dateTimePicker_To
            // 
            this.dateTimePicker_To.CalendarMonthBackground = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dateTimePicker_To, "dateTimePicker_To");
            this.dateTimePicker_To.Name = "dateTimePicker_To";
            this.dateTimePicker_To.Value = new System.DateTime(2015, 2, 26, 0, 0, 0, 0);
            // 
            // dateTimePicker_From
            // 
            this.dateTimePicker_From.CalendarMonthBackground = System.Drawing.Color.White;
            resources.ApplyResources(this.dateTimePicker_From, "dateTimePicker_From");
            this.dateTimePicker_From.Name = "dateTimePicker_From";
            this.dateTimePicker_From.Value = new System.DateTime(2015, 2, 26, 0, 0, 0, 0);
            // 
            // FrmDateTimePicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.tableLayoutPanel_Main);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDateTimePicker";
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_BottomButtons.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            this.groupBox_DateFilter.ResumeLayout(false);
            this.groupBox_DateFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_BottomButtons;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Panel panel_Title;
        private SysFramework.Tools.SysLabel.SysLabel label_Header;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.GroupBox groupBox_DateFilter;
        private System.Windows.Forms.Label label_To;
        private System.Windows.Forms.Label label_From;
        private System.Windows.Forms.DateTimePicker dateTimePicker_To;
        private System.Windows.Forms.DateTimePicker dateTimePicker_From;
        private System.Windows.Forms.CheckBox checkBox_EnableFilter;
    }
}
