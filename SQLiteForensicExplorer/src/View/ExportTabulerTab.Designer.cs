using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;


namespace SQLiteForensicExplorer.View
{
    public partial class ExportTabulerTab
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlExportPropertiesTab;
        private DevComponents.DotNetBar.ExpandablePanel pnlExpandRecords;
        private System.Windows.Forms.TableLayoutPanel tplExportOption;
        private System.Windows.Forms.Panel pnlSelectAllCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbxSelectAll;
        private System.Windows.Forms.Panel pnlHexCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbxHex;
        private System.Windows.Forms.Panel pnlRowsCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbxRows;
        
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlExportPropertiesTab = new System.Windows.Forms.Panel();
            this.pnlExpandRecords = new DevComponents.DotNetBar.ExpandablePanel();
            this.tplExportOption = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSelectAllCheckBox = new System.Windows.Forms.Panel();
            this.chbxSelectAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlHexCheckBox = new System.Windows.Forms.Panel();
            this.chbxHex = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlRowsCheckBox = new System.Windows.Forms.Panel();
            this.chbxRows = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlExportPropertiesTab.SuspendLayout();
            this.pnlExpandRecords.SuspendLayout();
            this.tplExportOption.SuspendLayout();
            this.pnlSelectAllCheckBox.SuspendLayout();
            this.pnlHexCheckBox.SuspendLayout();
            this.pnlRowsCheckBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlExportPropertiesTab
            // 
            this.pnlExportPropertiesTab.Controls.Add(this.pnlExpandRecords);
            this.pnlExportPropertiesTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExportPropertiesTab.Location = new System.Drawing.Point(0, 0);
            this.pnlExportPropertiesTab.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExportPropertiesTab.Name = "pnlExportPropertiesTab";
            this.pnlExportPropertiesTab.Size = new System.Drawing.Size(420, 70);
            this.pnlExportPropertiesTab.TabIndex = 1;
            // 
            // pnlExpandRecords
            // 
            this.pnlExpandRecords.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlExpandRecords.Controls.Add(this.tplExportOption);
            this.pnlExpandRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExpandRecords.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlExpandRecords.HideControlsWhenCollapsed = true;
            this.pnlExpandRecords.Location = new System.Drawing.Point(0, 0);
            this.pnlExpandRecords.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExpandRecords.Name = "pnlExpandRecords";
            this.pnlExpandRecords.Size = new System.Drawing.Size(420, 70);
            this.pnlExpandRecords.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlExpandRecords.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlExpandRecords.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlExpandRecords.Style.GradientAngle = 90;
            this.pnlExpandRecords.TabIndex = 0;
            this.pnlExpandRecords.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlExpandRecords.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.Dash;
            this.pnlExpandRecords.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlExpandRecords.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlExpandRecords.TitleStyle.GradientAngle = 90;
            this.pnlExpandRecords.TitleText = "Records";
            // 
            // tplExportOption
            // 
            this.tplExportOption.BackColor = System.Drawing.Color.White;
            this.tplExportOption.ColumnCount = 4;
            this.tplExportOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tplExportOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tplExportOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tplExportOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplExportOption.Controls.Add(this.pnlHexCheckBox, 1, 0);
            this.tplExportOption.Controls.Add(this.pnlRowsCheckBox, 0, 0);
            this.tplExportOption.Controls.Add(this.pnlSelectAllCheckBox, 2, 0);
            this.tplExportOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplExportOption.Location = new System.Drawing.Point(0, 26);
            this.tplExportOption.Margin = new System.Windows.Forms.Padding(0);
            this.tplExportOption.Name = "tplExportOption";
            this.tplExportOption.RowCount = 1;
            this.tplExportOption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplExportOption.Size = new System.Drawing.Size(420, 44);
            this.tplExportOption.TabIndex = 3;
            // 
            // pnlSelectAllCheckBox
            // 
            this.pnlSelectAllCheckBox.BackColor = System.Drawing.Color.White;
            this.pnlSelectAllCheckBox.Controls.Add(this.chbxSelectAll);
            this.pnlSelectAllCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectAllCheckBox.Location = new System.Drawing.Point(210, 0);
            this.pnlSelectAllCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelectAllCheckBox.Name = "pnlSelectAllCheckBox";
            this.pnlSelectAllCheckBox.Size = new System.Drawing.Size(105, 44);
            this.pnlSelectAllCheckBox.TabIndex = 4;
            // 
            // chbxSelectAll
            // 
            this.chbxSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.chbxSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.chbxSelectAll.BackgroundImage = global::SQLiteForensicExplorer.Properties.Resources.BACKCOLOR_UNCHECKED_BOX;
            this.chbxSelectAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // 
            // 
            this.chbxSelectAll.BackgroundStyle.CornerDiameter = 60;
            this.chbxSelectAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxSelectAll.BackgroundStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxSelectAll.BackgroundStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxSelectAll.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxSelectAll.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxSelectAll.CheckBoxImageChecked = global::SQLiteForensicExplorer.Properties.Resources.CHECKED_EXPORT_OPTION;
            this.chbxSelectAll.CheckBoxImageUnChecked = global::SQLiteForensicExplorer.Properties.Resources.UNCHECKED_EXPORT_OPTION;
            this.chbxSelectAll.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.chbxSelectAll.FocusCuesEnabled = false;
            this.chbxSelectAll.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxSelectAll.Location = new System.Drawing.Point(12, 10);
            this.chbxSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.chbxSelectAll.Name = "chbxSelectAll";
            this.chbxSelectAll.Size = new System.Drawing.Size(78, 23);
            this.chbxSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbxSelectAll.TabIndex = 1;
            this.chbxSelectAll.Text = "Select All";
            this.chbxSelectAll.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chbxSelectAll.CheckedChanged += new System.EventHandler(this.chbxSelectAll_CheckedChanged);
            // 
            // pnlHexCheckBox
            // 
            this.pnlHexCheckBox.Controls.Add(this.chbxHex);
            this.pnlHexCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHexCheckBox.Location = new System.Drawing.Point(105, 0);
            this.pnlHexCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHexCheckBox.Name = "pnlHexCheckBox";
            this.pnlHexCheckBox.Size = new System.Drawing.Size(105, 44);
            this.pnlHexCheckBox.TabIndex = 6;
            // 
            // chbxHex
            // 
            this.chbxHex.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.chbxHex.BackColor = System.Drawing.Color.Transparent;
            this.chbxHex.BackgroundImage = SQLiteForensicExplorer.Properties.Resources.BACKCOLOR_UNCHECKED_BOX;
            this.chbxHex.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // 
            // 
            this.chbxHex.BackgroundStyle.CornerDiameter = 60;
            this.chbxHex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxHex.BackgroundStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxHex.BackgroundStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxHex.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxHex.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxHex.CheckBoxImageChecked = global::SQLiteForensicExplorer.Properties.Resources.CHECKED_EXPORT_OPTION;
            this.chbxHex.CheckBoxImageUnChecked = global::SQLiteForensicExplorer.Properties.Resources.UNCHECKED_EXPORT_OPTION;
            this.chbxHex.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.chbxHex.FocusCuesEnabled = false;
            this.chbxHex.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxHex.Location = new System.Drawing.Point(12, 10);
            this.chbxHex.Margin = new System.Windows.Forms.Padding(0);
            this.chbxHex.Name = "chbxHex";
            this.chbxHex.Size = new System.Drawing.Size(78, 23);
            this.chbxHex.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbxHex.TabIndex = 1;
            this.chbxHex.Text = "Hex View";
            this.chbxHex.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chbxHex.CheckedChanged += new System.EventHandler(this.chbxHex_CheckedChanged);
            // 
            // pnlRowsCheckBox
            // 
            this.pnlRowsCheckBox.BackColor = System.Drawing.Color.White;
            this.pnlRowsCheckBox.Controls.Add(this.chbxRows);
            this.pnlRowsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRowsCheckBox.Location = new System.Drawing.Point(0, 0);
            this.pnlRowsCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRowsCheckBox.Name = "pnlRowsCheckBox";
            this.pnlRowsCheckBox.Size = new System.Drawing.Size(105, 44);
            this.pnlRowsCheckBox.TabIndex = 5;
            // 
            // chbxRows
            // 
            this.chbxRows.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.chbxRows.BackColor = System.Drawing.Color.Transparent;
            this.chbxRows.BackgroundImage = SQLiteForensicExplorer.Properties.Resources.BACKCOLOR_UNCHECKED_BOX;
            this.chbxRows.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            // 
            // 
            // 
            this.chbxRows.BackgroundStyle.CornerDiameter = 60;
            this.chbxRows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxRows.BackgroundStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxRows.BackgroundStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxRows.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxRows.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Square;
            this.chbxRows.CheckBoxImageChecked = global::SQLiteForensicExplorer.Properties.Resources.CHECKED_EXPORT_OPTION;
            this.chbxRows.CheckBoxImageUnChecked = global::SQLiteForensicExplorer.Properties.Resources.UNCHECKED_EXPORT_OPTION;
            this.chbxRows.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Left;
            this.chbxRows.FocusCuesEnabled = false;
            this.chbxRows.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbxRows.Location = new System.Drawing.Point(12, 10);
            this.chbxRows.Margin = new System.Windows.Forms.Padding(0);
            this.chbxRows.Name = "chbxRows";
            this.chbxRows.Size = new System.Drawing.Size(78, 23);
            this.chbxRows.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.chbxRows.TabIndex = 0;
            this.chbxRows.Text = "Records";
            this.chbxRows.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chbxRows.CheckedChanged += new System.EventHandler(this.chbxRows_CheckedChanged);
            // 
            // ExportTabulerTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlExportPropertiesTab);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ExportTabulerTab";
            this.Size = new System.Drawing.Size(420, 70);
            this.pnlExportPropertiesTab.ResumeLayout(false);
            this.pnlExpandRecords.ResumeLayout(false);
            this.tplExportOption.ResumeLayout(false);
            this.pnlSelectAllCheckBox.ResumeLayout(false);
            this.pnlHexCheckBox.ResumeLayout(false);
            this.pnlRowsCheckBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
