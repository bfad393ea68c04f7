using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SQLiteForensicExplorer
{
    /// <summary>
    /// The designer half of SysTabView: its tabs (tabular, hex, property, deleted, secure
    /// deleted, search and SQL editor) with their controls and handlers.
    /// </summary>
    public partial class SysTabView
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new TableLayoutPanel();
            this.tabControl = new SuperTabControl();
            this.tabControlPanel = new SuperTabControlPanel();
            this.superTabControlPanel1 = new SuperTabControlPanel();
            this.superTabControlPanel2 = new SuperTabControlPanel();
            this.superTabControlPanel3 = new SuperTabControlPanel();
            this.superTabControlPanel4 = new SuperTabControlPanel();
            this.superTabControlPanel5 = new SuperTabControlPanel();
            this.QueryControlPnl = new SuperTabControlPanel();
            this.TabularTabItem = new SuperTabItem();
            this.HexViewTabItem = new SuperTabItem();
            this.PropertyTabItem = new SuperTabItem();
            this.DeletedTabItem = new SuperTabItem();
            this.SecureDeleteTabItem = new SuperTabItem();
            this.SearchTabItem = new SuperTabItem();
            this.QueryEditorTabItem = new SuperTabItem();
            this.ResultGridTabItem = new SuperTabItem();
            // tabular
            this.TabularPnl = new Panel();
            this.tlpForTabular = new TableLayoutPanel();
            this.tlpHeaderTabelTab = new TableLayoutPanel();
            this.panel4 = new Panel();
            this.btnExportTabulerCSV = new Button();
            this.btnExportTabulerPDF = new Button();
            this.pnlForGridView = new Panel();
            this.sysDotNetBarDataGridView1 = new SQLiteForensicExplorer.View.SysDotNetBarDataGridView();
            this.sysPageNavigatorTabularView = new SQLiteForensicExplorer.View.SysPageNaviagatorView();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            // hex
            this.HexViewPnl = new Panel();
            this.tlpForHexView = new TableLayoutPanel();
            this.pnlForHexMenu = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.menuStrip1 = new MenuStrip();
            this.Export_HexMenuItem = new ToolStripMenuItem();
            this.pnlForRecordIteration = new Panel();
            this.combBoxRecordTypes = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnPrevRecords = new ButtonX();
            this.btnNextRecords = new ButtonX();
            this.btnPrevPageRecords = new ButtonX();
            this.btnNextPageRecord = new ButtonX();
            this.tlpHexControls = new TableLayoutPanel();
            this.pnlForHexControl = new Panel();
            this.hexView1 = new HexViewer.HexView();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.pbUnAllocated = new PictureBox();
            this.lbl_legendsUnallocated = new Label();
            this.pnlSecuredCode = new Panel();
            this.pbSecuredCode = new PictureBox();
            this.lbl_legendsSecured = new Label();
            this.pnlNormalCode = new Panel();
            this.pbNormalCode = new PictureBox();
            this.lbl_legendsActive = new Label();
            this.pnlDeletedCode = new Panel();
            this.pbDeletedCode = new PictureBox();
            this.lbl_legendsDeleted = new Label();
            this.tlpHexPageNavigation = new TableLayoutPanel();
            this.PageNaviagatorHexView = new SQLiteForensicExplorer.View.SysPageNaviagatorView();
            // property
            this.PropertiesPnl = new Panel();
            this.tlpForProperty = new TableLayoutPanel();
            this.pnlHeaderProperties = new Panel();
            this.btnExportProperties = new ButtonX();
            this.propertyGrid1 = new PropertyGrid();
            // deleted
            this.DeletedPnl = new Panel();
            this.tlpDeletedTab = new TableLayoutPanel();
            this.pnlDeletedTabRow = new Panel();
            this.panel3 = new Panel();
            this.btnExportDeleteCSV = new Button();
            this.btnExportDeletePDF = new Button();
            this.pnlForTreeListView = new Panel();
            this.SecuredDeletePnl = new Panel();
            // search
            this.pnlSearchResultView = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pnlSearchResultTop = new Panel();
            this.btnBack = new ButtonX();
            this.btnExportSearchCSV = new Button();
            this.btnExportSearchPDF = new Button();
            this.pnlForSearchTreeList = new Panel();
            this.dataGridViewForSearch = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.chbxColumnSearch = new DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new DataGridViewCheckBoxColumn();
            // SQL editor
            this.tlpQueryEditor = new TableLayoutPanel();
            this.pnlQueryMenuItems = new Panel();
            this.QueryMenuStrip = new MenuStrip();
            this.ExcuteMenuItem = new ToolStripMenuItem();
            this.AddQueryMenuItem = new ToolStripMenuItem();
            this.SaveQueryMenuItem = new ToolStripMenuItem();
            this.OpenQueryMenuItems = new ToolStripMenuItem();
            this.QueryTabControl = new SuperTabControl();
            this.superTabControlPanel6 = new SuperTabControlPanel();
            this.QueryTabItem = new SuperTabItem();
            this.queryEditorCntrl1 = new SQLiteForensicExplorer.View.QueryEditorCntrl(SQLiteForensicExplorer.Presenter.Manager.Instance, this.m_objNavigator);
            this.pnlQueryResult = new Panel();
            this.tlpQueryResult = new TableLayoutPanel();
            this.pnlForResultGridMenuItems = new Panel();
            this.lblResultGrid = new Label();
            this.btnCSV = new Button();
            this.btnPDF = new Button();
            this.panel5 = new Panel();
            this.sysDataGridSQLite1 = new SysDataGridSQLite.SysDataGridSQLite();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.RowCount = 1;
            this.tlpMain.Controls.Add(this.tabControl, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.Controls.Add(this.tabControlPanel);
            this.tabControl.Controls.Add(this.superTabControlPanel1);
            this.tabControl.Controls.Add(this.superTabControlPanel2);
            this.tabControl.Controls.Add(this.superTabControlPanel3);
            this.tabControl.Controls.Add(this.superTabControlPanel4);
            this.tabControl.Controls.Add(this.superTabControlPanel5);
            this.tabControl.Controls.Add(this.QueryControlPnl);
            this.TabularTabItem.AttachedControl = this.tabControlPanel;
            this.TabularTabItem.Text = "Tabular";
            this.TabularTabItem.Name = "TabularTabItem";
            this.TabularTabItem.Tag = "TabularTab";
            this.TabularTabItem.Click += new System.EventHandler(this.TabularTabItem_Click);
            this.HexViewTabItem.AttachedControl = this.superTabControlPanel1;
            this.HexViewTabItem.Text = "Hex";
            this.HexViewTabItem.Name = "HexViewTabItem";
            this.HexViewTabItem.Tag = "HexTab";
            this.HexViewTabItem.Click += new System.EventHandler(this.HexViewTabItem_Click);
            this.PropertyTabItem.AttachedControl = this.superTabControlPanel2;
            this.PropertyTabItem.Text = "Property";
            this.PropertyTabItem.Name = "PropertyTabItem";
            this.PropertyTabItem.Tag = "PropertyTab";
            this.PropertyTabItem.Click += new System.EventHandler(this.PropertyTabItem_Click);
            this.DeletedTabItem.AttachedControl = this.superTabControlPanel3;
            this.DeletedTabItem.Text = "Deleted";
            this.DeletedTabItem.Name = "DeletedTabItem";
            this.DeletedTabItem.Tag = "DeletedTab";
            this.DeletedTabItem.Click += new System.EventHandler(this.DeletedTabItem_Click);
            this.SecureDeleteTabItem.AttachedControl = this.superTabControlPanel4;
            this.SecureDeleteTabItem.Text = "Secure Deleted";
            this.SecureDeleteTabItem.Name = "SecureDeleteTabItem";
            this.SecureDeleteTabItem.Tag = "SecuredDeleteTab";
            this.SecureDeleteTabItem.Click += new System.EventHandler(this.SecureDeleteTabItem_Click);
            this.SearchTabItem.AttachedControl = this.superTabControlPanel5;
            this.SearchTabItem.Text = "Search";
            this.SearchTabItem.Name = "SearchTabItem";
            this.SearchTabItem.Tag = "SearchResultTab";
            this.QueryEditorTabItem.AttachedControl = this.QueryControlPnl;
            this.QueryEditorTabItem.Text = "SQL Editor";
            this.QueryEditorTabItem.Name = "QueryEditorTabItem";
            this.QueryEditorTabItem.Tag = "SQLEditorTab";
            this.QueryEditorTabItem.Click += new System.EventHandler(this.QueryEditorTabItem_Click);
            this.ResultGridTabItem.Name = "ResultGridTabItem";
            this.tabControl.Tabs.AddRange(new BaseItem[] { this.TabularTabItem, this.HexViewTabItem, this.PropertyTabItem, this.DeletedTabItem, this.SecureDeleteTabItem, this.SearchTabItem, this.QueryEditorTabItem });
            // The search tab shows only with a search's hits; Back hides it again.
            this.SearchTabItem.Visible = false;
            this.tabControl.SelectedTabChanged += new System.EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.tabControl_SelectedTabChanged);
            // 
            // Tabular tab
            // 
            this.tabControlPanel.Controls.Add(this.TabularPnl);
            this.TabularPnl.Dock = DockStyle.Fill;
            this.TabularPnl.Controls.Add(this.tlpForTabular);
            this.tlpForTabular.Dock = DockStyle.Fill;
            this.tlpForTabular.ColumnCount = 1;
            this.tlpForTabular.RowCount = 3;
            this.tlpForTabular.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tlpForTabular.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpForTabular.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tlpForTabular.Controls.Add(this.tlpHeaderTabelTab, 0, 0);
            this.tlpForTabular.Controls.Add(this.pnlForGridView, 0, 1);
            this.tlpForTabular.Controls.Add(this.sysPageNavigatorTabularView, 0, 2);
            this.tlpHeaderTabelTab.Dock = DockStyle.Fill;
            this.tlpHeaderTabelTab.ColumnCount = 1;
            this.tlpHeaderTabelTab.Controls.Add(this.panel4, 0, 0);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Controls.Add(this.btnExportTabulerPDF);
            this.panel4.Controls.Add(this.btnExportTabulerCSV);
            this.btnExportTabulerCSV.Text = "CSV";
            this.btnExportTabulerCSV.Dock = DockStyle.Right;
            this.btnExportTabulerCSV.Width = 60;
            this.btnExportTabulerCSV.Click += new System.EventHandler(this.btnExportTableCSV_Click);
            this.btnExportTabulerPDF.Text = "PDF";
            this.btnExportTabulerPDF.Dock = DockStyle.Right;
            this.btnExportTabulerPDF.Width = 60;
            this.btnExportTabulerPDF.Click += new System.EventHandler(this.btnExportTablePDF_Click);
            this.pnlForGridView.Dock = DockStyle.Fill;
            this.pnlForGridView.Controls.Add(this.sysDotNetBarDataGridView1);
            this.sysDotNetBarDataGridView1.Dock = DockStyle.Fill;
            this.sysDotNetBarDataGridView1.Name = "sysDotNetBarDataGridView1";
            this.sysDotNetBarDataGridView1.CellClick += new DataGridViewCellEventHandler(this.sysDotNetBarDataGridView1_CellClick);
            this.sysDotNetBarDataGridView1.Click += new System.EventHandler(this.dataGridViewForTabuler_Click);
            this.sysPageNavigatorTabularView.Dock = DockStyle.Fill;
            this.sysPageNavigatorTabularView.Name = "sysPageNavigatorTabularView";
            // 
            // Hex tab
            // 
            this.superTabControlPanel1.Controls.Add(this.HexViewPnl);
            this.HexViewPnl.Dock = DockStyle.Fill;
            this.HexViewPnl.Controls.Add(this.tlpForHexView);
            this.tlpForHexView.Dock = DockStyle.Fill;
            this.tlpForHexView.ColumnCount = 1;
            this.tlpForHexView.RowCount = 3;
            this.tlpForHexView.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tlpForHexView.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpForHexView.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tlpForHexView.Controls.Add(this.pnlForHexMenu, 0, 0);
            this.tlpForHexView.Controls.Add(this.tlpHexControls, 0, 1);
            this.tlpForHexView.Controls.Add(this.tlpHexPageNavigation, 0, 2);
            this.pnlForHexMenu.Dock = DockStyle.Fill;
            this.pnlForHexMenu.Controls.Add(this.tableLayoutPanel2);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.menuStrip1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlForRecordIteration, 1, 0);
            this.menuStrip1.Dock = DockStyle.Fill;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.Export_HexMenuItem });
            this.Export_HexMenuItem.Text = "Export";
            this.Export_HexMenuItem.Click += new System.EventHandler(this.btnExportHex_Click);
            this.pnlForRecordIteration.Dock = DockStyle.Fill;
            this.pnlForRecordIteration.Controls.Add(this.btnNextPageRecord);
            this.pnlForRecordIteration.Controls.Add(this.btnNextRecords);
            this.pnlForRecordIteration.Controls.Add(this.btnPrevRecords);
            this.pnlForRecordIteration.Controls.Add(this.btnPrevPageRecords);
            this.pnlForRecordIteration.Controls.Add(this.combBoxRecordTypes);
            this.combBoxRecordTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combBoxRecordTypes.Dock = DockStyle.Left;
            this.combBoxRecordTypes.Width = 140;
            this.combBoxRecordTypes.SelectedIndexChanged += new System.EventHandler(this.combBoxRecordTypes_SelectedIndexChanged);
            this.btnPrevPageRecords.Text = "<<";
            this.btnPrevPageRecords.Dock = DockStyle.Left;
            this.btnPrevPageRecords.Width = 36;
            this.btnPrevPageRecords.Click += new System.EventHandler(this.btnPrevPageRecords_Click);
            this.btnPrevRecords.Text = "<";
            this.btnPrevRecords.Dock = DockStyle.Left;
            this.btnPrevRecords.Width = 36;
            this.btnPrevRecords.Click += new System.EventHandler(this.btnPrevRecords_Click);
            this.btnNextRecords.Text = ">";
            this.btnNextRecords.Dock = DockStyle.Left;
            this.btnNextRecords.Width = 36;
            this.btnNextRecords.Click += new System.EventHandler(this.btnNextRecords_Click);
            this.btnNextPageRecord.Text = ">>";
            this.btnNextPageRecord.Dock = DockStyle.Left;
            this.btnNextPageRecord.Width = 36;
            this.btnNextPageRecord.Click += new System.EventHandler(this.btnNextPageRecord_Click);
            this.tlpHexControls.Dock = DockStyle.Fill;
            this.tlpHexControls.ColumnCount = 2;
            this.tlpHexControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpHexControls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tlpHexControls.Controls.Add(this.pnlForHexControl, 0, 0);
            this.tlpHexControls.Controls.Add(this.panel1, 1, 0);
            this.pnlForHexControl.Dock = DockStyle.Fill;
            this.pnlForHexControl.Controls.Add(this.hexView1);
            this.hexView1.Dock = DockStyle.Fill;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.panel2);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 112;
            this.panel2.Controls.Add(this.pnlNormalCode);
            this.panel2.Controls.Add(this.pnlDeletedCode);
            this.panel2.Controls.Add(this.pnlSecuredCode);
            this.panel2.Controls.Add(this.pbUnAllocated);
            this.panel2.Controls.Add(this.lbl_legendsActive);
            this.panel2.Controls.Add(this.lbl_legendsDeleted);
            this.panel2.Controls.Add(this.lbl_legendsSecured);
            this.panel2.Controls.Add(this.lbl_legendsUnallocated);
            this.pnlNormalCode.SetBounds(6, 6, 18, 18);
            this.pnlNormalCode.Controls.Add(this.pbNormalCode);
            this.pbNormalCode.Dock = DockStyle.Fill;
            this.pbNormalCode.BackColor = Color.LightGreen;
            this.lbl_legendsActive.SetBounds(30, 6, 96, 18);
            this.lbl_legendsActive.Text = "Active";
            this.pnlDeletedCode.SetBounds(6, 32, 18, 18);
            this.pnlDeletedCode.Controls.Add(this.pbDeletedCode);
            this.pbDeletedCode.Dock = DockStyle.Fill;
            this.pbDeletedCode.BackColor = Color.LightCoral;
            this.lbl_legendsDeleted.SetBounds(30, 32, 96, 18);
            this.lbl_legendsDeleted.Text = "Deleted";
            this.pnlSecuredCode.SetBounds(6, 58, 18, 18);
            this.pnlSecuredCode.Controls.Add(this.pbSecuredCode);
            this.pbSecuredCode.Dock = DockStyle.Fill;
            this.pbSecuredCode.BackColor = Color.Khaki;
            this.lbl_legendsSecured.SetBounds(30, 58, 96, 18);
            this.lbl_legendsSecured.Text = "Secure deleted";
            this.pbUnAllocated.SetBounds(6, 84, 18, 18);
            this.pbUnAllocated.BackColor = Color.LightGray;
            this.lbl_legendsUnallocated.SetBounds(30, 84, 96, 18);
            this.lbl_legendsUnallocated.Text = "Unallocated";
            this.tlpHexPageNavigation.Dock = DockStyle.Fill;
            this.tlpHexPageNavigation.ColumnCount = 1;
            this.tlpHexPageNavigation.Controls.Add(this.PageNaviagatorHexView, 0, 0);
            this.PageNaviagatorHexView.Dock = DockStyle.Fill;
            this.PageNaviagatorHexView.Name = "PageNaviagatorHexView";
            this.PageNaviagatorHexView.KeyDown += new KeyEventHandler(this.PageNaviagatorHexView_KeyDown);
            // 
            // Property tab
            // 
            this.superTabControlPanel2.Controls.Add(this.PropertiesPnl);
            this.PropertiesPnl.Dock = DockStyle.Fill;
            this.PropertiesPnl.Controls.Add(this.tlpForProperty);
            this.tlpForProperty.Dock = DockStyle.Fill;
            this.tlpForProperty.ColumnCount = 1;
            this.tlpForProperty.RowCount = 2;
            this.tlpForProperty.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tlpForProperty.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpForProperty.Controls.Add(this.pnlHeaderProperties, 0, 0);
            this.tlpForProperty.Controls.Add(this.propertyGrid1, 0, 1);
            this.pnlHeaderProperties.Dock = DockStyle.Fill;
            this.pnlHeaderProperties.Controls.Add(this.btnExportProperties);
            this.btnExportProperties.Text = "Export";
            this.btnExportProperties.Dock = DockStyle.Right;
            this.btnExportProperties.Width = 70;
            this.btnExportProperties.Click += new System.EventHandler(this.btnExportProperties_Click);
            this.btnExportProperties.MouseHover += new System.EventHandler(this.btnExportProperties_MouseHover);
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // Deleted tab
            // 
            this.superTabControlPanel3.Controls.Add(this.DeletedPnl);
            this.DeletedPnl.Dock = DockStyle.Fill;
            this.DeletedPnl.Controls.Add(this.tlpDeletedTab);
            this.tlpDeletedTab.Dock = DockStyle.Fill;
            this.tlpDeletedTab.ColumnCount = 1;
            this.tlpDeletedTab.RowCount = 2;
            this.tlpDeletedTab.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tlpDeletedTab.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpDeletedTab.Controls.Add(this.pnlDeletedTabRow, 0, 0);
            this.tlpDeletedTab.Controls.Add(this.pnlForTreeListView, 0, 1);
            this.pnlDeletedTabRow.Dock = DockStyle.Fill;
            this.pnlDeletedTabRow.Controls.Add(this.panel3);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.btnExportDeletePDF);
            this.panel3.Controls.Add(this.btnExportDeleteCSV);
            this.btnExportDeleteCSV.Text = "CSV";
            this.btnExportDeleteCSV.Dock = DockStyle.Right;
            this.btnExportDeleteCSV.Width = 60;
            this.btnExportDeleteCSV.Click += new System.EventHandler(this.btnExportDeleteCSV_Click);
            this.btnExportDeletePDF.Text = "PDF";
            this.btnExportDeletePDF.Dock = DockStyle.Right;
            this.btnExportDeletePDF.Width = 60;
            this.btnExportDeletePDF.Click += new System.EventHandler(this.btnExportDeletePDF_Click);
            this.pnlForTreeListView.Dock = DockStyle.Fill;
            this.superTabControlPanel4.Controls.Add(this.SecuredDeletePnl);
            this.SecuredDeletePnl.Dock = DockStyle.Fill;
            // 
            // Search tab
            // 
            this.superTabControlPanel5.Controls.Add(this.pnlSearchResultView);
            this.pnlSearchResultView.Dock = DockStyle.Fill;
            this.pnlSearchResultView.Controls.Add(this.tableLayoutPanel1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlSearchResultTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlForSearchTreeList, 0, 1);
            this.pnlSearchResultTop.Dock = DockStyle.Fill;
            this.pnlSearchResultTop.Controls.Add(this.btnExportSearchPDF);
            this.pnlSearchResultTop.Controls.Add(this.btnExportSearchCSV);
            this.pnlSearchResultTop.Controls.Add(this.btnBack);
            this.btnBack.Text = "Back";
            this.btnBack.Dock = DockStyle.Left;
            this.btnBack.Width = 60;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnExportSearchCSV.Text = "CSV";
            this.btnExportSearchCSV.Dock = DockStyle.Right;
            this.btnExportSearchCSV.Width = 60;
            this.btnExportSearchCSV.Click += new System.EventHandler(this.btnExportSearchCSV_Click);
            this.btnExportSearchPDF.Text = "PDF";
            this.btnExportSearchPDF.Dock = DockStyle.Right;
            this.btnExportSearchPDF.Width = 60;
            this.btnExportSearchPDF.Click += new System.EventHandler(this.btnExportSearchPDF_Click);
            this.pnlForSearchTreeList.Dock = DockStyle.Fill;
            this.pnlForSearchTreeList.Controls.Add(this.dataGridViewForSearch);
            this.dataGridViewForSearch.Dock = DockStyle.Fill;
            this.dataGridViewForSearch.AllowUserToAddRows = false;
            this.dataGridViewForSearch.RowHeadersVisible = false;
            this.dataGridViewForSearch.BackgroundColor = Color.White;
            this.dataGridViewForSearch.Name = "dataGridViewForSearch";
            // The tick column comes first; the result's columns follow it when bound.
            this.chbxColumnSearch.Width = 30;
            this.dataGridViewForSearch.Columns.Add(this.chbxColumnSearch);
            // After the box has toggled, as a click on its content does.
            this.dataGridViewForSearch.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewForSearch_CellClick);
            // 
            // SQL editor tab
            // 
            this.QueryControlPnl.Controls.Add(this.tlpQueryEditor);
            this.tlpQueryEditor.Dock = DockStyle.Fill;
            this.tlpQueryEditor.ColumnCount = 1;
            this.tlpQueryEditor.RowCount = 3;
            this.tlpQueryEditor.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tlpQueryEditor.RowStyles.Add(new RowStyle(SizeType.Absolute, 140F));
            this.tlpQueryEditor.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpQueryEditor.Controls.Add(this.pnlQueryMenuItems, 0, 0);
            this.tlpQueryEditor.Controls.Add(this.QueryTabControl, 0, 1);
            this.tlpQueryEditor.Controls.Add(this.pnlQueryResult, 0, 2);
            this.pnlQueryMenuItems.Dock = DockStyle.Fill;
            this.pnlQueryMenuItems.Controls.Add(this.QueryMenuStrip);
            this.QueryMenuStrip.Dock = DockStyle.Fill;
            this.QueryMenuStrip.Items.AddRange(new ToolStripItem[] { this.ExcuteMenuItem, this.AddQueryMenuItem, this.SaveQueryMenuItem, this.OpenQueryMenuItems });
            this.ExcuteMenuItem.Text = "Execute";
            this.ExcuteMenuItem.Click += new System.EventHandler(this.ExcuteMenuItem_Click);
            this.AddQueryMenuItem.Text = "Add query";
            this.AddQueryMenuItem.Click += new System.EventHandler(this.AddQueryMenuItem_Click);
            this.SaveQueryMenuItem.Text = "Save query";
            this.SaveQueryMenuItem.Click += new System.EventHandler(this.SaveQueryMenuItem_Click);
            this.OpenQueryMenuItems.Text = "Open query";
            this.OpenQueryMenuItems.Click += new System.EventHandler(this.OpenQueryMenuItems_Click);
            this.QueryTabControl.Dock = DockStyle.Fill;
            this.QueryTabControl.Name = "QueryTabControl";
            this.QueryTabControl.Controls.Add(this.superTabControlPanel6);
            this.QueryTabItem.AttachedControl = this.superTabControlPanel6;
            this.QueryTabItem.Text = "Query";
            this.QueryTabControl.Tabs.AddRange(new BaseItem[] { this.QueryTabItem });
            this.QueryTabControl.SelectedTabChanged += new System.EventHandler<SuperTabStripSelectedTabChangedEventArgs>(this.QueryTabControl_SelectedTabChanged);
            this.superTabControlPanel6.Controls.Add(this.queryEditorCntrl1);
            this.queryEditorCntrl1.Dock = DockStyle.Fill;
            this.pnlQueryResult.Dock = DockStyle.Fill;
            this.pnlQueryResult.Controls.Add(this.tlpQueryResult);
            this.tlpQueryResult.Dock = DockStyle.Fill;
            this.tlpQueryResult.ColumnCount = 1;
            this.tlpQueryResult.RowCount = 2;
            this.tlpQueryResult.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpQueryResult.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpQueryResult.Controls.Add(this.pnlForResultGridMenuItems, 0, 0);
            this.tlpQueryResult.Controls.Add(this.panel5, 0, 1);
            this.pnlForResultGridMenuItems.Dock = DockStyle.Fill;
            this.pnlForResultGridMenuItems.Controls.Add(this.lblResultGrid);
            this.pnlForResultGridMenuItems.Controls.Add(this.btnCSV);
            this.pnlForResultGridMenuItems.Controls.Add(this.btnPDF);
            this.lblResultGrid.Text = "Query result";
            this.lblResultGrid.Dock = DockStyle.Fill;
            this.lblResultGrid.TextAlign = ContentAlignment.MiddleLeft;
            this.btnCSV.Text = "CSV";
            this.btnCSV.Dock = DockStyle.Right;
            this.btnCSV.Width = 60;
            this.btnCSV.Click += new System.EventHandler(this.btnCSV_Click);
            this.btnPDF.Text = "PDF";
            this.btnPDF.Dock = DockStyle.Right;
            this.btnPDF.Width = 60;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Controls.Add(this.sysDataGridSQLite1);
            this.sysDataGridSQLite1.Dock = DockStyle.Fill;
            this.sysDataGridSQLite1.Name = "sysDataGridSQLite1";
            this.sysDataGridSQLite1.event_LoadVirtulRow_Gridview += new SysDataGridSQLite.SysDataGridSQLite.LoadVirtulRowDelegate(this.sysDataGridSQLite1_event_LoadVirtulRow_Gridview);
            this.sysDataGridSQLite1.CellClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs>(this.sysDataGridSQLite1_CellClick);
            this.sysDataGridSQLite1.CellDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs>(this.sysDataGridSQLite1_CellDoubleClick);
            // 
            // SysTabView
            // 
            this.Controls.Add(this.tlpMain);
            this.Name = "SysTabView";
            this.Size = new Size(800, 500);
            this.Load += new System.EventHandler(this.TabView_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
