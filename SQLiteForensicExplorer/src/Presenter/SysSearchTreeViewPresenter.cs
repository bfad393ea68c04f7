/*
 * Builds and reads the search-results tree. The constructor subscribes three handlers to the
 * Manager singleton. On update, a nested dictionary of file IDs, table IDs and record IDs becomes
 * file nodes with checkable table children, each tagged with its record list and database ID. The
 * tree is then expanded and the view loads the first table's records. On clear, the tree is
 * emptied. On a selection request, the records of every checked table are loaded into the
 * ViewDTO's dictionary, keyed by table ID. GetSearchRecords fetches records for the view and hands
 * them to the Manager for display.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevComponents.AdvTree;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.View;
using SQLiteReader;
using SQLiteForensicExplorer.Properties;
using FileItems;


namespace SQLiteForensicExplorer.Presenter
{
    class SysSearchTreeViewPresenter
    {

        ViewDTO m_objViewDTO;

        /// <summary>
        /// Navigator
        /// </summary>
        Navigator m_objNavigator;

        /// <summary>
        /// Manager object
        /// </summary>
        Manager m_objManager;

        SysSearchTreeView m_objSysSearchTreeView = null;


        #region Constructor

        /// <summary>
        /// SysSearchTreeViewPresenter constructor
        /// </summary>
        public SysSearchTreeViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator,
            SysSearchTreeView p_objSysSearchTreeView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = Manager.Instance;

            m_objSysSearchTreeView = p_objSysSearchTreeView;

            // Every instance built adds its own set of handlers to the singleton Manager, so each
            // event reaches every instance's view.
            RegisterManagerEvents();
        }

        /// <summary>
        /// Method to register Manager events
        /// </summary>
        private void RegisterManagerEvents()
        {
            try
            {
                m_objManager.OnUpdateSearchTree += new Manager.UpdateSearchTree(m_objManager_OnUpdateSearchTree);
                m_objManager.OnClearSearchTreeView += new Manager.ClearSearchTreeView(m_objManager_OnClearSearchTreeView);
                m_objManager.onGetSelectedTableFromSearchTree += new Manager.GetSelectedTableFromSearchTree(
                    m_objManager_onGetSelectedTableFromSearchTree);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "RegisterManagerEvents", ex);
            }
        }


        /// <summary>
        /// Walks each root file node's checked table nodes. For each one it fetches rows by the
        /// tag's record IDs and database ID, deserializes each RecordItem_Object blob into a
        /// Record, and stores the list under the table's NodeId.
        /// </summary>
        void m_objManager_onGetSelectedTableFromSearchTree()
        {
            SearchTableNodeInfo objTableNode = null;
            DataSet objRecords = null;
            ViewDTO.RecordList objRecordList = null;
            Record objRecord = null;
            try
            {
                Node objTableType = null;
                Node[] nodes = null;
                foreach (Node objRootNode in m_objSysSearchTreeView.TreeOfNodes.Nodes)
                {
                    // The search tree holds its table nodes right under the file node, with no
                    // "Tables" node between them.
                    objTableType = getTABLENode(objRootNode) ?? objRootNode;
                    // Only direct children are checked. A checked file node does not select its
                    // tables.
                    nodes = GetCheckedNodes(objTableType);
                    foreach (Node objselectedTable in nodes)
                    {
                        objTableNode = (SearchTableNodeInfo)objselectedTable.Tag;
                        objRecords = m_objManager.GetRecord(objTableNode.RecordList, objTableNode.m_objIDInfo.DataBaseID);
                        objRecordList = new ViewDTO.RecordList();
                        // Only the first table of the returned DataSet is read.
                        foreach (DataRow dr in objRecords.Tables[0].Rows)
                        {
                            objRecord = (Record)m_objManager.GetObjectFromByte((byte[])dr["RecordItem_Object"]);
                            // A new Hashtable replaces any custom properties the deserialized
                            // record carried, and then the table name and source file path are
                            // attached.
                            objRecord.m_ObjCustomProperties = new System.Collections.Hashtable();
                            objRecord.m_ObjCustomProperties.Add("Table_Name", objselectedTable.Text);
                            objRecord.m_ObjCustomProperties.Add("SrcFileName", objTableNode.m_strFilePath);
                            objRecordList.m_objRecordList.Add(objRecord);
                        }
                        m_objViewDTO.m_objSysSearchTreeViewDTO.m_objDicRecords.Add(objTableNode.NodeId, objRecordList);
                    }

                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_onGetSelectedTableFromSearchTree", ex);
            }
        }

        /// <summary>
        /// Only the tree nodes are removed; the ViewDTO record dictionary is left as it is.
        /// </summary>
        void m_objManager_OnClearSearchTreeView()
        {
            try
            {
                m_objSysSearchTreeView.TreeOfNodes.Nodes.Clear();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_OnClearSearchTreeView", ex);
            }
        }

        /// <summary>
        /// Method to fill the search tree nodes
        /// </summary>
        void m_objManager_OnUpdateSearchTree(object p_objDictonary, string p_strSearchKey)
        {
            // The search key argument is not read here.
            Dictionary<string, List<string>> objFileTableResults = null;
            Dictionary<string, Dictionary<string, List<string>>> objSearchResults = null;


            Node fileNode = null;
            DatabaseTable objTable = null;
            try
            {
                // The cast fixes the expected shape, and any other object throws and is logged.
                // For example, {"f1": {"t1": ["3","7"]}} gives one file node with one table node
                // showing "(2)".
                objSearchResults = (Dictionary<string, Dictionary<string, List<string>>>)p_objDictonary;

                foreach (string fileId in objSearchResults.Keys)
                {
                    // addFileNode returns null if the file name lookup fails. The next line then
                    // throws, which ends the whole update.
                    fileNode = addFileNode(fileId);
                    fileNode.CheckBoxVisible = true;

                    // The key comes from the same dictionary's Keys, so this lookup always
                    // succeeds.
                    objSearchResults.TryGetValue(fileId, out objFileTableResults);

                    foreach (string tableId in objFileTableResults.Keys)
                    {
                        // Tables the Manager does not know are skipped, so a file node can end up
                        // with no table children.
                        objTable = m_objManager.getTable(fileId, tableId);
                        if (objTable != null)
                            addTableNode(objFileTableResults[tableId], objTable, ref fileNode);
                    }

                    // The file node joins the tree only after all its table children are built.
                    m_objSysSearchTreeView.TreeOfNodes.Nodes.Add(fileNode);

                }

                m_objSysSearchTreeView.TreeOfNodes.ExpandAll();
                // Defaults to the first table of the first file. This assumes that file has at
                // least one table node; otherwise the failure is logged after the tree is already
                // filled.
                SearchTableNodeInfo objDefaultTableNodeInfo =
                   (SearchTableNodeInfo)m_objSysSearchTreeView.TreeOfNodes.Nodes[0].Nodes[0].Tag;
                m_objSysSearchTreeView.GetSearchRecords(objDefaultTableNodeInfo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "m_objManager_OnUpdateSearchTree", ex);
            }
        }

        /// <summary>
        /// Returns the first direct child whose text is exactly "Tables", or null. The selection
        /// handler then falls back to the root node itself.
        /// </summary>
        private Node getTABLENode(Node p_DatabaseNode)
        {
            Node objTableType = null;
            foreach (Node objNode in p_DatabaseNode.Nodes)
            {
                if (objNode.Text == "Tables")
                {
                    objTableType = objNode;
                    break;
                }
            }
            return objTableType;
        }

        /// <summary>
        /// Looks one level deep only, and returns an empty array when nothing is checked.
        /// </summary>
        private Node[] GetCheckedNodes(Node p_RootNode)
        {
            List<Node> p_NodeList = new List<Node>();
            foreach (Node objNode in p_RootNode.Nodes)
            {
                if (objNode.Checked == true)
                {
                    p_NodeList.Add(objNode);
                }
            }
            return p_NodeList.ToArray();
        }

        /// <summary>
        /// Adds a checkable table node under the file node, with a count cell and a
        /// SearchTableNodeInfo tag. For example, five record IDs give the cell "(5)".
        /// </summary>
        private void addTableNode(List<string> p_List, DatabaseTable f_objTable, ref Node f_fileNode)
        {
            Node objDatabaseNode = null;
            try
            {
                objDatabaseNode = new Node(f_objTable.m_strTableName, m_objSysSearchTreeView.elementStyle2);
                objDatabaseNode.Image = Resources.TABLE;
                objDatabaseNode.CheckBoxVisible = true;
                // The node is attached before its tag is set, so a failure further down leaves an
                // untagged table node in the tree.
                f_fileNode.Nodes.Add(objDatabaseNode);
                string str = "<font color=\"#00000A\"> (" + p_List.Count.ToString() + ")</font>";

                Cell newCell = new Cell(str);
                objDatabaseNode.Cells.Add(newCell);

                SearchTableNodeInfo objTag = new SearchTableNodeInfo();
                objTag.NodeId = f_objTable.m_ObjTableID.m_strTableID;
                objTag.NodeType = Enumerators.NodeTypes.TABLENODE;
                objTag.NodeName = f_objTable.m_strTableName;
                // Stores the source path so the selection handler can copy it into each record's
                // SrcFileName property.
                objTag.m_strFilePath = m_objManager.getSrcFilePath(
                    f_objTable.m_ObjTableID.m_objFileID.m_strFileID);
                objTag.objTable = f_objTable;
                IDInfo m_objIDInfo = new IDInfo();
                // addFileNode sets the file node's DataBaseID to the file ID, so table nodes
                // inherit the file ID as their database ID.
                m_objIDInfo.DataBaseID = ((NodeInfo)f_fileNode.Tag).m_objIDInfo.DataBaseID;
                objTag.m_objIDInfo = m_objIDInfo;
                // The record ID list is shared by reference with the search results dictionary,
                // not copied.
                objTag.RecordList = p_List;
                objDatabaseNode.Tag = objTag;

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "addTableNode", ex);
            }
        }

        /// <summary>
        /// Method to add a file node
        /// </summary>
        private Node addFileNode(string f_strFileID)
        {
            Node objDatabaseNode = null;
            NodeInfo objTag = null;
            string fileName = string.Empty;
            IDInfo idInfo = null;
            try
            {
                // Both NodeId and DataBaseID end up equal to the file ID. If the name lookup
                // throws, null is returned.
                fileName = m_objManager.getFileName(f_strFileID);
                objDatabaseNode = new Node(fileName, m_objSysSearchTreeView.elementStyle2);
                objDatabaseNode.Image = Resources.DATABASE;
                objTag = new NodeInfo();
                objTag.NodeId = f_strFileID;
                idInfo = new IDInfo();
                idInfo.DataBaseID = f_strFileID;
                objTag.m_objIDInfo = idInfo;
                objDatabaseNode.Tag = objTag;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "addFileNode", ex);
            }
            return objDatabaseNode;
        }

        /// <summary>
        /// Fetches the given record IDs from the given file and passes the DataSet back to the
        /// Manager for the search view. The tree is not touched.
        /// </summary>
        internal void GetSearchRecords(List<string> p_recordList, string p_fileId)
        {
            DataSet objDataSet = null;
            try
            {
                objDataSet = m_objManager.GetRecord(p_recordList, p_fileId);
                m_objManager.SetSearchView(objDataSet);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabViewPresenter", "GetSearchRecords", ex);
            }
        }
        #endregion
    }
}
