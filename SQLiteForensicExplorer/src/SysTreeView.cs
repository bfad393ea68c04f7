/*
 * Fills and drives the case tree. The presenter reports each table it finds, and the view adds a
 * checkable node for it under the database's Tables node or its Journal node. Each node is tagged
 * with a record that carries the table, its file path and the database's ID info. A click on a
 * node copies that record into the shared ViewDTO selection, links the node's hex status to its
 * database's, tells the Manager, and makes the selected tab run its click again unless it is the
 * hex tab. Table events from another thread are replayed on the UI thread, and errors in both
 * handlers are logged, not rethrown.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using SQLiteForensicExplorer.Common;
using SQLiteReader;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer
{
    /// <summary>
    /// The case tree on the left: each database with its tables, its journal and its deleted
    /// records.
    /// </summary>
    public partial class SysTreeView : UserControl
    {
        /// <summary>
        /// Shared with the other views; the click handler writes the current selection into it.
        /// </summary>
        private readonly ViewDTO m_objViewDTO = null;
        /// <summary>
        /// Used to look up the tab view so a click can make its selected tab run again.
        /// </summary>
        private readonly Navigator m_objNavigator = null;
        private readonly Manager m_objManager = null;
        /// <summary>
        /// Holds the parent nodes (objParentNode, objSubParentNode, m_objJournalNode) that the
        /// table handler places found tables under.
        /// </summary>
        internal SysTreeViewPresenter m_objSysTreeViewPresenter = null;

        public SysTreeView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            // Must run first: the NodeClick subscription below needs TreeOfNodes, which this
            // creates.
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = p_objManager;
            // The presenter gets this view, and its TableFound event is wired right after it is
            // created.
            m_objSysTreeViewPresenter = new SysTreeViewPresenter(p_objViewDTO, p_objNavigator, this);
            m_objSysTreeViewPresenter.OnTableFound += new SysTreeViewPresenter.TableFound(m_objSysTreeViewPresenter_OnTableFound);
            TreeOfNodes.NodeClick += new TreeNodeMouseEventHandler(TreeOfNodes_NodeClick);
        }

        /// <summary>
        /// Makes the clicked node the selection the tabs read, with its database's page size
        /// and size, and shows it in the selected tab.
        /// </summary>
        private void TreeOfNodes_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            try
            {
                // A node whose Tag is null or not a NodeInfo is ignored, and the selection stays
                // as it was.
                NodeInfo l_objInfo = e.Node.Tag as NodeInfo;
                if (l_objInfo == null)
                    return;
                ViewDTO.SysTreeViewDTO l_objSelection = m_objViewDTO.m_objSysTreeViewDTO;
                // The old current node is kept as the last one before it is replaced.
                l_objSelection.m_objLastNodeInfo = l_objSelection.m_objCurrentNodeInfo;
                l_objSelection.m_objCurrentNodeInfo = l_objInfo;
                l_objSelection.m_NodeType = l_objInfo.NodeType;
                l_objSelection.m_strNodeID = l_objInfo.NodeId;
                l_objSelection.m_strNodeName = e.Node.Text;
                l_objSelection.m_objIdInfo = l_objInfo.m_objIDInfo;
                l_objSelection.m_objTable = l_objInfo.objTable;
                l_objSelection.m_DataBaseType = l_objInfo.NodeDatabaseType;
                l_objSelection.IsTreeViewFilled = true;

                // Each node keeps its own hex position; a table node shares its database's header.
                StatusInfo l_objDatabaseStatus = l_objInfo.m_objIDInfo == null ? null
                    : NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(l_objInfo.m_objIDInfo.DataBaseID);
                // Runs only for a node with an ID whose database has status info. The node gets
                // its own status entry and borrows the database's header info if it has none, and
                // the selection takes the page size and size from the database. Otherwise those
                // two values keep whatever the previous click left.
                if (!string.IsNullOrEmpty(l_objInfo.NodeId) && l_objDatabaseStatus != null)
                {
                    NodeStatusInfo.NodeStatusInfoInstance.AddNodeStatusInfo(l_objInfo.NodeId);
                    StatusInfo l_objStatus = NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(l_objInfo.NodeId);
                    if (l_objStatus.m_objDataBaseInfo == null)
                        l_objStatus.m_objDataBaseInfo = l_objDatabaseStatus.m_objDataBaseInfo;
                    // A header value that Convert cannot turn into an int throws here, and the
                    // catch below logs it.
                    l_objSelection.m_objDatabaseInfo.m_intDBPageSize = Convert.ToInt32(l_objDatabaseStatus.m_objDataBaseInfo.Page_Size);
                    l_objSelection.m_objDatabaseInfo.m_intDBSize = Convert.ToUInt64(l_objDatabaseStatus.m_objDataBaseInfo.Database_Size);
                }
                // Set on every click, even when the size lookup above was skipped.
                l_objSelection.m_objDatabaseInfo.m_strDataBaseName = l_objInfo.m_strFilePath;

                m_objManager.SetCurrentSelection(l_objInfo.m_strFilePath, e.Node.Text);
                SysTabView l_objTabView = (SysTabView)m_objNavigator.GetViewObject(Common.Enumerators.ViewNames.SysTabView);
                // Re-raises the selected tab's click so its handler runs for the new selection;
                // the hex tab is left alone, and nothing happens if the tab view or a selected tab
                // is missing.
                if (l_objTabView != null && l_objTabView.tabControl.SelectedTab != null && m_objViewDTO.m_objSysTabViewDTO.SelectedTabName != Common.Enumerators.TabNames.HexTab)
                    l_objTabView.tabControl.SelectedTab.RaiseClick();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeView", "TreeOfNodes_NodeClick", ex);
            }
        }

        /// <summary>
        /// Adds a found table under the current database's Tables node, or under its Journal
        /// node when the table was read from the journal given with the database.
        /// </summary>
        private void m_objSysTreeViewPresenter_OnTableFound(object p_objTable)
        {
            // Called on a worker thread, the handler queues itself on the UI thread with the same
            // table and returns at once, so the tree is only changed on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new SysTreeViewPresenter.TableFound(m_objSysTreeViewPresenter_OnTableFound), p_objTable);
                return;
            }
            try
            {
                // Anything other than a DatabaseTable throws here and is logged.
                DatabaseTable l_objTable = (DatabaseTable)p_objTable;
                // A journal table counts as one only for an SQLite reader; with any other reader
                // it goes under the Tables node.
                bool l_blIsJournal = l_objTable.m_objTableType == DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES
                    && m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType == Common.Enumerators.ReaderType.SQLITE;
                // A journal's table stored with a case is left out when this run has not scanned
                // its journal.
                if (l_blIsJournal && m_objSysTreeViewPresenter.m_objJournalNode == null)
                    return;
                // The file path comes from this parent, so a journal table takes the journal
                // node's path.
                Node l_objParent = l_blIsJournal ? m_objSysTreeViewPresenter.m_objJournalNode : m_objSysTreeViewPresenter.objSubParentNode;
                NodeInfo l_objParentInfo = (NodeInfo)l_objParent.Tag;

                TableRecordInfo l_objInfo = new TableRecordInfo();
                l_objInfo.NodeId = l_objTable.m_ObjTableID.m_strTableID;
                l_objInfo.NodeName = l_objTable.m_strTableName;
                l_objInfo.NodeType = Common.Enumerators.NodeTypes.TABLENODE;
                l_objInfo.NodeDatabaseType = l_objTable.m_objTableType;
                // ID info comes from the database node, so a click on this table finds the
                // database's status entry.
                l_objInfo.m_objIDInfo = ((NodeInfo)m_objSysTreeViewPresenter.objParentNode.Tag).m_objIDInfo;
                l_objInfo.m_strFilePath = l_objParentInfo.m_strFilePath;
                l_objInfo.objTable = l_objTable;

                Node l_objNode = new Node(l_objTable.m_strTableName, elementStyle2);
                // The inner parentheses make the counts add before the string joins: 10 active, 3
                // deleted and 2 securely deleted give "(15)", where without them the text would be
                // "(1032)".
                l_objNode.Cells.Add(new Cell("(" + (l_objTable.m_uiNo_of_TotalRecords + l_objTable.m_uiNO_of_DeletedRecords + l_objTable.m_uiNO_of_SecuredDelRecords) + ")"));
                l_objNode.CheckBoxVisible = true;
                l_objNode.Tag = l_objInfo;
                l_objParent.Nodes.Add(l_objNode);
                // Expanded so the new table shows without a click.
                l_objParent.Expand();
                // The presenter records the table only after its node is in the tree.
                m_objSysTreeViewPresenter.AddTableObject(l_objTable);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeView", "m_objSysTreeViewPresenter_OnTableFound", ex);
            }
        }
    }
}
