using Enumerators = SQLiteForensicExplorer.Common.Enumerators;

namespace SQLiteForensicExplorer.Presenter
{
    #region Using Directives
    using System.Windows.Forms;
    using System.Data;
    using SQLiteForensicExplorer.Common;
    using SQLiteForensicExplorer.View;
    using SQLiteReader;
    using System;
    using FileItems;
    using System.Reflection;
    using DevComponents.AdvTree;
    using System.Collections;
    using System.IO;
    using System.Drawing;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// This class manages all the events in SysTreeListView.
    /// This class has all the event handling methods in order to load the Tree Table
    /// and handle its events.
    /// </summary>
    class SysTreeListViewPresenter
    {
        #region Events
        /// <summary>
        /// Define delegate for TableFound event
        /// </summary>
        /// <param name="p_dataset"></param>
        public delegate void TableFound(object p_dataset);
        /// <summary>
        /// Defines the 'OnTableFound' event.
        /// </summary>
        public event TableFound OnTableFound;
        /// <summary>
        /// Defines the 'RecordFound' delegate.
        /// </summary>
        /// <param name="p_dataset"></param>
        public delegate void RecordFound(object p_dataset);
        /// <summary>
        /// Defines the 'OnRecordFound' event.
        /// </summary>
        public event RecordFound OnRecordFound;

        /// <summary>
        /// Defines the 'DeletedRecordSet' delegate.
        /// </summary>
        /// <param name="p_objDatabaseTable"></param>
        /// <param name="p_dataset"></param>
        public delegate void DeletedRecordSet(DatabaseTable p_objDatabaseTable, DataSet p_dataset);
        /// <summary>
        /// Defines the 'OnDeletedRecordSet' event.
        /// </summary>
        public event DeletedRecordSet OnDeletedRecordSet;

        #endregion

        #region Members
        /// <summary>
        /// Represents the ViewDTO instance.
        /// </summary>
        private ViewDTO m_objViewDTO;
        /// <summary>
        /// Represents the Navigator instance.
        /// </summary>
        private Navigator m_objNavigator;
        /// <summary>
        /// Represents the Manager instance.
        /// </summary>
        private Manager m_objManager;
        /// <summary>    
        /// Represents the SysTreeListView instance.
        /// </summary>
        private SysTreeListView m_objSysTreeListView;
        /// <summary>    
        /// Represents the Data Table instance.
        /// </summary>
        private DataTable m_objDataTable;
        /// <summary>
        /// Represents the TableList instance.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DatabaseTable> m_objTableList = null;
        /// <summary>
        /// Represents the Node instance.
        /// </summary>
        private Node m_objNode = null;
        /// <summary>
        /// Represents the Wait Progress View instance.
        /// </summary>
        private SysWaitProgressView m_objSysWaitProgressView = null;
        /// <summary>
        /// Provides a mecahnism for the loading .
        /// </summary>
        private BackgroundWorker objBackgroundWorker = null;
        /// <summary>
        /// Represents the value indicating whether the stop reading has been triggered or not.
        /// </summary>
        private bool IsStopReading = false;
        #endregion

        #region Constructor
        /// <summary>
        /// The Constructor method. This method is used to initialize all the resources
        /// which are used in this presenter.
        /// </summary>
        /// <param name="p_objViewDTO">ViewDTO instance.</param>
        /// <param name="p_objNavigator">Navigator instance.</param>
        /// <param name="p_objSysTreeListView">SysTreeListView instance.</param>
        public SysTreeListViewPresenter(ViewDTO p_objViewDTO,
                                        Navigator p_objNavigator,
                                        SysTreeListView p_objSysTreeListView)
        {
            // Initialize the member objects of this class.
            this.m_objViewDTO = p_objViewDTO;
            this.m_objNavigator = p_objNavigator;
            // The Manager is a shared single instance, and its events are registered against it
            // below.
            this.m_objManager = Manager.Instance;
            this.m_objSysTreeListView = p_objSysTreeListView;
            this.m_objDataTable = new DataTable();

            this.m_objTableList = new System.Collections.Generic.Dictionary<string, DatabaseTable>();
            // The handler is subscribed before any load can start, so OnDeletedRecordSet always
            // has at least one subscriber.
            this.OnDeletedRecordSet += new DeletedRecordSet(SysTreeListViewPresenter_OnDeletedRecordSet);
            RegisterManagerEvents();
        }

        /// <summary>
        /// Handles the OnDeletedRecordSet event of SysTreeListViewPresenter class.
        /// <param name="p_objDatabaseTable"></param>
        /// <param name="p_dataset"></param>
        /// </summary>
        private void SysTreeListViewPresenter_OnDeletedRecordSet(DatabaseTable p_objDatabaseTable, DataSet p_dataset)
        {
            try
            {
                if (this.m_objSysTreeListView.advTreeListView.InvokeRequired)
                {
                    // LoadTableNode raises this event on the background worker thread, so the node
                    // building is marshalled to the tree's UI thread. Invoke blocks the worker
                    // until the node is added, so tables are shown one at a time in dataset order.
                    this.m_objSysTreeListView.advTreeListView.Invoke(new Action(() => SysTreeListViewPresenter_OnDeletedRecordSet( p_objDatabaseTable, p_dataset) ));
                }
                else
                {
                    // Declare and Initialize the tree.
                    Node p_objTableNode = new Node(p_objDatabaseTable.m_strTableName);
                    p_objTableNode.CheckBoxVisible = true;
                    // The image is loaded from the Images folder next to the executing assembly.
                    // If the file is missing, FromFile throws and the whole table is logged and
                    // skipped.
                    System.String p_strExecutableNodeImageFilePath = Path.Combine(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Images"), "Table.png");
                    p_objTableNode.Image = System.Drawing.Image.FromFile(p_strExecutableNodeImageFilePath);
                    p_objTableNode.Style = this.m_objSysTreeListView.elementStyle1;

                    TableRecordInfo p_objTableObjectInfo = new TableRecordInfo();
                    p_objTableObjectInfo.NodeId = p_objDatabaseTable.m_ObjTableID.m_strTableID; ;
                    p_objTableObjectInfo.NodeType = Enumerators.NodeTypes.TABLENODE;
                    p_objTableNode.Tag = p_objTableObjectInfo;

                    // Invoke the AddColumnHeader static method and added to the node.
                    AddColumnHeader(p_objDatabaseTable.ColumnList, p_objTableNode);

                    // Tables[0] must exist whenever the dataset is not null. A table node is added
                    // to the tree only if at least one table record produced a node.
                    if (p_dataset != null && p_dataset.Tables[0].Rows.Count > 0)
                    {
                        // Load the Records of the Table.
                        this.loadRecordsInTable(p_dataset, ref p_objTableNode);
                        if (p_objTableNode.Nodes.Count > 0)
                            this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Add(p_objTableNode);
                    }
                    // The node is expanded even when it was not added to the tree.
                    p_objTableNode.Expand();
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "SysTreeListViewPresenter_OnDeletedRecordSet", ex);
            }
        }
        #endregion

        #region Method Implementations

        /// <summary>
        /// This method navigates to SysTreeListView form from another form.
        /// </summary>
        public void NavigateToSysTreeListView()
        {
            // Navigation errors are logged, not thrown, so the caller stays on its current view.
            try
            {
                // Invoke the Navigator static method and navigate 
                // to SysTreeListView form.
                this.m_objNavigator.NavigateTo(Enumerators.ViewNames.SysTreeListView,
                                               this.m_objManager,
                                               m_objViewDTO);
            }
            catch (Exception excep)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter",
                                         "NavigateToSysTreeListView", excep);
            }
        }

        /// <summary>
        /// This method Sets the Record Leng Info.
        /// </summary>
        /// <param name="p_iRecordStartOffset"></param>
        /// <param name="p_iRecordEndOffset"></param>
        /// <param name="p_objSqliteRecord"></param>
        internal void SetRecordLengInfo(ulong p_iRecordStartOffset, ulong p_iRecordEndOffset, Record p_objSqliteRecord)
        {
            RecordLengInfo objRecordLengInfo = null;
            try
            {
                objRecordLengInfo = new RecordLengInfo();
                objRecordLengInfo.RecordStartOffset = p_iRecordStartOffset;
                objRecordLengInfo.RecordEndOffset = p_iRecordEndOffset;
                objRecordLengInfo.m_objSQLiteRecord = p_objSqliteRecord;
                // The offsets and the record are handed to the Manager for the hex view. Any
                // failure is logged and not rethrown.
                m_objManager.RecordHexView(objRecordLengInfo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "SetRecordLengInfo", ex);
            }

        }

        /// <summary>
        /// This method loads all the Records in a Table.
        /// </summary>
        /// <param name="p_RecordsDataSet">Specify the DataSet.</param>
        /// <param name="p_TableNode">Specify the Node.</param>
        internal void loadRecordsInTable(DataSet p_RecordsDataSet, ref Node p_TableNode)
        {
            Record p_RecordFile = null;
            // Use try-catch to handle the exception
            try
            {
                // Loop through the count of tables in DataSet
                bool isFirst = true;
                foreach (DataTable dataTable in p_RecordsDataSet.Tables)
                {
                    // Loop through the count of the rowin DataTable
                    foreach (DataRow rowItem in dataTable.Rows)
                    {
                        Node p_objRecordNode = new Node();
                        p_objRecordNode.CheckBoxVisible = true;
                        // The stripe alternates per record, and the first record gets
                        // elementStyleOfRow2.
                        if (!isFirst)
                        {
                            p_objRecordNode.Style = this.m_objSysTreeListView.elementStyleOfRow1;
                            isFirst = true;
                        }
                        else
                        {
                            p_objRecordNode.Style = this.m_objSysTreeListView.elementStyleOfRow2;
                            isFirst = false;
                        }
                        // In DataBase and Dataset mode the row holds the Record as serialized
                        // bytes. In ReaderBase mode it holds the Record object itself.
                        switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                        {
                            case Enumerators.StorageMode.DataBase:
                            case Enumerators.StorageMode.Dataset:
                                p_RecordFile = (Record)m_objManager.GetObjectFromByte((Byte[])rowItem["RecordItem_Object"]);
                                break;
                            case Enumerators.StorageMode.ReaderBase:
                                p_RecordFile = (Record)rowItem["RecordItem_Object"];
                                break;
                        }

                        // Only the records of the tab shown are added, deleted or secure-deleted.
                        // The row style has already been toggled, so the striping also counts
                        // skipped records.
                        if (p_RecordFile.m_RecordType == (m_objViewDTO.m_objSysTabViewDTO.IsSecuredDelTabSelected ? RECORD_TYPE.SECURRED : RECORD_TYPE.DELETED))
                        {
                            // The first column's value becomes the node text and the remaining
                            // columns become cells, so cell i lines up with column header i.
                            p_objRecordNode.Text = p_RecordFile.m_ColumnList[0].m_strColumnValue;

                            for (int i = 1; i < p_RecordFile.m_ColumnList.Length; i++)
                            {
                                Cell objMyCell = null;
                                // A null value is shown as an empty cell, so the cells stay
                                // aligned with the headers.
                                if (p_RecordFile.m_ColumnList[i].m_strColumnValue != null)
                                    objMyCell = new Cell(p_RecordFile.m_ColumnList[i].m_strColumnValue.ToString());
                                else
                                    objMyCell = new Cell(string.Empty);
                                p_objRecordNode.Cells.Add(objMyCell);
                            }
                        }
                        else
                        {
                            continue;
                        }

                        TableRecordInfo p_objRecordInfo = new TableRecordInfo();
                        p_objRecordInfo.NodeId = p_RecordFile.m_objRecordID.m_strRecordID;
                        p_objRecordInfo.NodeType = Enumerators.NodeTypes.RECORDNODE;

                        // The start and end offsets are kept on the tag so a selected record can
                        // be passed on to the hex view.
                        p_objRecordInfo.RecordStartOffset = p_RecordFile.m_iRecordStartOffset;
                        p_objRecordInfo.RecordEndOffset = p_RecordFile.m_iRecordEndOffset;
                        p_objRecordInfo.RecordType = p_RecordFile.m_RecordType;
                        p_objRecordInfo.RecordObject = p_RecordFile;

                        // Any record type other than Active is marked as DELETED on the node.
                        if (p_RecordFile.m_objDatabaseRecordTypes == DatabaseRecordTypes.Active)
                            p_objRecordInfo.NodeDatabaseType = DatabaseTable.DatabaseTableTypes.ACTIVE;
                        else
                            p_objRecordInfo.NodeDatabaseType = DatabaseTable.DatabaseTableTypes.DELETED;

                        p_objRecordNode.Tag = p_objRecordInfo;

                        // Add the returned node to the TableNode.
                        p_TableNode.Nodes.Add(p_objRecordNode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catch the particular exception thrown. Log if any.
                LogClass.Instance.LogError("SysTreeListViewPresenter", "loadRecordsInTable", ex);
            }
        }

        /// <summary>
        /// This is stop the backgroudn worker and cancel the Files are being loaded into Tree.
        /// </summary>
        private void StopLoadingProcess()
        {
            if (objBackgroundWorker != null && objBackgroundWorker.IsBusy)
            {
                // LoadTableNode checks this flag, not the worker's CancellationPending, so the
                // flag is what actually ends the loop.
                this.IsStopReading = true;
                objBackgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// This method loads the Table Node.
        /// </summary>
        /// <param name="p_dataset"></param>
        internal void loadTableNode(Object p_dataset)
        {
            // This sets the font on the shared table style, so every table node that uses
            // elementStyle1 changes with it.
            this.m_objSysTreeListView.elementStyle1.Font = new System.Drawing.Font("Segoe UI", 12, System.Drawing.FontStyle.Bold);
            // The root is shown only once the tree view has been filled.
            if (m_objViewDTO.m_objSysTreeViewDTO.IsTreeViewFilled)
                m_objSysTreeListView.advTreeListView.Nodes[0].Visible = true;
            this.m_objSysTreeListView.advTreeListView.Nodes[0].Text = Path.GetFileNameWithoutExtension(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
            this.m_objSysTreeListView.advTreeListView.Nodes[0].CheckBoxVisible = true;
            TableRecordInfo p_objTableNodeInfo = new TableRecordInfo();
            p_objTableNodeInfo.NodeType = Enumerators.NodeTypes.DATABASENODE;
            // The root node's tag marks it as the database node for later handling.
            this.m_objSysTreeListView.advTreeListView.Nodes[0].Tag = p_objTableNodeInfo;

            // A new worker is created on each load. The stop request reaches only the worker that
            // is current.
            objBackgroundWorker = new BackgroundWorker();
            objBackgroundWorker.DoWork += objBackgroundWorker_DoWork;
            objBackgroundWorker.RunWorkerCompleted += objBackgroundWorker_RunWorkerCompleted;

            this.m_objSysWaitProgressView = new SysWaitProgressView(this.m_objViewDTO, this.m_objNavigator, this.m_objManager);

            // The window title, header and message all use the same loading text.
            this.m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
            this.m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
            this.m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);

            // The dataset is passed as the worker argument and read back in DoWork through
            // e.Argument.
            this.IsStopReading = false;
            objBackgroundWorker.RunWorkerAsync(p_dataset);

            // ShowDialog blocks here until objBackgroundWorker_RunWorkerCompleted closes the
            // dialog. RunWorkerAsync is called first, so the worker is already running while the
            // modal dialog is shown, and the completed event comes back on this UI thread.
            this.m_objSysWaitProgressView.ShowDialog();
        }

        /// <summary>
        /// Handles the objBackgroundWorker_RunWorkerCompleted event of objBackgroundWorker class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The dialog may not exist if no load has been started.
                if (this.m_objSysWaitProgressView != null)
                {
                    // The flag is set before Close, so it is already true while the dialog handles
                    // its closing.
                    this.m_objSysWaitProgressView.IsStopWorking = true;
                    this.m_objSysWaitProgressView.Close();
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "objBackgroundWorker_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// Handles the objBackgroundWorker_DoWork event of objBackgroundWorker class.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object p_dataset = e.Argument;
                // Exceptions are logged here, so the worker always completes normally and the
                // dialog is always closed.
                LoadTableNode(p_dataset);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "objBackgroundWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// Creates the tablle node.
        /// </summary>
        private void CreateTableNode()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "CreateTableNode", ex);
            }
        }

        /// <summary>
        /// This method loads the Table Node.
        /// </summary>
        /// <param name="p_dataset">Specify the DataSet.</param>
        private void LoadTableNode(Object p_dataset)
        {
            DataSet p_RecordDataSet = null;
            try
            {
                // Cast to a DataSet and Loop through the count of tables in DataSet
                DataSet p_objDataSet = (DataSet)p_dataset;

                foreach (DataTable dataTable in p_objDataSet.Tables)
                {
                    // Loop through the count of the rowin DataTable
                    foreach (DataRow rowTableItem in dataTable.Rows)
                    {
                        // The stop flag is checked once per table row, so a stop takes effect only
                        // after the current table's deleted records have been read and shown.
                        if (!IsStopReading)
                        {
                            // Each row of the input dataset carries one serialized DatabaseTable
                            // in its Table_Object column.
                            DatabaseTable p_objSqliteTable = (DatabaseTable)m_objManager.GetObjectFromByte((Byte[])rowTableItem["Table_Object"]);

                            // retrieve the deleted records
                            switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                            {
                                case Enumerators.StorageMode.DataBase:
                                case Enumerators.StorageMode.Dataset:
                                    // In these modes the records are looked up by table ID and
                                    // database ID rather than read from the file.
                                    p_RecordDataSet = m_objManager.GetDeletedRecords(p_objSqliteTable.m_ObjTableID.m_strTableID, m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo.DataBaseID, m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType);
                                    break;
                                case Enumerators.StorageMode.ReaderBase:
                                    String p_strFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                    // RecordContext is set before the read, so the manager treats
                                    // this read as deleted records.
                                    m_objManager.m_RecordContext = Enumerators.RecordContext.Delete;
                                    p_RecordDataSet = m_objManager.GetDeletedRecords(p_objSqliteTable, p_strFilePath);
                                    break;
                            }

                            // Tables without any deleted records raise no event and get no node.
                            if (p_RecordDataSet != null && p_RecordDataSet.Tables[0].Rows.Count > 0)
                            {
                                // The delegate is checked for null because the event throws when
                                // nobody is subscribed. The constructor always subscribes a
                                // handler.
                                if (OnDeletedRecordSet != null)
                                    OnDeletedRecordSet(p_objSqliteTable, p_RecordDataSet);
                            }
                        }
                        else
                        {
                            // The flag is reset here so the next load is not stopped at once. The
                            // break only leaves the rows of the current DataTable.
                            IsStopReading = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "loadTableNode", ex);
            }
        }

        /// <summary>
        /// This method inserts the ColumnHeader to the Sys_SearchTreeList grid View list.
        /// </summary>
        /// <param name="p_columnList">Specify the column names.</param>
        /// <param name="f_nodeTable">Specify the Tree node.</param>
        private static void AddColumnHeader(ArrayList p_columnList, Node f_nodeTable)
        {
            // Use try-catch to handle the exception
            try
            {
                int colCount = 0;
                int p_iTotalColumns = p_columnList.Count;
                foreach (String colName in p_columnList)
                {
                    colCount++;

                    DevComponents.AdvTree.ColumnHeader column = new DevComponents.AdvTree.ColumnHeader(colName);
                    // The width is an integer share of 100, clamped to at least 20. For example, 3
                    // columns give 33 each, while 8 columns give 12, which becomes 20, so the
                    // relative widths can add up to more than 100. An empty list never enters the
                    // loop, so there is no division by zero.
                    int totalWidth = 100 / p_iTotalColumns;

                    if (totalWidth < 20)
                        column.Width.Relative = 20;// equally divided relative width
                    else
                        column.Width.Relative = totalWidth;// equally divided relative width

                    // Only the last column stretches, taking up whatever width the relative sizes
                    // leave over.
                    if (colCount == p_iTotalColumns)
                    {
                        column.StretchToFill = true;// streches to fill based on table width
                    }
                    f_nodeTable.NodesColumns.Add(column);

                }
            }
            catch (Exception ex)
            {
                // Catch the particular exception thrown. Log if any.
                LogClass.Instance.LogError("SysTreeListViewPresenter", "AddColumnHeader", ex);
            }
        }

        /// <summary>
        /// This method loads the Records of a Table into the Sys_SearchTreeList grid View list.
        /// </summary>
        internal void loadRecords(Object p_objDataSet, string p_TableName)
        {
            Record p_RecordFile = null;
            // Use try-catch to handle the exception
            try
            {
                // The Manager may raise the update from another thread, so the work is marshalled
                // to the view's thread.
                if (m_objSysTreeListView.InvokeRequired)
                {
                    m_objSysTreeListView.Invoke(new Action(() => loadRecords(p_objDataSet, p_TableName)));
                }
                else
                {
                    // Cast the object to DataSet.
                    DataSet p_objRecordDataSet = (DataSet)p_objDataSet;
                    // The tree is not rebuilt if it already shows this database and its first
                    // table has the requested name.
                    if (m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Count > 0)
                    {
                        if (m_objSysTreeListView.advTreeListView.Nodes[0].Text == Path.GetFileNameWithoutExtension(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_strDataBaseName))
                        {
                            if (m_objSysTreeListView.advTreeListView.Nodes[0].Nodes[0].Text == p_TableName)
                                return;
                        }
                    }
                    //if SQlite Party Loaded from Hex or File  Table Name not shown so we assign manually
                    String p_strFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                    // The root is renamed to the current file's name so it matches the data being
                    // loaded.
                    if (m_objSysTreeListView.advTreeListView.Nodes[0].Text != Path.GetFileNameWithoutExtension(p_strFilePath))
                    {
                        m_objSysTreeListView.advTreeListView.Nodes[0].Text = Path.GetFileNameWithoutExtension(p_strFilePath);
                    }
                    // Declare and Initialize the tree.
                    Node p_objTableNode = new Node(p_TableName);
                    p_objTableNode.CheckBoxVisible = true;
                    p_objTableNode.Style = this.m_objSysTreeListView.elementStyle1;
                    TableRecordInfo p_objTableObjectInfo = new TableRecordInfo();
                    p_objTableObjectInfo.NodeId = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                    p_objTableObjectInfo.NodeType = Enumerators.NodeTypes.TABLENODE;
                    p_objTableNode.Tag = p_objTableObjectInfo;

                    if (m_objViewDTO.m_objSysTreeViewDTO.IsTreeViewFilled)
                        m_objSysTreeListView.advTreeListView.Nodes[0].Visible = true;
                    // The column headers come from the first record's column names. This needs at
                    // least one row in the first DataTable, otherwise an exception is thrown and
                    // logged.
                    DataRow p_rowTableItem = p_objRecordDataSet.Tables[0].Rows[0];
                    switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                    {
                        case Enumerators.StorageMode.DataBase:
                        case Enumerators.StorageMode.Dataset:

                            p_RecordFile = (Record)m_objManager.GetObjectFromByte((Byte[])p_rowTableItem["RecordItem_Object"]);


                            break;
                        case Enumerators.StorageMode.ReaderBase:
                            p_RecordFile = (Record)p_rowTableItem["RecordItem_Object"];
                            break;
                    }



                    // Invoke the Method AddColumnHeader

                    ArrayList p_arraylist = new ArrayList();
                    for (int i = 0; i < p_RecordFile.m_ColumnList.Length; i++)
                    {
                        p_arraylist.Add(p_RecordFile.m_ColumnList[i].m_strColumnName);
                    }
                    AddColumnHeader(p_arraylist, p_objTableNode);
                    // Add the returned node to the TableNode.
                    this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Add(p_objTableNode);
                    // Unlike the deleted records path, this table node is added before its records
                    // are filled in, so it shows up even when no record nodes are created.
                    this.loadRecordsInTable(p_objRecordDataSet, ref p_objTableNode);
                    p_objTableNode.Expand();
                }
            }
            catch (Exception ex)
            {
                // Catch the particular exception thrown. Log if any.
                LogClass.Instance.LogError("SysTreeListViewPresenter", "loadRecords", ex);
            }
        }
        #endregion

        #region Manager Events and Handlers

        /// <summary>
        /// Handles the m_objManager_OnTableFound event of the Manager class.
        /// This method is used to handle the OnTableFound event of the Manager
        /// class and pass the method call to the View.
        /// </summary>
        /// <param name="p_dataSet">Specify the object.</param>
        void m_objManager_OnTableFound(Object p_dataSet)
        {
            // A null dataset is dropped and not forwarded to the view.
            if (p_dataSet != null && OnTableFound != null)
            {
                OnTableFound(p_dataSet);
            }
        }

        /// <summary>
        /// Handles the m_objManager_OnRecordFound event of the Manager class.
        /// This method is used to handle the OnRecordFound event of the Manager
        /// class and pass the method call to the View.
        /// </summary>
        /// <param name="p_dataSet">Specify the object.</param>
        void m_objManager_OnRecordFound(Object p_dataSet)
        {
            if (p_dataSet != null && OnTableFound != null)
            {
                OnTableFound(p_dataSet);
            }
        }

        internal void RegisterManagerEvents()
        {
            // Use try-catch to handle the exception
            try
            {
                // We add our ViewHandler instance as our current TableNode ViewHandler .
                Manager.Instance.OnStopTableLoading += m_objManager_OnStopTableLoading;
                // These subscriptions are never removed, so the Manager keeps this presenter
                // alive.
                Manager.Instance.OnUpdateDataSet += objManager_OnUpdateDataSet;
            }
            catch (Exception ex)
            {
                // Catch the particular exception thrown. Log if any.
                LogClass.Instance.LogError("SysTreeListViewPresenter",
                                         "RegisterManagerEvents", ex);
            }
        }

        void m_objManager_OnStopTableLoading()
        {
            // The stop request from the Manager only has an effect while a load is running.
            this.StopLoadingProcess();
        }

        void m_objManager_OnDeletedRecordSet(DataSet p_objDataSet)
        {
            try
            {
                if (this.m_objSysTreeListView.InvokeRequired)
                {
                    this.m_objSysTreeListView.Invoke(new Action(() => m_objManager_OnDeletedRecordSet(p_objDataSet)));
                }
                else
                {
                    if (p_objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Load the Records of the Table.
                        this.loadRecordsInTable(p_objDataSet, ref m_objNode);
                        if (this.m_objNode.Nodes.Count > 0)
                            this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Add(m_objNode);
                        this.m_objNode.Expand();
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter", "m_objManager_OnDeletedRecordSet", ex);
            }
        }

        private void objManager_OnUpdateDataSet(Object p_objDataSet)
        {
            try
            {
                // Database and deleted nodes load deleted records table by table behind the wait
                // dialog. A table node loads its records directly.
                switch (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                {
                    case Enumerators.NodeTypes.DATABASENODE:
                    case Enumerators.NodeTypes.DELETED:
                        // Existing table nodes are cleared first so that a reload does not append
                        // duplicates under the root.
                        if (this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Count > 0)
                            this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Clear();
                        this.loadTableNode(p_objDataSet);
                        break;

                    case Enumerators.NodeTypes.TABLENODE:
                        if (this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Count > 0)
                            this.m_objSysTreeListView.advTreeListView.Nodes[0].Nodes.Clear();
                        this.loadRecords(p_objDataSet, this.m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTreeListViewPresenter",
                                          "objManager_OnUpdateDataSet", ex);
            }
        }
        #endregion
    }
}
