/*
 * Shows a tree of SQLite databases: one checked parent node per file path, and under it one child
 * row per table under four column headers, filled from Manager.GetTablesProperties. The shared
 * ViewDTO holds a dictionary from each parent node's text to the records of that database.
 * ShowDatabases resets the dictionary and refills it through AddParentNode and AddChildNode, and
 * checking or unchecking a parent node adds or removes its entry. Only the three-argument
 * constructor sets the DTO, the navigator and the column list that these methods read. The Back
 * button hands the same DTO on to the tab view.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;
using System.Collections.Generic;
using System.Drawing;

using FileItems;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;


namespace SQLiteForensicExplorer.View
{
    public partial class SysHomeOverView : UserControl
    {
        #region Class Member Declaration

        private ViewDTO m_objViewDTO;
        private Navigator m_objNavigator;
        /// <summary>
        /// Singleton manager that supplies the hash calculator and the table-properties query.
        /// </summary>
        private Manager m_objManager;
        /// <summary>
        /// Holds the parent node most recently added, so after ShowDatabases it refers to the last
        /// database listed.
        /// </summary>
        Node m_objParentNode;
        /// <summary>
        /// Header captions; their count also sizes each Record's column array in AddChildNode.
        /// </summary>
        private ArrayList m_objClumnList;

        #endregion Class Member Declaration

        #region UI Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public SysHomeOverView()
        {
            // This constructor leaves the DTO, navigator and column list unset, so the data
            // methods below cannot run on an instance built this way.
            m_objParentNode = null;
            m_objClumnList = null;
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        /// <param name="p_objManager"></param>
        public SysHomeOverView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            m_objParentNode = null;
            m_objClumnList = null;
            InitializeComponent();
            this.m_objViewDTO = p_objViewDTO;
            this.m_objNavigator = p_objNavigator;
            // The manager is taken from Manager.Instance; the p_objManager argument is not read.
            this.m_objManager = Manager.Instance;
            m_objClumnList = CreateColumnList();
            // Back, hidden by the designer, returns to the tabs.
            btnBack.Visible = true;
            btnBack.Click += new EventHandler(btnBack_Click);
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes on the same manager and DTO, whose record dictionary holds the databases
                // left checked here.
                m_objNavigator.NavigateTo(Common.Enumerators.ViewNames.SysTabView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysHomeOverView", "btnBack_Click", ex);
            }
        }

        /// <summary>
        /// Lists the given databases afresh, a parent node each.
        /// </summary>
        /// <param name="p_objFilePaths">the databases' file paths</param>
        internal void ShowDatabases(IEnumerable<string> p_objFilePaths)
        {
            // Clearing the tree and the dictionary together keeps them in step; otherwise entries
            // for databases no longer listed would stay in the dictionary.
            treeOfDBOverview.Nodes.Clear();
            m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Clear();
            foreach (string l_strFilePath in p_objFilePaths)
                AddParentNode(l_strFilePath);
        }

        /// <summary>
        /// Add the parent node in tree view
        /// </summary>
        /// <param name="p_strNodeName"></param>
        internal void AddParentNode(string p_strNodeName)
        {
            String l_strConnectionId = String.Empty;
            DataSet l_objDataSet = null;

            try
            {
                // The connection id is the MD5 hash of the path string, so the same path always
                // maps to the same id for the query below.
                l_strConnectionId = m_objManager.m_objHashCalulator.ComputeMD5HashForString(p_strNodeName);

                m_objParentNode = new Node(p_strNodeName);
                m_objParentNode.CheckBoxVisible = true;
                m_objParentNode.Checked = true;
                m_objParentNode.Style = elementStyle1;
                AddColumnHeader(m_objClumnList, m_objParentNode);
                // The parent goes into the tree before the query, so if GetTablesProperties
                // throws, the catch logs it and leaves a parent with no children and no dictionary
                // entry.
                treeOfDBOverview.Nodes.Add(m_objParentNode);
                l_objDataSet = m_objManager.GetTablesProperties(l_strConnectionId);

                // Passed by ref, but AddChildNode only adds to the node and never reassigns it.
                AddChildNode(l_objDataSet, ref m_objParentNode);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysHomeOverView", "AddParentNode", ex);
            }
        }

       
        /// <summary>
        /// Method to Create Table Header
        /// </summary>
        /// <returns></returns>
        private ArrayList CreateColumnList()
        {
            ArrayList l_objColumnList = null;

            try
            {
                l_objColumnList = new ArrayList();
                l_objColumnList.Add("Table Name");
                l_objColumnList.Add("Deleted Count");
                l_objColumnList.Add("Secured Deleted Count");
                l_objColumnList.Add("Total Records");

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysHomeOverView", "CreateColumnList", ex);
            }

            return l_objColumnList;
        }

        /// <summary>
        /// Add Column Header 
        /// </summary>
        /// <param name="p_columnList"></param>
        /// <param name="f_nodeTable"></param>
        private void AddColumnHeader(ArrayList p_columnList, Node f_nodeTable)
        {
            try
            {
                // The counter is 1-based, so it equals noOfCol only on the last caption.
                int l_intColNumber = 0;
                int noOfCol = p_columnList.Count;

                foreach (String col in p_columnList)
                {
                    l_intColNumber += 1;

                    DevComponents.AdvTree.ColumnHeader columnheader = new DevComponents.AdvTree.ColumnHeader(col);
                    columnheader.CellsBackColor = ColorTranslator.FromHtml("1, 168, 236");
                    // This is integer division into a relative width: 4 columns give 25 each,
                    // while 6 columns give 16, which is raised to the minimum of 20.
                    int width = 100 / noOfCol;

                    if (width >= 20)
                        columnheader.Width.Relative = width;
                    else
                        columnheader.Width.Relative = 20;

                    // The last header stretches to take up whatever width is left.
                    if (l_intColNumber == noOfCol)
                    {
                        columnheader.StretchToFill = true;
                    }

                    f_nodeTable.NodesColumns.Add(columnheader);
                }
            }
            catch (Exception exptn)
            {
                LogClass.Instance.LogError("SysHomeOverView", "AddColumnHeader", exptn);
            }
        }

        /// <summary>
        /// Adds a child node for each table row and stores the records
        /// </summary>
        /// <param name="p_objDataSet">table properties</param>
        /// <param name="p_objNode">parent node</param>
        internal void AddChildNode(DataSet p_objDataSet, ref Node p_objNode)
        {
            Node l_objTableNode = null;
            Cell l_objCell = null;

            bool l_isEven = true;

            ViewDTO.RecordList l_objRecordList = null;

            Record l_objRecord = null;

            try
            {
                l_objRecordList = new ViewDTO.RecordList();
                foreach (DataTable dt in p_objDataSet.Tables)
                { 
                   
                    foreach (DataRow drRow in dt.Rows)
                    {
                        l_objRecord = new Record();
                        // The array has one slot per header (4), but the loop below runs over the
                        // row's items. Rows must therefore have no more items than there are
                        // headers; otherwise the index runs past the array and the catch ends the
                        // whole call before the dictionary is written.
                        l_objRecord.m_ColumnList = new Column[m_objClumnList.Count];

                        l_objTableNode = new Node();

                        // l_isEven starts true, so the first row gets the white style and the
                        // second the grey one. The flag is never reset, so the alternation carries
                        // on across all tables in the data set.
                        if (!l_isEven)
                        {
                            l_objTableNode.Style = elementStyleOfRow1;
                            l_isEven = true;
                        }
                        else
                        {
                            l_objTableNode.Style = elementStyleOfRow2;
                            l_isEven = false;
                        }

                        // Each item is copied into the record as a name/value pair of strings,
                        // using the DataTable's column name.
                        for (int l_intStep = 0; l_intStep < drRow.ItemArray.Length; l_intStep++)
                        {
                            l_objRecord.m_ColumnList[l_intStep] = new Column();
                            l_objRecord.m_ColumnList[l_intStep].m_strColumnName = drRow.Table.Columns[l_intStep].ToString();
                            l_objRecord.m_ColumnList[l_intStep].m_strColumnValue = drRow.ItemArray[l_intStep].ToString();


                            // The first item becomes the node's text and each later item becomes a
                            // cell. For example, a row (users, 3, 1, 40) shows "users" with the
                            // cells 3, 1 and 40.
                            if (l_intStep == 0)
                            {
                                l_objTableNode.Text = drRow.ItemArray[l_intStep].ToString();
                            }
                            else
                            {
                                l_objCell = new Cell(drRow.ItemArray[l_intStep].ToString());
                                l_objTableNode.Cells.Add(l_objCell);
                            }
                        }

                        // The Tag keeps the record so that the click handler can rebuild this
                        // database's list from its children.
                        l_objTableNode.Tag = l_objRecord;
                        l_objRecordList.m_objRecordList.Add(l_objRecord);
                        p_objNode.Nodes.Add(l_objTableNode);
                    }
                }

                // The dictionary key is the parent node's text, so the records of every table in
                // the data set are stored under that one key; reopening a database already listed
                // replaces its entry.
                m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords[p_objNode.Text] = l_objRecordList;
            }
            catch (Exception exc)
            {
                LogClass.Instance.LogError("SysHomeOverView", "AddChildNode", exc);
            }
        }



        #endregion UI Methods

        private void treeOfDBOverview_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            ViewDTO.RecordList l_objRecordList = null;
            Record l_objRecord = null;

            try
            {
                if (e.Node.Checked)
                {
                    // When a checked node has no entry, its list is rebuilt from the child Tags in
                    // child order, which matches the list AddChildNode stored. An existing entry
                    // is left as it is.
                    if (!m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.ContainsKey(e.Node.Text))
                    {
                        l_objRecordList = new ViewDTO.RecordList();
                        for (int l_intStep = 0; l_intStep < e.Node.Nodes.Count; l_intStep++)
                        {
                            l_objRecord = (Record)e.Node.Nodes[l_intStep].Tag;
                            l_objRecordList.m_objRecordList.Add(l_objRecord);
                        }
                        m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Add(e.Node.Text, l_objRecordList);
                    }
                }
                else
                {
                    // Unchecking drops the entry keyed by the node's text, the database path, so
                    // that database's records leave the dictionary the tab view receives.
                    if (m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.ContainsKey(e.Node.Text))
                    {
                        m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Remove(e.Node.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysHomeOverView", "treeOfDBOverview_NodeClick", ex);
            }
        }
    }
}
