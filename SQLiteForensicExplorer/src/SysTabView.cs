/*
 * Hosts a set of tab pages (tabular, hex, property, deleted, secured-delete, search and query) and
 * connects the hex viewer to page navigation and record highlighting. The parameterless
 * constructor builds the controls, registers the page navigator and hex viewer handlers, fills
 * three lists of highlight colours and creates empty lookup tables and the previous-page worker.
 * The three-argument constructor chains to it and then hands over the view DTO, navigator and
 * manager. The hex viewer's next and previous buttons become PageNextInfo requests that carry the
 * tree node type read from the view DTO, so that DTO must be set before those buttons are used.
 * Raising OnHexViewOFPage first highlights the records of the given page, then calls any handlers
 * added later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using HexViewer;
using FileItems;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;
using FileTypeIdentifier;
using SQLiteForensicExplorer.Model;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        /// <summary>
        /// Not created by either constructor, so it stays null until other code assigns it.
        /// </summary>
        ArrayList m_CurrentTablePageList = null;
        /// <summary>
        /// Keyed by an unsigned 64-bit value and created empty in the constructor, so later code
        /// can add to it without a null check.
        /// </summary>
        Dictionary<UInt64, RecordLengInfo> m_recordLengInfoList = null;
        SQLiteForensicExplorer.Presenter.SysTabViewPresenter m_objSysTabViewPresenter = null;
        // dk, dl and dm hold the handlers of the three events; the tab code raises them directly.
        private SelectedTabName dk;
        private SelectedRecordInfo dl;
        private HexViewOFPage dm;
        /// <summary>
        /// The events use explicit add and remove accessors over the private delegate fields, so
        /// subscribers are combined into dk, dl and dm with the usual multicast += and -=.
        /// </summary>
        public event SelectedTabName OnSelectedTab { add { dk += value; } remove { dk -= value; } }
        public event SelectedRecordInfo OnSelectedRecordInfo { add { dl += value; } remove { dl -= value; } }
        public event HexViewOFPage OnHexViewOFPage { add { dm += value; } remove { dm -= value; } }
        /// <summary>
        /// Both check boxes are created when the field is initialised, before the constructor body
        /// runs, while colCheckBox starts as null.
        /// </summary>
        public CheckBox chBoxTabuler = new CheckBox();
        public CheckBox chBoxSearch = new CheckBox();
        public DataGridViewCheckBoxColumn colCheckBox = null;
        SysWaitProgressView m_objSysWaitProgressView = null;
        PageInfo m_objUnAllocatedPageInfo = null;

        /// <summary>
        /// Not created by either constructor; it stays null until other code fills it.
        /// </summary>
        Dictionary<string, int> m_ColumnNameAndColIndex = null;
        ViewDTO m_objViewDTO = null;
        Navigator m_objNavigator = null;
        Manager m_objManager = null;

        PagePropertiesInfo m_objPageInfo = null;

        /// <summary>
        /// Each of these three lists is filled once in the constructor with three colour strings,
        /// written as a hash sign followed by six hex digits.
        /// </summary>
        ArrayList m_objDeleteColorList = null;
        ArrayList m_objNormalColorList = null;
        ArrayList m_objSecuredColorList = null;

        Dictionary<string, ArrayList> m_objDicOffestList = null;
        /// <summary>
        /// Keyed by an int and created empty in the constructor, so lookups on a fresh view find
        /// nothing rather than failing on null.
        /// </summary>
        Dictionary<int, List<RecordHighlightInfo>> m_objRecordHighLightInfoList = null;


        /// <summary>
        /// The property menu item is the default selection until other code changes it.
        /// </summary>
        SelectedMenuItem objSelectedMenuItem = SelectedMenuItem.PROPERTY;

        BackgroundWorker m_objBgForPrevPage = null;
        /// <summary>
        /// All three counters start at zero, and the constructor does not set them again.
        /// </summary>
        int m_DeletedRecordPos = 0;
        int m_NormalRecordPos = 0;
        int m_SecuredRecordPos = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        internal DevComponents.DotNetBar.SuperTabItem HexViewTabItem;
        public DevComponents.DotNetBar.SuperTabItem PropertyTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem SecureDeleteTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        internal DevComponents.DotNetBar.SuperTabItem DeletedTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private System.Windows.Forms.Panel HexViewPnl;
        private System.Windows.Forms.Panel PropertiesPnl;
        private System.Windows.Forms.Panel SecuredDeletePnl;
        internal DevComponents.DotNetBar.SuperTabItem TabularTabItem;
        internal System.Windows.Forms.Panel TabularPnl;
        private System.Windows.Forms.TableLayoutPanel tlpForTabular;
        private SysPageNaviagatorView sysPageNavigatorTabularView;
        internal System.Windows.Forms.Panel pnlForGridView;
        private System.Windows.Forms.TableLayoutPanel tlpForHexView;
        private System.Windows.Forms.TableLayoutPanel tlpForProperty;
        public System.Windows.Forms.PropertyGrid propertyGrid1;
        public System.Windows.Forms.Panel DeletedPnl;
        private System.Windows.Forms.Panel pnlDeletedTabRow;
        public System.Windows.Forms.TableLayoutPanel tlpDeletedTab;
        public System.Windows.Forms.Panel pnlForTreeListView;
        public DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel5;
        public System.Windows.Forms.Panel pnlSearchResultView;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlSearchResultTop;
        public System.Windows.Forms.Panel pnlForSearchTreeList;
        public DevComponents.DotNetBar.SuperTabItem SearchTabItem;
        private DevComponents.DotNetBar.ButtonX btnBack;
        internal DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewForSearch;
        private System.Windows.Forms.TableLayoutPanel tlpHeaderTabelTab;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tlpHexControls;
        internal System.Windows.Forms.Panel pnlForHexControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_legendsUnallocated;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pbUnAllocated;
        private System.Windows.Forms.Label lbl_legendsSecured;
        private System.Windows.Forms.Label lbl_legendsActive;
        private System.Windows.Forms.Label lbl_legendsDeleted;
        private System.Windows.Forms.Panel pnlSecuredCode;
        private System.Windows.Forms.PictureBox pbSecuredCode;
        private System.Windows.Forms.Panel pnlNormalCode;
        private System.Windows.Forms.PictureBox pbNormalCode;
        private System.Windows.Forms.Panel pnlDeletedCode;
        private System.Windows.Forms.PictureBox pbDeletedCode;
        private SysPageNaviagatorView PageNaviagatorHexView;
        private System.Windows.Forms.TableLayoutPanel tlpHexPageNavigation;
        private System.Windows.Forms.Panel pnlHeaderProperties;
        internal DevComponents.DotNetBar.ButtonX btnExportProperties;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chbxColumnSearch;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        public HexViewer.HexView hexView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel pnlForHexMenu;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Export_HexMenuItem;
        private System.Windows.Forms.Panel pnlForRecordIteration;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx combBoxRecordTypes;
        private DevComponents.DotNetBar.ButtonX btnNextRecords;
        private DevComponents.DotNetBar.ButtonX btnPrevRecords;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnExportDeletePDF;
        private System.Windows.Forms.Button btnExportDeleteCSV;
        private System.Windows.Forms.Button btnExportSearchPDF;
        private System.Windows.Forms.Button btnExportSearchCSV;
        internal System.Windows.Forms.Button btnExportTabulerPDF;
        internal System.Windows.Forms.Button btnExportTabulerCSV;
        internal SQLiteForensicExplorer.View.SysDotNetBarDataGridView sysDotNetBarDataGridView1;
        private DevComponents.DotNetBar.SuperTabControlPanel QueryControlPnl;
        private DevComponents.DotNetBar.SuperTabItem QueryEditorTabItem;
        private System.Windows.Forms.Panel pnlQueryResult;
        private System.Windows.Forms.TableLayoutPanel tlpQueryEditor;
        private System.Windows.Forms.Panel pnlQueryMenuItems;
        private System.Windows.Forms.MenuStrip QueryMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ExcuteMenuItem;
        private System.Windows.Forms.TableLayoutPanel tlpQueryResult;
        private DevComponents.DotNetBar.SuperTabItem ResultGridTabItem;
        private System.Windows.Forms.Panel pnlForResultGridMenuItems;
        internal System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Label lblResultGrid;
        internal System.Windows.Forms.Button btnCSV;
        private SysDataGridSQLite.SysDataGridSQLite sysDataGridSQLite1;
        private DevComponents.DotNetBar.SuperTabControl QueryTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel6;
        private DevComponents.DotNetBar.SuperTabItem QueryTabItem;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolStripMenuItem AddQueryMenuItem;
        private SQLiteForensicExplorer.View.QueryEditorCntrl queryEditorCntrl1;
        private System.Windows.Forms.ToolStripMenuItem SaveQueryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenQueryMenuItems;
        private DevComponents.DotNetBar.ButtonX btnPrevPageRecords;
        private DevComponents.DotNetBar.ButtonX btnNextPageRecord;

        #region constructor

        /// <summary>
        /// This constructor sets no view DTO, navigator or manager and registers no manager events.
        /// It also creates the background worker for the previous page.
        /// </summary>
        public SysTabView()
        {
            // hexView1 and the navigator views have no field initialisers, so InitializeComponent
            // must assign them before the registrations below dereference them.
            InitializeComponent();
            this.RegisterPageNavigatorEvents();
            this.RegisterHexViewEvents();
            this.m_objPageInfo = new PagePropertiesInfo();
            this.m_objDeleteColorList = new ArrayList();
            // Each colour list is created just before it is filled, so every list holds exactly
            // three entries once the constructor finishes.
            this.AddDeletedRecordsColors(this.m_objDeleteColorList);


            this.m_objNormalColorList = new ArrayList();
            this.AddNormalRecordsColors(this.m_objNormalColorList);

            this.m_objSecuredColorList = new ArrayList();
            this.AddSecuredRecordsColors(this.m_objSecuredColorList);

            this.m_objDicOffestList = new Dictionary<string, ArrayList>();

            this.m_objRecordHighLightInfoList = new Dictionary<int, List<RecordHighlightInfo>>();

            this.m_recordLengInfoList = new Dictionary<ulong, RecordLengInfo>();
            // The worker's handlers are attached once, here. BackgroundWorker throws if
            // RunWorkerAsync is called while it is still busy, so only one previous-page load can
            // run at a time.
            this.m_objBgForPrevPage = new BackgroundWorker();
            this.m_objBgForPrevPage.DoWork += new DoWorkEventHandler(objBgForPrevPage_DoWork);
            this.m_objBgForPrevPage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBgForPrevPage_RunWorkerCompleted);
        }

        private void RegisterHexViewEvents()
        {
            // Three hex viewer notifications are wired here: cursor position, the next button and
            // the previous button.
            this.hexView1.sysHexViewer1.OnGetPosition += new HexViewer.SysHexViewer.GetPosition(sysHexViewer1_OnGetPosition);
            this.hexView1.OnNextButtonClicked += new HexViewer.HexView.NextButtonClicked(hexView1_OnNextButtonClicked);
            this.hexView1.OnPreviousButtonClicked += new HexViewer.HexView.PreviousButtonClicked(hexView1_OnPreviousButtonClicked);
          
            // The view subscribes to its own event inside the constructor, before any outside code
            // can add a handler. Because multicast delegates run in subscription order,
            // highlighting always happens before any later subscriber's handler.
            this.OnHexViewOFPage +=new HexViewOFPage(SysTabView_OnHexViewOFPage);
        }

        /// <summary>
        /// Passes the page number reduced by one, so for a page number of 3 the table is
        /// highlighted for page 2.
        /// </summary>
        void SysTabView_OnHexViewOFPage(DataTable p_objDatabaseTable, int p_iPageNo)
        {
            try
            {
                // A null table skips highlighting. Any exception is logged and not rethrown, so a
                // bad page does not stop the remaining subscribers from running.
                if (p_objDatabaseTable != null)
                    HighLightsRecordsFromPage(p_objDatabaseTable, p_iPageNo - 1);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "SysTabView_OnHexViewOFPage", ex);
            }
        }

        /// <summary>
        /// Builds a request that carries only the node type of the selected tree node and sends it
        /// through the same path as the hex page navigator's previous action. A failure is logged
        /// rather than shown to the user.
        /// </summary>
        void hexView1_OnPreviousButtonClicked()
        {
            try
            {
                PageNextInfo objPageNextInfo = new PageNextInfo();
                // m_objViewDTO is null after the parameterless constructor, so this line needs a
                // view DTO to have been supplied first.
                objPageNextInfo.SelectedNodeType = this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType;
                PageNaviagatorHexView_OnLoadPrevView(objPageNextInfo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnPrevPage_Click", ex);
            }
        }

        /// <summary>
        /// Mirrors the previous-button handler and calls the navigator's next-view path. There is
        /// no try block here, so an exception, including one from an unset view DTO, reaches the
        /// caller.
        /// </summary>
        void hexView1_OnNextButtonClicked()
        {
            PageNextInfo objPageNextInfo = new PageNextInfo();
            objPageNextInfo.SelectedNodeType = this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType;
            PageNaviagatorHexView_OnLoadNextView(objPageNextInfo);
        }

        /// <summary>
        /// Adds three shades of red, from the strongest to the palest.
        /// </summary>
        private void AddDeletedRecordsColors(ArrayList p_objList)
        {
            p_objList.Add("#f54a4c");
            p_objList.Add("#f87b7c");
            p_objList.Add("#fbb6b7");
        }

        /// <summary>
        /// Adds three shades of green, from the strongest to the palest.
        /// </summary>
        private void AddNormalRecordsColors(ArrayList p_objList)
        {
            p_objList.Add("#62c544");
            p_objList.Add("#8fdd77");
            p_objList.Add("#c9fbb9");
        }

        /// <summary>
        /// Adds three shades of blue, from the strongest to the palest.
        /// </summary>
        private void AddSecuredRecordsColors(ArrayList p_objList)
        {
            p_objList.Add("#4daff3");
            p_objList.Add("#79c8fe");
            p_objList.Add("#bfe5fe");
        }

        /// <summary>
        /// The chained call means every collection, colour list and event registration already
        /// exists before InitializeCommonObjects receives the three objects.
        /// </summary>
        public SysTabView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
            : this()
        {
            // The parameterless constructor builds the controls, their events and the workers;
            // this adds the DTO, navigator and manager, the presenter and the manager events.
            this.InitializeCommonObjects(p_objViewDTO, p_objNavigator, p_objManager);
        }
        #endregion
    }
}
