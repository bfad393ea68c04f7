/*
 * Keeps a tree of loaded SQLite databases in step with the scanning manager, and turns what the
 * user checks in that tree into requests to the manager. The manager's events drive most of the
 * work. When it starts reading a file, InitialiseReader registers a reader for it and prepares an
 * index folder if indexing is on. It then builds a database node with Tables, an optional Journal
 * child and Deleted Records, and opens the scan progress view. Found tables are passed on to this
 * presenter's own subscribers, changed counts are written into table nodes, and found records are
 * indexed, with a shared job counter deciding when indexing is reported complete. Table objects
 * are cached in one dictionary per table type and looked up by table ID for properties and grid
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Collections;
using System.IO;

using Forensic.IFileWriter;
using Forensic.FileCommon;
using SQLiteReader;
using DevComponents.AdvTree;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Properties;


namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// The constructor subscribes to the singleton manager, so each instance adds its own set of
    /// handlers. With two instances, every manager event would be handled twice. Most members catch
    /// exceptions and log them through LogClass instead of passing them back to the caller.
    /// </summary>
    public class SysTreeViewPresenter
    {
        #region [ Global Declaration ]

        // Member Variable(s)
        private ViewDTO m_objViewDTO;
        private Navigator m_objNavigator;
        private Manager m_objManager;
        private DataTable m_objDataTable;
        private SysTreeView m_objSysTreeView;
        /// <summary>
        /// SQLite tables keyed by table ID. AddTableObject fills it and getTableObject reads it.
        /// </summary>
        private Dictionary<string, DatabaseTable> m_objSqliteTableList = null;
        /// <summary>
        /// Journal tables keyed by table ID, held apart from the SQLite tables so the same ID can
        /// exist in both.
        /// </summary>
        private Dictionary<string, DatabaseTable> m_objJournalTableList = null;
        /// <summary>
        /// Count of records handed to indexing and not yet finished. It is changed only through
        /// Interlocked, so increments and decrements made on different threads are not lost.
        /// </summary>
        private int m_intNoOfJobs = 0;
        /// <summary>
        /// Database node of the file most recently added. AddFileInfoInTreeView overwrites it for
        /// each file.
        /// </summary>
        internal DevComponents.AdvTree.Node objParentNode;
        /// <summary>
        /// Tables node of the file most recently added, overwritten like objParentNode.
        /// </summary>
        internal DevComponents.AdvTree.Node objSubParentNode;
        internal DevComponents.AdvTree.Node m_objDefaultNode;
        /// <summary>
        /// Deleted Records node of the file most recently added.
        /// </summary>
        internal DevComponents.AdvTree.Node objDeletedNode;
        /// <summary>
        /// Journal node of the last file added. It is null when that file had no journal file name,
        /// and also after ClearCase. getTableNodeFromTree walks its children when looking for
        /// journal tables.
        /// </summary>
        internal DevComponents.AdvTree.Node m_objJournalNode;

        /// <summary>
        /// Raised with each non-null table the manager reports; see m_objManager_OnTableFound.
        /// </summary>
        public event TableFound OnTableFound;
        public event RecordFound OnRecordFound;
        public event DataFound onDataFound;

        // Global Declaration Ended...

        #region [ Constructors ]

        public SysTreeViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator,SysTreeView p_objSysTreeView)
        {
            m_objSqliteTableList = null;
            m_objJournalTableList = null;
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            // The manager is a process-wide singleton, so its state and events are shared with
            // everything else that uses Manager.Instance.
            m_objManager = Manager.Instance;
            m_objSysTreeView = p_objSysTreeView;            

            m_objDataTable = new DataTable();
            m_objSqliteTableList = new Dictionary<string, DatabaseTable>();
            m_objJournalTableList = new Dictionary<string, DatabaseTable>();
            
            // Subscribing comes last, after the view, DTO and dictionaries are set. The handlers
            // use those fields as soon as the manager raises an event.
            RegisterManagerEvents();
        }

        #endregion

        #region [ Member Function(s) ]

        /// <summary>
        /// Registers a reader for the file and custodian with the manager. A failure is only
        /// logged, so InitialiseReader still goes on to build the file's tree node.
        /// </summary>
        public void InitializeDBFile(string p_strFilePath, string p_strCustodianName)
        {
            try
            {
                // Add this database reader to storage
                m_objManager.AddDBReaderToStorage(p_strFilePath, p_strCustodianName);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","InitializeDBFile",ex);
            }           
            
        }

        /// <summary>
        /// Opens the scan progress view and hands it the shared manager and view DTO.
        /// </summary>
        public void ScanSelectedFile(string p_StrFilePath)
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysScanProgressView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","ScanSelectedFile",ex);
            }
        }

        /// <summary>
        /// Attaches this presenter's handlers to the manager's events. None of them is detached
        /// anywhere in this class, so they stay attached for as long as the manager raises events.
        /// </summary>
        private void RegisterManagerEvents()
        {
            try
            {
                m_objManager.OnTableFound += new Manager.TableFound(m_objManager_OnTableFound);
                m_objManager.OnRecordFound += new Manager.RecordFound(m_objManager_OnRecordFound);
                m_objManager.OnStartReadingFile += new Manager.StartReadingFile(m_objManager_OnStartReadingFile);
                m_objManager.OnCurrentReadingFile += new Manager.CurrentReadingFile(m_objManager_OnCurrentReadingFile);
                m_objManager.onGetSelectedTableFromTree += new Manager.GetSelectedTableFromTree(m_objManager_onGetSelectedTableFromTree);
                m_objManager.onGetSelectedViewsFromTree += new Manager.GetSelectedViewFromTree(m_objManager_onGetSelectedViewsFromTree);
                m_objManager.onGetSelectedTriggerFromTree += new Manager.GetSelectedTriggerFromTree(m_objManager_onGetSelectedTriggerFromTree);
                m_objManager.OnUpdateRecordCount += new Manager.UpdateRecordCount(m_objManager_OnUpdateRecordCount);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","RegisterManagerEvents",ex);
            }
        }

        private void m_objManager_OnRecordReadCompleteOrStop()
        {
            try
            {


            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Handles a table whose counts have changed. It finds the table's node by table ID and
        /// type, stores the updated object with the manager, and writes the total count into the
        /// node's second cell as coloured HTML text. If no node matches, the lookup returns null
        /// and the cell assignment throws. That exception is logged, but the manager update has
        /// already been made by then.
        /// </summary>
        private void m_objManager_OnUpdateRecordCount(object p_objTable)
        {
            DatabaseTable objTable = null;
            DevComponents.AdvTree.Node node = null;
            try
            {
                objTable = (DatabaseTable)p_objTable;
                node = getTableNodeFromTree(objTable.m_ObjTableID, objTable.m_objTableType);
                m_objManager.updateTableObject(objTable);
                // The total adds active, deleted and securely deleted records. For example, 40
                // active, 3 deleted and 1 securely deleted show as (44).
                node.Cells[1].Text = "<font color=\"#58ACFA\"> (" + (objTable.m_uiNo_of_TotalRecords + objTable.m_uiNO_of_DeletedRecords + objTable.m_uiNO_of_SecuredDelRecords).ToString() + ")</font>";
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","m_objManager_OnUpdateRecordCount",ex);
            }
        }

        /// <summary>
        /// Searches the children of every top-level database node for a table node whose
        /// NodeInfo.NodeId equals the table ID, and returns the first match. Where it looks depends
        /// on the reader type. For SQLite files, SQLite tables are searched under Tables and
        /// journal tables under the Journal node. For journal files, every table is searched under
        /// Tables. It returns null when nothing matches or when an exception is logged.
        /// </summary>
        private DevComponents.AdvTree.Node getTableNodeFromTree(FileItems.TableID p_tableID, DatabaseTable.DatabaseTableTypes p_TableType)
        {
            DevComponents.AdvTree.Node node = null;
            string strTableName = string.Empty;
            string strFileID=string.Empty;
            NodeInfo objNodeinfo = null;
            try 
            {
                strFileID = p_tableID.m_objFileID.m_strFileID;
                strTableName = p_tableID.m_strTableID;

                foreach (DevComponents.AdvTree.Node myDatabaseNode in m_objSysTreeView.TreeOfNodes.Nodes)
                {
                    foreach (DevComponents.AdvTree.Node eachdatabaseNode in myDatabaseNode.Nodes)
                    {
                        // The reader type comes from the add-file DTO at lookup time, not from the
                        // database node being walked. The search therefore follows the type of the
                        // file most recently chosen, for every database in the tree.
                        switch (m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType)
                        {
                            case ReaderType.SQLITE:
                                switch (p_TableType)
                                {
                                    case DatabaseTable.DatabaseTableTypes.SQLITE_TABLES:
                                        // The match is on the exact node text set by
                                        // AddFileInfoInTreeView.
                                        if (eachdatabaseNode.Text == "Tables")
                                        {
                                            foreach (DevComponents.AdvTree.Node eachNode in eachdatabaseNode.Nodes)
                                            {
                                                objNodeinfo = (NodeInfo)eachNode.Tag;
                                                if (objNodeinfo.NodeId == strTableName)
                                                    return eachNode; 
                                            }
                                        }
                                        break;

                                    case DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES: 
                                        // Reaching a child with the text Journal only starts the
                                        // search. The nodes walked are those of m_objJournalNode,
                                        // which belongs to the last file added.
                                        if (eachdatabaseNode.Text == "Journal")
                                        {
                                            foreach (DevComponents.AdvTree.Node eachNode in m_objJournalNode.Nodes)
                                            {
                                                objNodeinfo = (NodeInfo)eachNode.Tag;
                                                if (objNodeinfo.NodeId == strTableName)
                                                    return eachNode;
                                            }
                                        }
                                        break;
                                }
                                break;
                            case ReaderType.SQLITE_JOURNAL:
                                if (eachdatabaseNode.Text == "Tables")
                                {
                                    foreach (DevComponents.AdvTree.Node eachNode in eachdatabaseNode.Nodes)
                                    {
                                        objNodeinfo = (NodeInfo)eachNode.Tag;
                                        if (objNodeinfo.NodeId == strTableName)
                                            return eachNode;
                                    }
                                }
                                break;
                        }


                    }
                }
            }
            catch (Exception ex) 
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","getTableNodeFromTree",ex);
            }

            return node;
        }

        private void m_objManager_onGetSelectedTriggerFromTree()
        {
        }

        private void m_objManager_onGetSelectedViewsFromTree()
        {
        }

        /// <summary>
        /// Appends the NodeInfo of every checked table node to the DTO's selected-table list. For
        /// each database it takes checked nodes under Tables and, where one exists, under Journal.
        /// Entries are added to whatever the list already holds, so a second call without clearing
        /// the list records each checked table twice.
        /// </summary>
        private void m_objManager_onGetSelectedTableFromTree()
        {
            string strFunctionName = "m_objManager_onGetSelectedTableFromTree";
            NodeInfo objNodeInfo = null;
            try 
            {
                foreach (DevComponents.AdvTree.Node eachDatabaseNode in m_objSysTreeView.TreeOfNodes.Nodes)
                {
                    // GetCheckedNodes dereferences its argument. A database node without a Tables
                    // child would make it throw, and the logged exception ends the loop for all
                    // the remaining databases.
                    DevComponents.AdvTree.Node objTableRootNode = getTABLENode(eachDatabaseNode, "Tables");
                    DevComponents.AdvTree.Node[] arrNodes = GetCheckedNodes(objTableRootNode);
                    foreach (DevComponents.AdvTree.Node eachNode in arrNodes)
                    {
                        DevComponents.AdvTree.Node objNode = eachNode;
                        objNodeInfo = (NodeInfo)objNode.Tag;
                        m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList.Add(objNodeInfo);

                    }

                    // Only SQLite databases opened with a journal file name get a Journal child,
                    // which is why this is checked for null.
                    DevComponents.AdvTree.Node objJournelRootNode = getTABLENode(eachDatabaseNode, "Journal");
                    if (objJournelRootNode != null)
                    {
                        arrNodes = GetCheckedNodes(objJournelRootNode);
                        foreach (DevComponents.AdvTree.Node eachNode in arrNodes)
                        {
                            DevComponents.AdvTree.Node objNode = eachNode;
                            objNodeInfo = (NodeInfo)objNode.Tag;
                            m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList.Add(objNodeInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter",strFunctionName,ex);
            }
        }

        private void m_objManager_onGetSelectedTableFromTree_Backup()
        {
            string strFunctionName = "m_objManager_onGetSelectedTableFromTree";
            NodeInfo objNodeInfo = null;
            ArrayList objSelectedTableStatus = null;
            Dictionary<string, ViewDTO.RecordList> objDicActiveRecords = null;
            Dictionary<string, ViewDTO.RecordList> objDicDeletedRecords = null;

            try
            {
                foreach (DevComponents.AdvTree.Node eachDatabaseNode in m_objSysTreeView.TreeOfNodes.Nodes)
                {
                    DevComponents.AdvTree.Node objTableRootNode = getTABLENode(eachDatabaseNode, "Tables");
                    DevComponents.AdvTree.Node[] arrNodes = GetCheckedNodes(objTableRootNode);
                    foreach (DevComponents.AdvTree.Node eachNode in arrNodes)
                    {
                        objSelectedTableStatus = new ArrayList();
                        objDicActiveRecords = new Dictionary<string, ViewDTO.RecordList>();
                        objDicDeletedRecords = new Dictionary<string, ViewDTO.RecordList>();

                        DevComponents.AdvTree.Node objNode = eachNode;
                        objNodeInfo = (NodeInfo)objNode.Tag;

                        GetActiveRecordsForExport(objNodeInfo, objNode, ref objDicActiveRecords);
                        GetDeletedRecordsForExport(objNodeInfo, objNode, ref objDicDeletedRecords);

                        objSelectedTableStatus.Add(objDicActiveRecords);
                        objSelectedTableStatus.Add(objDicDeletedRecords);
                        m_objViewDTO.m_objSysTreeViewDTO.m_objDicExportTables.Add(objNodeInfo.NodeId, objSelectedTableStatus);
                    }

                }

            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter",strFunctionName,ex);
            }

        }

        /// <summary>
        /// Returns the first direct child whose text equals NodeName exactly (case-sensitive), or
        /// null. Only one level below the given node is searched.
        /// </summary>
        private DevComponents.AdvTree.Node getTABLENode(DevComponents.AdvTree.Node p_DatabaseNode, string NodeName)
        {
            DevComponents.AdvTree.Node node = null;
            foreach (DevComponents.AdvTree.Node eachDatabaseNode in p_DatabaseNode.Nodes)
            {
                if (eachDatabaseNode.Text == NodeName)
                {
                    node = eachDatabaseNode;
                    break;
                }
            }
            return node;
        }

        /// <summary>
        /// Returns only the checked direct children, in tree order. Grandchildren and the root's
        /// own check state are ignored, and a null root throws.
        /// </summary>
        private DevComponents.AdvTree.Node[] GetCheckedNodes(DevComponents.AdvTree.Node p_RootNode)
        {
            List<DevComponents.AdvTree.Node> CheckedNodes = new List<DevComponents.AdvTree.Node>();

            foreach (DevComponents.AdvTree.Node eachNode in p_RootNode.Nodes)
            {
                if (eachNode.Checked)
                {
                    CheckedNodes.Add(eachNode);
                }
            }
            return CheckedNodes.ToArray();
        }

        /// <summary>
        /// Finds a node by its exact text. With a parent it searches that parent's direct children;
        /// with null it searches the tree's top-level nodes. Top-level nodes show the file name
        /// without extension (see AddFileInfoInTreeView), so a top-level lookup must use that short
        /// form.
        /// </summary>
        private DevComponents.AdvTree.Node getNodeFromTree(DevComponents.AdvTree.Node p_ParentNode, string NodeName)
        {
            DevComponents.AdvTree.Node node = null;
            if (p_ParentNode != null)
            {
                foreach (DevComponents.AdvTree.Node eachNode in p_ParentNode.Nodes)
                {
                    if (eachNode.Text == NodeName)
                    {
                        node = eachNode;
                        break;
                    }

                }
            }
            else
            {
                foreach (DevComponents.AdvTree.Node eachNode in m_objSysTreeView.TreeOfNodes.Nodes)
                {
                    if (eachNode.Text == NodeName)
                    {
                        node = eachNode;
                        break;
                    }
                }
            }

            return node;

        }

        /// <summary>
        /// Asks the manager for one table's deleted records and turns each row's RecordItem_Object
        /// bytes back into a record. Each record is tagged with the table node's text and its
        /// source file path, and the list is added under the table's NodeId. Any custom properties
        /// a record already had are replaced. An empty result still adds an empty list. A NodeId
        /// already in the dictionary makes Add throw, which is logged, and nothing is added.
        /// </summary>
        private void GetDeletedRecordsForExport(NodeInfo f_objNodeInfo, DevComponents.AdvTree.Node f_nodeTable, ref Dictionary<string, ViewDTO.RecordList> f_objDicDeletedRecords)
        {
            string strFunctionName = "GetDeletedRecordsForExport";
            DataSet objDataSet = null;
            ViewDTO.RecordList objRecordList = null;
            FileItems.Record objRecord = null;
            try
            {
                // Deleted records are requested with the database ID and table type. Active
                // records are requested with the whole IDInfo instead.
                objDataSet = m_objManager.GetDeletedRecords(f_objNodeInfo.NodeId, f_objNodeInfo.m_objIDInfo.DataBaseID, f_objNodeInfo.NodeDatabaseType);
                objRecordList = new ViewDTO.RecordList();

                foreach (DataRow eachRow in objDataSet.Tables[0].Rows)
                {
                    // Every row must carry a byte array in RecordItem_Object. A missing column or
                    // a failed cast throws, which ends the whole table and adds nothing.
                    objRecord = (FileItems.Record)m_objManager.GetObjectFromByte((Byte[])eachRow["RecordItem_Object"]);

                    objRecord.m_ObjCustomProperties = new Hashtable();
                    objRecord.m_ObjCustomProperties.Add("Table_Name",f_nodeTable.Text);
                    objRecord.m_ObjCustomProperties.Add("SrcFileName",f_objNodeInfo.m_strFilePath);
                    objRecordList.m_objRecordList.Add(objRecord);
                }

                f_objDicDeletedRecords.Add(f_objNodeInfo.NodeId, objRecordList);
                
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter",strFunctionName,ex);
            }
        }

        /// <summary>
        /// Same steps as GetDeletedRecordsForExport, but for active records: each row is turned
        /// back into a record, tagged with the table name and source file, and the list is stored
        /// under the table's NodeId.
        /// </summary>
        private void GetActiveRecordsForExport(NodeInfo f_objNodeInfo, DevComponents.AdvTree.Node f_nodeTable, ref Dictionary<string, ViewDTO.RecordList> f_objDicActiveRecords)
        {
            string strFunctionName = "GetActiveRecordsForExport";
            DataSet objDataSet = null;
            ViewDTO.RecordList objRecordList = null;
            FileItems.Record objRecord = null;
            try
            {
                objDataSet = m_objManager.GetActiveRecords(f_objNodeInfo.NodeId,f_objNodeInfo.m_objIDInfo);
                objRecordList = new ViewDTO.RecordList();
                foreach (DataRow eachRow in objDataSet.Tables[0].Rows)
                {
                    objRecord = (FileItems.Record)m_objManager.GetObjectFromByte((Byte[])eachRow["RecordItem_Object"]);

                    objRecord.m_ObjCustomProperties = new Hashtable();
                    objRecord.m_ObjCustomProperties.Add("Table_Name", f_nodeTable.Text);
                    objRecord.m_ObjCustomProperties.Add("SrcFileName", f_objNodeInfo.m_strFilePath);
                    objRecordList.m_objRecordList.Add(objRecord);
                }

                f_objDicActiveRecords.Add(f_objNodeInfo.NodeId, objRecordList);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter",strFunctionName,ex);
            }

        }

        /// <summary>
        /// Adds a database node to the tree for the file the manager reports it is reading.
        /// </summary>
        private void m_objManager_OnCurrentReadingFile(string p_strFileName)
        {
            try
            {
                AddFileInfoInTreeView(p_strFileName);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","m_objManager_OnCurrentReadingFile",ex);
            }
        }

        /// <summary>
        /// Tables are keyed by their table ID within their type, as their tree nodes are, so
        /// same-named tables of two databases are kept apart. Types other than SQLite and journal
        /// are not stored.
        /// </summary>
        public void AddTableObject(DatabaseTable p_objTable)
        {
            try
            {
                if (p_objTable != null)
                {
                    switch (p_objTable.m_objTableType)
                    {
                        case DatabaseTable.DatabaseTableTypes.SQLITE_TABLES:
                            // The first table stored under an ID is kept. A later table with the
                            // same ID is ignored rather than replacing it.
                            if (!m_objSqliteTableList.ContainsKey(p_objTable.m_ObjTableID.m_strTableID))
                            {
                                m_objSqliteTableList.Add(p_objTable.m_ObjTableID.m_strTableID, p_objTable);
                            }
                            break;
                        case DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES:
                            if (!m_objJournalTableList.ContainsKey(p_objTable.m_ObjTableID.m_strTableID))
                            {
                                m_objJournalTableList.Add(p_objTable.m_ObjTableID.m_strTableID, p_objTable);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","AddTableObject",ex);
            }
           
        }

        /// <summary>
        /// Only SQLite tables are looked up, by table ID. An unknown ID returns null, which throws
        /// here, is logged, and leaves the properties unchanged.
        /// </summary>
        public void SetTableProperties(string p_strTableID, ref TableProperties p_objTableProp)
        {
            try
            {
                DatabaseTable objTable = getTableObject(p_strTableID);
                p_objTableProp.TABLE_NAME = objTable.m_strTableName;
                p_objTableProp.TABLE_SCHEMA = objTable.m_strTableSchema;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","SetTableProperties",ex);
            }
        }

        /// <summary>
        /// How records are fetched depends on the storage mode setting, which is parsed from its
        /// string on every call. An unknown mode name makes Enum.Parse throw; this is logged and
        /// nothing is fetched. In DataBase and Dataset mode, the records come back as a DataSet
        /// that is handed to the tabular view. In ReaderBase mode, the record context is set to
        /// tabular first, then the manager reads from the table object and file path.
        /// </summary>
        public void getTableRecords(NodeInfo p_NodeInfo)
        {
            string strFunctionName = "getTableRecords";
            DataSet objDataSet = null;
            try
            {
                switch ((StorageMode)Enum.Parse(typeof(StorageMode), MessageClass.StorageMode))
                {
                    case StorageMode.DataBase:
                    case StorageMode.Dataset:
                        objDataSet = m_objManager.GetRecords(p_NodeInfo.NodeId, p_NodeInfo.m_objIDInfo, p_NodeInfo.NodeDatabaseType);
                        m_objManager.setDataSetForTabulerView(objDataSet);
                        break;

                    case StorageMode.ReaderBase:
                        m_objManager.m_RecordContext=RecordContext.Tabuler;
                        m_objManager.GetRecords(p_NodeInfo.objTable, p_NodeInfo.m_strFilePath);
                        break;
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter",strFunctionName,ex);
            }
        }

        /// <summary>
        /// Builds an empty grid table with one string column per column name and opens the grid
        /// view with it before asking the manager to read the table. An unknown table ID makes
        /// getTableObject return null, so the loop throws before the grid view opens. A repeated
        /// column name makes Columns.Add throw in the same way.
        /// </summary>
        public void ReadTableRecords(string p_StrTableName)
        {
            try
            {
                // A new table is made on every call, so columns from the previous table never
                // carry over.
                m_objDataTable = new DataTable();
                DatabaseTable objTable = getTableObject(p_StrTableName);

                foreach (string eachField in objTable.ColumnList)
                {
                    m_objDataTable.Columns.Add(eachField, typeof(string));
                }

                m_objViewDTO.m_objSysGridViewDTO.m_objGridData = m_objDataTable;

                m_objNavigator.NavigateTo(ViewNames.SysGridView, m_objManager, m_objViewDTO);

                m_objManager.ReadSelectedTable(objTable);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","ReadTableRecords",ex);
            }
        }

        /// <summary>
        /// The table ID is compared exactly and case-sensitively. Journal tables are never searched.
        /// The result is null when the ID is not found.
        /// </summary>
        private DatabaseTable getTableObject(string p_StrTableID)
        {
            DatabaseTable myTable = null;

            try
            {
                foreach (KeyValuePair<string, DatabaseTable> eachTable in m_objSqliteTableList)
                {
                    if (eachTable.Key.Equals(p_StrTableID))
                    {
                        myTable = eachTable.Value;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","getTableObject",ex);
            }
            return myTable;
        }

        /// <summary>
        /// Passes the table on only when it is not null and something is subscribed to this
        /// presenter's OnTableFound.
        /// </summary>
        private void m_objManager_OnTableFound(object p_objTable)
        {
            if ((p_objTable != null) && (OnTableFound != null))
            {
                OnTableFound(p_objTable);
            }
        }

        /// <summary>
        /// Found records are indexed only when the add-file DTO asks for indexing. Otherwise the
        /// event is ignored.
        /// </summary>
        private void m_objManager_OnRecordFound(object p_objRecord)
        {
            if (m_objViewDTO.m_objSysAddFileViewDTO.m_blIsIndex)
            {
                // The record is indexed on the manager's queue thread, which hands the records on
                // one at a time; the manager closes the index once that queue is flushed.
                Interlocked.Increment(ref m_intNoOfJobs);
                IndexItem(p_objRecord);
            }

        }

        /// <summary>
        /// Indexes one record into the current index folder. The counter is lowered in finally, so
        /// a failed call still counts as finished. Worked case: one record raises the counter to 1
        /// and the finally block drops it to 0. If the manager's m_IsScanCompleted is true at that
        /// moment, SetIndexingComplete is called. If the flag becomes true only later, while the
        /// counter is already 0, this check does not run again.
        /// </summary>
        private void IndexItem(object p_objRecord)
        {
            try
            {
                m_objManager.IndexItem(p_objRecord, m_objViewDTO.m_objCaseInfo.m_strCurrentIndexDir);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","IndexItem",ex);
            }
            finally
            {
                if (Interlocked.Decrement(ref m_intNoOfJobs) == 0 && m_objManager.m_IsScanCompleted)
                {
                    m_objManager.SetIndexingComplete();
                }
            }
        }

        /// <summary>
        /// Before another case is created or opened: empties the tree and forgets the databases
        /// and the search indexes of the case shown, so that the new case shows its own only.
        /// </summary>
        internal void ClearCase()
        {
            try
            {
                m_objSysTreeView.TreeOfNodes.Nodes.Clear();
                // Cleared so that journal lookups do not reach a node from the case being closed.
                m_objJournalNode = null;
                m_objManager.m_objSrcFileInfoDict.Clear();
                m_objViewDTO.m_objCaseInfo.m_indexDirList.Clear();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter", "ClearCase", ex);
            }
        }

        internal void NavigateToAddFileView()
        {
            // Opens the add-file dialog with the shared manager and view DTO.
            m_objNavigator.NavigateTo(ViewNames.SysFrmAddFile, m_objManager, m_objViewDTO);
        }

        /// <summary>
        /// Replaces the argument with the database info held in the node's status entry. If the
        /// lookup throws or yields null, the exception is logged and the argument stays as it was.
        /// </summary>
        internal void SetDataBaseProperties(string p_NodeID, ref Forensic.FileCommon.DataBaseInfo p_objDataBaseProperty)
        {
            try
            {
                StatusInfo objStatusinfo = NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(p_NodeID);
                p_objDataBaseProperty = objStatusinfo.m_objDataBaseInfo;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","SetDataBaseProperties",ex);
            }

        }

        /// <summary>
        /// Adds the file's tree node first and only then opens the scan progress view, so the node
        /// is already in the tree when progress is shown.
        /// </summary>
        private void CreateSQLiteReader(string p_strFilePath)
        {
            try
            {
                AddFileInfoInTreeView(p_strFilePath);
                ScanSelectedFile(p_strFilePath);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","CreateSQLiteReader",ex);
            }
        }

        

        /// <summary>
        /// Builds the top-level node for one file and its children: Tables, Journal only for an
        /// SQLite file with a journal file name, and Deleted Records. It then adds the node to the
        /// tree and expands the tree. The database node's ID is the MD5 hash of the full path, so
        /// the same path always gives the same ID. Each node's Tag holds a TableRecordInfo that
        /// later lookups read as NodeInfo.
        /// </summary>
        internal void AddFileInfoInTreeView(string p_strFilePath)
        {
            string strCustodianName = string.Empty;
            string strTableID =string.Empty;
            TableRecordInfo objTableInfo = null;
            IDInfo objIDInfo = null;
            TableRecordInfo objTable = null;
            TableRecordInfo objDeleteTableInfo = null;
            TableRecordInfo objJournalTableInfo = null; 
            string strDBname = string.Empty;
            try
            {
                m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_strDataBaseName = p_strFilePath;
                if (!string.IsNullOrEmpty(m_objViewDTO.m_objSysAddFileViewDTO.m_SelectedCustodian))
                    strCustodianName = m_objViewDTO.m_objSysAddFileViewDTO.m_SelectedCustodian;
                else
                    strCustodianName = NodeTypes.DEFAULT.ToString();

                // One IDInfo, with the manager's current file and case IDs, is shared by the
                // database, Deleted Records and Journal nodes. A change made through any one of
                // them is seen by all three.
                objIDInfo = new IDInfo();
                objIDInfo.DataBaseID = m_objManager.m_objCommon.CurrentFileID;
                objIDInfo.CaseID = m_objManager.m_objCommon.CurrentCaseID;


                objTableInfo = new TableRecordInfo();
                objTableInfo.NodeType = NodeTypes.DATABASENODE;
                objTableInfo.NodeName = p_strFilePath;
                objTableInfo.NodeId = m_objManager.m_objHashCalulator.ComputeMD5HashForString(p_strFilePath);
                objTableInfo.m_objIDInfo = objIDInfo;
                objTableInfo.m_strFilePath = p_strFilePath;

                // A journal file opened on its own is itself the database node. Its type is
                // JOURNAL_TABLES and its JournalId is its own node ID.
                if (m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType == ReaderType.SQLITE_JOURNAL)
                {
                    objTableInfo.NodeDatabaseType =DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES;
                    m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType = DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES;
                    objIDInfo.JournalId = objTableInfo.NodeId;
                }
                else
                {
                    m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType = DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES;
                    objTableInfo.NodeDatabaseType = DatabaseTable.DatabaseTableTypes.SQLITE_TABLES;
                }
               
                

                objParentNode = new DevComponents.AdvTree.Node(p_strFilePath, m_objSysTreeView.elementStyle2);
                objParentNode.CheckBoxVisible = true;
                objParentNode.Image = Resources.DATABASE;
                objParentNode.Tag = objTableInfo;

                objTable = new TableRecordInfo();
                objTable.NodeType = NodeTypes.TABLENODE;
                // This exact text is how getTableNodeFromTree and
                // m_objManager_onGetSelectedTableFromTree find the tables root, so changing it
                // would stop both from finding table nodes.
                objSubParentNode = new DevComponents.AdvTree.Node("Tables", m_objSysTreeView.elementStyle2);
                objSubParentNode.CheckBoxVisible = true;
                objSubParentNode.Image = Resources.TABLE;
                objTable.m_strFilePath = p_strFilePath;
                objSubParentNode.Tag = objTable;
                objParentNode.Nodes.Add(objSubParentNode);

                objDeleteTableInfo = new TableRecordInfo();
                objDeleteTableInfo.m_objIDInfo = objIDInfo;
                objDeleteTableInfo.m_strFilePath = p_strFilePath;
                objDeleteTableInfo.NodeType = NodeTypes.DELETED;
                objDeletedNode = new DevComponents.AdvTree.Node("Deleted Records", m_objSysTreeView.elementStyle2);
                // Deleted Records is the only child shown without a checkbox; the database, Tables
                // and Journal nodes all have one.
                objDeletedNode.CheckBoxVisible = false;
                objDeletedNode.Image = Resources.DELETED_BIN;
                objDeletedNode.Tag = objDeleteTableInfo;

                string strJournalFile = m_objViewDTO.m_objSysAddFileViewDTO.m_strJournalFileName;
                // Reset for every file, so the journal node of an earlier file is not kept when
                // this file has none.
                m_objJournalNode = null;
                // A Journal child is made only for SQLite files with a journal file name. A
                // journal file opened alone gets its tables under Tables instead.
                if ((m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType == ReaderType.SQLITE)
                    && (!string.IsNullOrEmpty(strJournalFile)))
                {
                    objJournalTableInfo = new TableRecordInfo();
                    objJournalTableInfo.m_objIDInfo = objIDInfo;
                    objJournalTableInfo.NodeId = m_objManager.m_objHashCalulator.ComputeMD5HashForString(strJournalFile);
                    // This writes to the shared IDInfo, so the database and Deleted Records nodes
                    // also get this journal ID.
                    objJournalTableInfo.m_objIDInfo.JournalId = objJournalTableInfo.NodeId;
                    // The journal's ID is also stored in the manager's common state as the current
                    // journal file ID.
                    m_objManager.m_objCommon.JournalFileID = objJournalTableInfo.NodeId;
                    objJournalTableInfo.NodeName = "Journal";
                    objJournalTableInfo.m_strFilePath = strJournalFile;
                    objJournalTableInfo.NodeType = NodeTypes.JOURNAL;
                    objJournalTableInfo.NodeDatabaseType = DatabaseTable.DatabaseTableTypes.JOURNAL_TABLES;                    

                    m_objJournalNode = new DevComponents.AdvTree.Node("Journal", m_objSysTreeView.elementStyle2);
                    m_objJournalNode.CheckBoxVisible = true;
                    m_objJournalNode.Image = Resources.TABLE;
                    m_objJournalNode.Tag = objJournalTableInfo;

                    objParentNode.Nodes.Add(m_objJournalNode);
                }
                

                // Added after Journal, so the children are ordered Tables, then Journal if
                // present, then Deleted Records.
                objParentNode.Nodes.Add(objDeletedNode);
              
                m_objSysTreeView.TreeOfNodes.Nodes.Add(objParentNode);

                // The text is shortened only after the node is in the tree. For example, a file
                // named chat.db shows as chat, and top-level lookups by text must use that form.
                objParentNode.Text = Path.GetFileNameWithoutExtension(p_strFilePath);
                // Expands every node in the tree, not only the one just added.
                m_objSysTreeView.TreeOfNodes.ExpandAll();


            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","AddFileInfoInTreeView",ex);
            }
        }

        /// <summary>
        /// Sets up a file when the manager starts reading it. It registers the reader, prepares the
        /// index folder when indexing is on, then builds the tree node and opens the progress view.
        /// The custodian name is passed on as the DTO holds it, even when it is empty.
        /// </summary>
        internal void InitialiseReader(string p_strFileName)
        {
            try
            {
                string strCustodianName = m_objViewDTO.m_objSysAddFileViewDTO.m_SelectedCustodian;
                // Initialize the database file
                InitializeDBFile(p_strFileName, strCustodianName);
                if (m_objViewDTO.m_objSysAddFileViewDTO.m_blIsIndex)
                {
                    // Each file's records are indexed into Index beside its storage database.
                    m_objViewDTO.m_objCaseInfo.m_strCurrentIndexDir = Path.Combine(Path.Combine(m_objManager.m_objStorageManager.m_strCasePath, m_objManager.m_objCommon.CurrentFileID), "Index");
                    // Assigning through the indexer keyed by file ID means reading a file with the
                    // same ID again replaces its entry instead of throwing.
                    m_objViewDTO.m_objCaseInfo.m_indexDirList[m_objManager.m_objCommon.CurrentFileID] = m_objViewDTO.m_objCaseInfo.m_strCurrentIndexDir;
                }
                
                m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_strDataBaseName = p_strFileName;
                // create the view with all required nodes 
                CreateSQLiteReader(p_strFileName);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysTreeViewPresenter","InitialiseReder",ex);
            }
        }


        /// <summary>
        /// Signature of this presenter's OnTableFound event; the table is passed as object.
        /// </summary>
        public delegate void TableFound(object p_objTable);

        /// <summary>
        /// Signature of OnRecordFound, which carries a record together with a data table.
        /// </summary>
        public delegate void RecordFound(object p_objRecord, object p_objDataTable);

        public delegate void DataFound(object p_objDataTable);




        /// <summary>
        /// Runs the whole set-up for the file the manager is about to read. No Invoke is used, so
        /// the tree is changed on whichever thread raises this event.
        /// </summary>
        private void m_objManager_OnStartReadingFile(string p_strFileName)
        {
            InitialiseReader(p_strFileName);
        }


        #endregion
        #endregion
    }
}
