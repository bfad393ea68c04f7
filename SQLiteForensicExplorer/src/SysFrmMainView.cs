using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer
{
    /// <summary>
    /// The main window: the case tree on the left, the tabs on the right and the record view
    /// below them. It places the views that Navigator hands to OnUpdateUI, and shows dialogs
    /// modally.
    /// </summary>
    public partial class SysFrmMainView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Navigator m_objNavigator = null;
        private readonly SysFrmMainViewPresenter m_objSysFrmMainViewPresenter = null;

        public SysFrmMainView()
        {
            InitializeComponent();
        }

        public SysFrmMainView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
            : this()
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objSysFrmMainViewPresenter = new SysFrmMainViewPresenter(p_objViewDTO, p_objNavigator, this);
            m_objNavigator.OnUpdateUI += new Navigator.updateUI(m_objNavigator_OnUpdateUI);
            recordView1.InitializeCommonObjects(p_objViewDTO, p_objNavigator);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            splitContainerMain.SplitterDistance = 280;
            // The record panel, shown when a record is chosen, keeps the lower third.
            splitContainerForTabs.Panel2Collapsed = false;
            splitContainerForTabs.SplitterDistance = splitContainerForTabs.Height * 2 / 3;
            splitContainerForTabs.Panel2Collapsed = true;
            if (m_objSysFrmMainViewPresenter != null)
            {
                m_objSysFrmMainViewPresenter.NavigateToSysTreeView();
                m_objSysFrmMainViewPresenter.NavigateToSysTabView();
                m_objNavigator.NavigateTo(ViewNames.SysTreeListView, Manager.Instance, m_objViewDTO);
            }
        }

        #region Views

        /// <summary> Docks a view into a panel, in front of the views already there. </summary>
        private static void Place(Control p_objPanel, Control p_objView)
        {
            p_objView.Dock = DockStyle.Fill;
            if (!p_objPanel.Controls.Contains(p_objView))
                p_objPanel.Controls.Add(p_objView);
            p_objView.Visible = true;
            p_objView.BringToFront();
        }

        private void m_objNavigator_OnUpdateUI(ViewNames p_objView, object p_objViewObject)
        {
            try
            {
                switch (p_objView)
                {
                    case ViewNames.SysTreeView:
                    case ViewNames.SysSearchTreeView:
                        Place(pnlTree, (Control)p_objViewObject);
                        break;
                    case ViewNames.SysTabView:
                        Place(pnlTabs, (Control)p_objViewObject);
                        break;
                    case ViewNames.SysHomeOverView:
                        // In place of the tabs, the case's databases with their tables' counts.
                        Place(pnlTabs, (Control)p_objViewObject);
                        ((SysHomeOverView)p_objViewObject).ShowDatabases(System.Linq.Enumerable.Distinct(Manager.Instance.m_objSrcFileInfoDict.Values));
                        break;
                    case ViewNames.SysTreeListView:
                        Place(((SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView)).pnlForTreeListView, (Control)p_objViewObject);
                        break;
                    case ViewNames.SysGridView:
                        // The records at a clicked hex position, in the record panel.
                        Place(splitContainerForTabs.Panel2, (Control)p_objViewObject);
                        ((SysGridView)p_objViewObject).ShowRecords();
                        splitContainerForTabs.Panel2Collapsed = false;
                        break;
                    case ViewNames.ExportProgressView:
                        m_objSysFrmMainViewPresenter.LoadExportProgress(p_objViewObject);
                        break;
                    case ViewNames.SysAddFileDirectView:
                        // Without a case, the database goes into the fixed case initReading uses.
                        // Each dialog is disposed once closed; left to the finalizer, it would be
                        // disposed on another thread while it still names this form its owner.
                        using (Form l_objAddFile = (Form)p_objViewObject)
                            if (l_objAddFile.ShowDialog(this) == DialogResult.OK)
                                m_objSysFrmMainViewPresenter.initReading(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);
                        break;
                    case ViewNames.SysFrmAddFile:
                        // Into the open case.
                        using (Form l_objAddFile = (Form)p_objViewObject)
                            if (l_objAddFile.ShowDialog(this) == DialogResult.OK)
                                Manager.Instance.SetReader(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);
                        break;
                    default:
                        Form l_objDialog = p_objViewObject as Form;
                        if (l_objDialog != null)
                        {
                            l_objDialog.ShowDialog(this);
                            // The Navigator's cached dialogs are shown again; the others are built anew.
                            if (m_objNavigator.GetViewObject(p_objView) != l_objDialog)
                                l_objDialog.Dispose();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmMainView", "m_objNavigator_OnUpdateUI", ex);
            }
        }

        #endregion

        #region Menu

        private void mnuCreateCase_Click(object sender, EventArgs e)
        {
            m_objSysFrmMainViewPresenter.NavigateToCreateCaseView();
        }

        private void mnuOpenCase_Click(object sender, EventArgs e)
        {
            m_objSysFrmMainViewPresenter.NavigateToSysOpenCaseView();
        }

        private void mnuAddFileToCase_Click(object sender, EventArgs e)
        {
            SysTreeView l_objTreeView = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
            l_objTreeView.m_objSysTreeViewPresenter.NavigateToAddFileView();
        }

        private void mnuOverview_Click(object sender, EventArgs e)
        {
            m_objNavigator.NavigateTo(ViewNames.SysHomeOverView, Manager.Instance, m_objViewDTO);
        }

        private void mnuAddFile_Click(object sender, EventArgs e)
        {
            m_objSysFrmMainViewPresenter.NavigateToAddFileView();
        }

        /// <summary>
        /// Puts the search tree in place of the case tree and the search tab in place of the
        /// table tabs (the reverse of the tab view's Back), then searches the case's indexes.
        /// </summary>
        private void mnuSearch_Click(object sender, EventArgs e)
        {
            if (txtSearch.Text.Trim().Length > 0)
            {
                Manager.Instance.ClearSearchInfo();
                m_objSysFrmMainViewPresenter.NavigateToSysSearchTreeView();
                SysTabView l_objTabView = (SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView);
                l_objTabView.setTabVisibility(false);
                l_objTabView.SearchTabItem.Visible = true;
                l_objTabView.dataGridViewForSearch.DataSource = null;
                m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = true;
                Manager.Instance.ShowTabControls(TabNames.SearchResultTab);
                m_objSysFrmMainViewPresenter.SearchKeyWord(txtSearch.Text.Trim());
            }
        }

        /// <summary>
        /// Exports the tables checked in the tree: the options dialog, then the tables one by one
        /// on a worker while the progress window shows.
        /// </summary>
        private void mnuExportTables_Click(object sender, EventArgs e)
        {
            if (m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected)
            {
                ExportCheckedSearchTables();
                return;
            }
            if (pnlTabs.Controls.Count > 0 && pnlTabs.Controls[0] is SysHomeOverView)
            {
                // The overview's ticked databases' table counts, in one file.
                if (ChooseExportOptions(m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Count))
                    ((SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView)).ExportHomeStatisticsRecords();
                return;
            }
            m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList.Clear();
            Manager.Instance.GetSelectedTablesFormTree();
            if (!ChooseExportOptions(m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList.Count))
                return;
            System.Collections.ArrayList l_objTables = new System.Collections.ArrayList(m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList);
            System.ComponentModel.BackgroundWorker l_objWorker = new System.ComponentModel.BackgroundWorker();
            l_objWorker.DoWork += (s, a) => m_objSysFrmMainViewPresenter.ExportSelectedTables(l_objTables);
            l_objWorker.RunWorkerCompleted += (s, a) => Manager.Instance.exportCompleted();
            l_objWorker.RunWorkerAsync();
            m_objNavigator.NavigateTo(ViewNames.ExportProgressView, Manager.Instance, m_objViewDTO);
        }

        /// <summary>
        /// With the search tree shown, exports the hit records of the tables checked there, a file
        /// a table, as the active records of one entry.
        /// </summary>
        private void ExportCheckedSearchTables()
        {
            m_objViewDTO.m_objSysSearchTreeViewDTO.m_objDicRecords.Clear();
            Manager.Instance.GetSelectedTablesFromSearchTree();
            if (!ChooseExportOptions(m_objViewDTO.m_objSysSearchTreeViewDTO.m_objDicRecords.Count))
                return;
            var l_objRecords = new System.Collections.Generic.Dictionary<string, System.Collections.ArrayList>();
            l_objRecords.Add(string.Empty, new System.Collections.ArrayList { new System.Collections.Generic.Dictionary<string, ViewDTO.RecordList>(m_objViewDTO.m_objSysSearchTreeViewDTO.m_objDicRecords), new System.Collections.Generic.Dictionary<string, ViewDTO.RecordList>() });
            m_objSysFrmMainViewPresenter.ExportSelectedTables(l_objRecords);
        }

        /// <summary>
        /// Warns when no table is checked; otherwise shows the export options and tells whether
        /// they were accepted.
        /// </summary>
        private bool ChooseExportOptions(int p_iCheckedTables)
        {
            if (p_iCheckedTables == 0)
            {
                m_objSysFrmMainViewPresenter.ShowMessage(MessageClass.f_ClassResourceManager.GetString("EXPORT_WARNING", ResourceMapper.APP_LANGUAGE));
                return false;
            }
            using (ContextExport l_objOptions = new ContextExport(m_objViewDTO, true))
                return l_objOptions.ShowDialog(this) == DialogResult.OK;
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
