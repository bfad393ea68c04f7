/*
 * Coordinates a SQLite forensic scan and the views built on it, as one shared object reached
 * through Instance. A scan starts a background thread that drains a record queue while the reading
 * manager raises table, record and completion events. Found tables are stored at once, queued
 * records are saved by the configured storage mode, and scan completion waits for the queue thread
 * to flush before it closes the search index and notifies the view. Outside a scan,
 * m_RecordContext decides what each found record becomes: a tabular row, a hex offset row, an
 * exported item or a deleted-record row. Most other methods build filters for storage queries or
 * raise events the view subscribes to, and almost all of them log and swallow errors, so callers
 * see null, empty or false results.
 */
using FileItems;
using Forensic.FileCommon;
using Forensic.StorageFramework;
using Forensic.StorageFramework.Table_Column;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Model;
using SQLiteForensicExplorer.View;
using SQLiteReader;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CaseManager;
using ISearch;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Holds the shared state of the scan and view pipeline. The constructor is public, but
    /// getTable, SetTableObjDataSet and getTableObjectFromPageNo reach GetObjectFromByte through
    /// the static m_objManager, which only Instance assigns.
    /// </summary>
    public class Manager
    {
        #region Variables

        /// <summary>
        /// Source of scan, table and record events; every handler below is attached to it in the
        /// constructor.
        /// </summary>
        private ReadingManager m_objReadingManager;
        /// <summary>
        /// Persists cases, custodians, source files, tables and records. Calls here pass the
        /// current file ID as the first argument for per-file tables such as table lists and
        /// records, and null or empty for case-level tables such as Cases, Custodian and
        /// SourceFiles.
        /// </summary>
        internal StorageManager m_objStorageManager;
        internal SearchManager m_objSearchManager;
        /// <summary>
        /// Set by the scan-complete handler; the queue thread finishes only once this is true and
        /// the queue is empty.
        /// </summary>
        internal bool m_IsScanCompleted;
        public MD5HashCalculator m_objHashCalulator;
        public Common.Common m_objCommon;
        /// <summary>
        /// True from the first IndexItem call of a scan, which opens the index writer, until scan
        /// completion closes it.
        /// </summary>
        internal bool IsIndexing;
        /// <summary>
        /// When true, records in Export context skip the writing manager and only reach
        /// OnExportMediaFiles.
        /// </summary>
        internal bool IsOnlyMediaFlag;
        /// <summary>
        /// Hand-off between the reader's record events, which enqueue under a lock on this queue,
        /// and processRecordsQueue, which dequeues under the same lock.
        /// </summary>
        internal Queue<Object> m_queForRecords;

        /// <summary>
        /// Holds m_objRecordDataTable during a tabular read; cleared by GetRecords and by the
        /// reader's ClearDS event.
        /// </summary>
        DataSet m_objRecordsDataSet;
        /// <summary>
        /// Rows for the tabular view: an unnamed check-box column first, then one column per table
        /// column, then a RecordInfo column carrying offsets and the Record itself.
        /// </summary>
        DataTable m_objRecordDataTable;
        /// <summary>
        /// One row per record read in Hex context, holding the Record, its start and end offsets
        /// and its type; GetRecordOfHexPosition and GetSpecifiedRecords query it in memory.
        /// </summary>
        DataTable m_objRecordInfoPropertyTable;
        /// <summary>
        /// Collects deleted and secure-deleted records in Delete context; callers only ever receive
        /// copies of it.
        /// </summary>
        DataTable m_objDeletedRecordTable;

        /// <summary>
        /// Search hits grouped by the value of a hit's first column, then by its table name, with a
        /// list of third-column values under each.
        /// </summary>
        internal Dictionary<string, Dictionary<string, List<string>>> m_dictFileSearchResult;
        internal Dictionary<int, OverFlowPageDataInfo> m_dicOverFlowPageDataInfo;
        /// <summary>
        /// Maps a source file ID to its path for files known in this run; removeReader drops
        /// entries by path and AddSourceFileInfoInDict never overwrites one.
        /// </summary>
        internal Dictionary<string, string> m_objSrcFileInfoDict;
        /// <summary>
        /// Chooses what the record and table-complete handlers do with each event; ScanFile sets
        /// Scan, and other values are set by callers before a read.
        /// </summary>
        public RecordContext m_RecordContext;
        /// <summary>
        /// Builds export output; InitializeWriterObject prepares it, AddItem receives records, and
        /// CommitWriter finishes it.
        /// </summary>
        private WritingManager m_objWritingManager;
        /// <summary>
        /// Backing field for Instance, created on first access.
        /// </summary>
        private static Manager m_objManager = null;
        /// <summary>
        /// Export destination and type stored by SetExportInfo for later export calls.
        /// </summary>
        private string m_strDestPath = string.Empty;
        private ExportType m_eExportType;
        /// <summary>
        /// Initial value written into the check-box column of each new tabular row; GetRecords
        /// resets it to false at the start of each tabular read.
        /// </summary>
        private bool m_bCheckBoxStatus = false;
        public bool m_IsPendingTask = false;
        SysWaitProgressView m_objSysWaitProgressView = null;

        //Events
        ManualResetEvent eventIndexingCompleted = new ManualResetEvent(false);
        /// <summary>
        /// Signalled by the queue thread after its final storage transaction; the scan-complete
        /// handler blocks on it. ScanFile resets both events before each scan so a previous scan's
        /// signal cannot end the wait early.
        /// </summary>
        ManualResetEvent eventStorageCompleted = new ManualResetEvent(false);
        #endregion

        #region " Constructor "
        //This is a constructor for Manager classes. It initializes all the components of the applications
        public Manager()
        {
            //Initializing the Manager Classes
            m_objReadingManager = new ReadingManager();
            // The four managers are created before any handler is attached, since the registration
            // methods subscribe to their events.
            m_objStorageManager = new StorageManager();
            m_objHashCalulator = new MD5HashCalculator();
            m_objCommon = new Common.Common();
            m_objSearchManager = new SearchManager();
            m_objWritingManager = new WritingManager();

            // Created here rather than in InitializeMembers; its columns come later from
            // addColumnsInDataTable when a table is read.
            m_objRecordDataTable = new DataTable();
            // InitializeMembers creates m_objCommon again, replacing the instance made just above.
            InitializeMembers();
            // Handlers are attached before any scan can start, so no early table or record event
            // goes unseen.
            RegisterReadingManagerEvents();
            RegisterSearchManagerEvents();
        }

        #endregion
        #region "Methods"

        #region "Internal methods"

        /// <summary>
        /// this method initialize the manager members
        /// </summary>
        private void InitializeMembers()
        {
            // The hex table gets typed UInt64 offset columns so the Select expressions in
            // GetRecordOfHexPosition compare offsets as numbers rather than as text.
            m_dictFileSearchResult = new Dictionary<string, Dictionary<string, List<string>>>();
            m_objRecordsDataSet = new DataSet();
            m_objRecordInfoPropertyTable = new DataTable();
            m_objDeletedRecordTable = new DataTable();
            m_objCommon = new Common.Common();
            m_queForRecords = new Queue<object>();
            m_objSrcFileInfoDict = new Dictionary<string, string>();
            DataColumn objStartOffset = new DataColumn("RecordItem_StartOffset", typeof(UInt64));
            DataColumn objEndOffset = new DataColumn("RecordItem_EndOffset", typeof(UInt64));
            // Declared without a type, so it holds strings; the record-type enum written in
            // addRecordInfoProperty is kept as its name, which is what GetSpecifiedRecords
            // matches.
            DataColumn objRecordType = new DataColumn("RecordItem_Type");

            m_objRecordInfoPropertyTable.Columns.Add(new DataColumn("RecordItem_Object", typeof(Record)));
            m_objRecordInfoPropertyTable.Columns.Add(objStartOffset);
            m_objRecordInfoPropertyTable.Columns.Add(objEndOffset);
            m_objRecordInfoPropertyTable.Columns.Add(objRecordType);

            // The deleted-record table only needs the Record objects; offsets are read from them
            // by the view.
            m_objDeletedRecordTable.Columns.Add(new DataColumn("RecordItem_Object", typeof(Record)));
        }


        /// <summary>
        /// this method initialize the manager singleton class
        /// </summary>
        /// <returns>Manager instance</returns>
        public static Manager Instance
        {
            get
            {
                // Created on first access without any lock, and never replaced afterwards.
                if (m_objManager == null)
                {
                    m_objManager = new Manager();
                }
                return m_objManager;
            }
        }


        /// <summary>
        /// Only stores the destination and type; records themselves are routed by
        /// m_objReadingManager_OnDemandRecordFound while the context is Export.
        /// </summary>
        internal void SetExportInfo(string p_strDestPath, ExportType p_eExportType)
        {
            m_strDestPath = p_strDestPath;
            m_eExportType = p_eExportType;
        }

        /// <summary>
        /// Forwards a record's offset info to the hex view subscriber; an exception thrown by the
        /// subscriber is logged, not rethrown.
        /// </summary>
        internal void RecordHexView(RecordLengInfo p_objRecordLengInfo)
        {
            try
            {
                if (OnUpdateRecordHexView != null)
                    OnUpdateRecordHexView(p_objRecordLengInfo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "RecordHexView", ex);
            }
        }

        /// <summary>
        /// Same relay for the search result's hex view, through OnUpdateSearchRecordHexView.
        /// </summary>
        internal void SearchRecordHexView(RecordLengInfo p_objRecordLengInfo)
        {
            try
            {
                if (OnUpdateSearchRecordHexView != null)
                    OnUpdateSearchRecordHexView(p_objRecordLengInfo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "RecordHexView", ex);
            }
        }

        /// <summary>
        /// Writes a check-box state into one cell of the tabular table; an out-of-range row or
        /// column index is logged and ignored.
        /// </summary>
        internal void UpdateDataTable(int p_iRowIndex, int p_iColumnIndex, bool p_bIsChecked)
        {
            try
            {
                m_objRecordDataTable.Rows[p_iRowIndex][p_iColumnIndex] = p_bIsChecked;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "UpdateDataTable", ex);
            }

        }
        /// <summary>
        /// Reads the stored data page list and start offset of one table from the given database's
        /// TablesItemsInfoLLevel table, matching both table type and table ID; gives null if the
        /// query throws.
        /// </summary>
        public DataSet GetTablePageNoList(string p_strTablePageID, SQLiteForensicExplorer.Common.IDInfo p_idInfo, SQLiteReader.DatabaseTable.DatabaseTableTypes p_TableType)
        {
            const string methodName = "GetTablePageNoList";
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            Filter objTableIDfilter;
            objTableIDfilter = new Filter();

            try
            {
                strcolumnNames = new string[2] { "Table_DataPageNoList", "Table_StartOffset" };

                objTableIDfilter.FieldName = "Table_Type";
                // The type is compared by its enum name, the same form
                // m_objReadingManager_OnTableFound stores in the table type fields.
                objTableIDfilter.Value = p_TableType.ToString();
                objTableIDfilter.Operator = Operator.Equals;

                Filter objTableName;
                objTableName = new Filter();
                objTableName.FieldName = "TableID";
                objTableName.Value = p_strTablePageID;
                objTableName.Operator = Operator.Equals;

                objFilter = new Filter[2] { objTableIDfilter, objTableName };

                objDataSet = m_objStorageManager.GetRecords(p_idInfo.DataBaseID, p_idInfo.CaseID, TableType.TablesItemsInfoLLevel, strcolumnNames, objFilter, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", methodName, exception);
            }

            return objDataSet;
        }
        /// <summary>
        /// Starts a scan. The completion events and flag are reset first, then the queue thread is
        /// launched before Scan so it drains records as the reader raises them.
        /// </summary>
        public void ScanFile(string p_strFilePath, Common.Enumerators.ReaderType p_ReaderType, FilePropertyParams p_FilePropertyParams)
        {
            try
            {
                m_RecordContext = RecordContext.Scan;
                eventIndexingCompleted.Reset();
                eventStorageCompleted.Reset();
                m_IsScanCompleted = false;
                // Marked as background so it does not keep the process alive if the application
                // exits during a scan.
                new Thread(processRecordsQueue) { IsBackground = true }.Start();
                m_objReadingManager.Scan(p_strFilePath, p_ReaderType, p_FilePropertyParams);
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "SysFrmCreateCaseView_Load", f_objException);
            }
        }

        /// <summary>
        /// Points the storage manager at the executable's directory and creates the master database
        /// files there; returns false if there is no storage manager or creation throws.
        /// </summary>
        public bool InitialiseApp_Startup()
        {
            const string procName = "InitialiseApp_Startup";
            string strAppPath = string.Empty;
            bool blFlagStatus = false;
            try
            {
                if (m_objStorageManager != null)
                {
                    // The same directory is assigned both to the field and to the MasterDBPath
                    // property of the storage manager.
                    m_objStorageManager.m_strMasterDBPath = strAppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    m_objStorageManager.MasterDBPath = strAppPath;
                    blFlagStatus = m_objStorageManager.CreateMasterDBFiles(strAppPath);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "InitialiseApp_Startup", ex);
            }
            return blFlagStatus;
        }

        //This function is used to store the case name which is created by user
        public void AddCaseInfoToStorage(string p_objCaseName, string p_StrCaseDirectory)
        {
            // Creates Temp\<case name> beside the executable, saves the case row, makes it the
            // current case and creates the case's database files. Unlike most methods here it
            // rethrows after logging, so the caller sees the failure.
            try
            {
                string f_strCaseDirPath = string.Empty;

                f_strCaseDirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                f_strCaseDirPath = Path.Combine(Path.Combine(f_strCaseDirPath, "Temp"), p_objCaseName);
                if (!Directory.Exists(f_strCaseDirPath))
                    Directory.CreateDirectory(f_strCaseDirPath);
                CaseTabValue obCaseTable = new CaseTabValue();
                obCaseTable.CaseName = p_objCaseName;
                // The case ID is the MD5 of the name, so two cases with the same name get the same
                // ID and the same directory.
                obCaseTable.CaseID = m_objHashCalulator.ComputeMD5HashForString(p_objCaseName);
                obCaseTable.CaseDatabasePath = "CM.db";
                obCaseTable.CaseDirPath = f_strCaseDirPath;
                // Set before the save so every later save and query in this run targets this case.
                m_objCommon.CurrentCaseID = obCaseTable.CaseID;
                m_objStorageManager.Save(null, null, TableType.Cases, obCaseTable);
                m_objStorageManager.CreateCaseWiseDBFiles(f_strCaseDirPath);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "AddCaseInfoToStorage", exception);
                throw;
            }
        }
        /// <summary>
        /// This method will add the custodian details in database
        /// </summary>
        /// <param name="p_object"></param>
        public void AddCustodianInfoToStorage(CustodianInfoParams p_object)
        {
            const string procName = "AddCustodianInfoToStorage";
            try
            {
                // Copies the custodian fields into a value tied to the current case with a fresh
                // GUID as its ID, so two custodians with the same name still get separate rows.
                CustodianValue custodian = new CustodianValue();
                custodian.Custodain_Name = p_object.m_Custodain_Name;
                custodian.Custodain_EmailAddress = p_object.m_Custodain_EmailAddress;
                custodian.Custodain_PhoneNumber = p_object.m_Custodain_PhoneNumber;
                custodian.Custodain_Address = p_object.m_Custodain_Address;
                custodian.CaseID = m_objCommon.CurrentCaseID;
                custodian.Custodian_Id = Guid.NewGuid().ToString();
                m_objStorageManager.Save(null, m_objCommon.CurrentCaseID, TableType.Custodian, custodian);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", procName, exception);
            }

        }


        /// <summary>
        /// Registers a scanned file in the current case. Its ID is the MD5 of its path, its own
        /// database lives at &lt;case path&gt;\&lt;MD5&gt;\&lt;MD5&gt;.db, and it becomes the
        /// current file so that table and record saves during the scan go to that database.
        /// </summary>
        public void AddDBReaderToStorage(string p_strFilePath, string p_strCustodianName)
        {
            string strFileID = string.Empty;
            try
            {
                SourceFilesValue objSrcFileValue = new SourceFilesValue();
                objSrcFileValue.MD5Value = m_objHashCalulator.ComputeMD5HashForString(p_strFilePath);
                //Creating sqlite file for each scaned file
                objSrcFileValue.SourceFileDBPath = Path.Combine(Path.Combine(m_objStorageManager.m_strCasePath, objSrcFileValue.MD5Value), objSrcFileValue.MD5Value + ".db");
                objSrcFileValue.SrcFileName = Path.GetFileName(p_strFilePath);
                objSrcFileValue.CaseID = m_objCommon.CurrentCaseID;
                objSrcFileValue.SrcFilePath = p_strFilePath;
                strFileID = m_objHashCalulator.ComputeMD5HashForString(p_strFilePath);
                m_objCommon.CurrentFileID = objSrcFileValue.MD5Value;
                // A newly registered file starts with no journal ID.
                m_objCommon.JournalFileID = string.Empty;
                // The per-file database is created before the source-file row that points to it is
                // saved.
                m_objStorageManager.CreateReaderWiseDBFiles(objSrcFileValue.SourceFileDBPath);
                m_objStorageManager.Save(string.Empty, objSrcFileValue.CaseID, TableType.SourceFiles, objSrcFileValue);
            }
            catch (Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "AddDBReaderToStorage", f_objException);
            }
        }

        /// <summary>
        /// Stores the serialized DataBaseInfo against its source file ID in the case's
        /// SourceFilesProperties table; GetDataBaseInfoObject and OpenReader read it back.
        /// </summary>
        internal void AddFileScanStatus(DataBaseInfo p_objDatabaseInfo)
        {
            SourceFilePropertyValues SourceFileInfo = null;
            try
            {
                SourceFileInfo = new SourceFilePropertyValues();
                SourceFileInfo.SrcFileID = p_objDatabaseInfo.m_strSrcFileID;
                SourceFileInfo.DatabaseInfo_Object = GetByteFromObject(p_objDatabaseInfo);
                m_objStorageManager.Save(string.Empty, m_objCommon.CurrentCaseID, TableType.SourceFilesProperties, SourceFileInfo);

            }
            catch (Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "AddFileScanStatus", f_objException);
            }



        }

        /// <summary>
        /// Fetches the serialized DataBaseInfo rows for a source file ID from the current case;
        /// with a single filter the Or operator changes nothing.
        /// </summary>
        internal DataSet GetDataBaseInfoObject(string p_strFileID)
        {
            const string methodName = "GetDataBaseInfoObject";
            string[] strcolumnNames;
            Forensic.StorageFramework.Filter[] objFilter;
            DataSet objDataSet = null;
            try
            {
                strcolumnNames = new string[1] { "DataBaseInfo_Object" };
                Filter objFilterIDs;
                objFilterIDs = new Filter();
                objFilterIDs.FieldName = "SrcFileID";
                objFilterIDs.Value = p_strFileID;
                objFilter = new Filter[1] { objFilterIDs };
                objDataSet = m_objStorageManager.GetRecords(string.Empty, m_objCommon.CurrentCaseID, TableType.SourceFilesProperties, strcolumnNames, objFilter,
                                                          Forensic.StorageFramework.Logical_Operator.Or);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", methodName, exception);
            }

            return objDataSet;
        }


        /// <summary>
        /// Raises OnUpdateView with whatever object the caller passes; a subscriber's exception is
        /// logged.
        /// </summary>
        public void UpdateView(Object p_objUpdateView)
        {
            try
            {
                if (OnUpdateView != null)
                    OnUpdateView(p_objUpdateView);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "UpdateView", ex);
            }
        }
        #endregion
        #region "Callbacks"

        //This function is used to register Reading manager events
        private void RegisterReadingManagerEvents()
        {
            // The reader's RecordFound event goes to the context-switching handler, which reaches
            // the queueing handler only in Scan context.
            try
            {
                m_objReadingManager.OnTableFound += new ReadingManager.TableFound(m_objReadingManager_OnTableFound);
                m_objReadingManager.onTableComplete += new ReadingManager.TableComplete(m_objReadingManager_onTableComplete);
                m_objReadingManager.OnRecordFound += new ReadingManager.RecordFound(m_objReadingManager_OnDemandRecordFound);
                m_objReadingManager.OnScanComplete += new ReadingManager.ScanComplete(m_objReadingManager_OnScanComplete);
                m_objReadingManager.OnScanPercentage += new ReadingManager.ScanPercentage(objReadingManager_OnScanPercentage);
                m_objReadingManager.OnTableRecordReadComplete += new ReadingManager.TableRecordReadComplete(m_objReadingManager_OnTableRecordReadComplete);
                m_objReadingManager.OnRecordReadCompleteORStop += new ReadingManager.RecordReadCompleteORStop(m_objReadingManager_OnRecordReadCompleteORStop);
                m_objReadingManager.OnShowStopScanView += new ReadingManager.ShowStopScanView(m_objReadingManager_OnShowStopScanView);
                m_objReadingManager.OnRecordExoprtComplete += new ReadingManager.RecordExoprtComplete(m_objReadingManager_OnRecordExoprtComplete);
                m_objReadingManager.OnClearDS += new ReadingManager.ClearDS(m_objReadingManager_OnClearDS);


            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "SysFrmCreateCaseView_Load", f_objException);
            }
        }

        /// <summary>
        /// Drops the tabular data but keeps its columns, so the current table layout is ready for
        /// the next rows.
        /// </summary>
        void m_objReadingManager_OnClearDS()
        {
            m_objRecordsDataSet.Tables.Clear();
            m_objRecordDataTable.Rows.Clear();
            m_objRecordDataTable.Clear();
        }

        /// <summary>
        /// Relays the reader's export-complete event to the view.
        /// </summary>
        void m_objReadingManager_OnRecordExoprtComplete()
        {
            if (OnExoprtRecordComplete != null)
                OnExoprtRecordComplete();
        }

        /// <summary>
        /// Answers the reader's stop prompt: stops the reader only while a table's records are
        /// being read, and returns true in every case.
        /// </summary>
        bool m_objReadingManager_OnShowStopScanView()
        {
            bool blIsStopProcess = true;
            try
            {
                bool blIsTableScanning = m_objReadingManager.CheckTableRecordsScanning();
                if (blIsTableScanning)
                {
                    m_objReadingManager.StopProcess();
                }

            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "m_objReadingManager_OnShowStopScanView", exception);
            }
            return blIsStopProcess;

        }

        #region "RemoveInvalidCharsFromFileName"
        /// <summary>
        /// This method will remove the invalid characters in file name.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            // Replaces each character the platform rejects in file names with an underscore; on
            // Windows "a:b?.txt" becomes "a_b_.txt". A null name throws inside the loop and null
            // is returned.
            string sanitisedNameMustBeFilename = filename;
            try
            {
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    sanitisedNameMustBeFilename = sanitisedNameMustBeFilename.Replace(c, '_');
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "RemoveInvalidCharsFromFileName", ex);
            }
            return sanitisedNameMustBeFilename;
        }
        #endregion

        /// <summary>
        /// Runs when a record read finishes or is stopped: closes any progress window, notifies the
        /// view, then passes on what the finished context built.
        /// </summary>
        void m_objReadingManager_OnRecordReadCompleteORStop(RecordContext p_RecordContext)
        {
            try
            {
                if (m_objSysWaitProgressView != null)
                {
                    m_objSysWaitProgressView.IsStopWorking = true;
                    m_objSysWaitProgressView.Close();
                }
                if (OnRecordReadCompleteOrStop != null)
                    OnRecordReadCompleteOrStop();

                switch (p_RecordContext)
                {
                    // Tabular rows were already pushed to the view one by one, and Scan is
                    // finished by the scan-complete path, so neither needs more here.
                    case RecordContext.Tabuler:
                        break;

                    case RecordContext.Export:
                        if (OnExoprtRecordComplete != null)
                            OnExoprtRecordComplete();
                        break;

                    // Hands the whole hex offset table built by addRecordInfoProperty to the view.
                    case RecordContext.Hex:
                        if (OnRecordsOffsetForHex != null)
                            OnRecordsOffsetForHex(m_objRecordInfoPropertyTable);
                        break;
                    case RecordContext.Scan:
                        break;
                    // A copy is sent so the view's data set is untouched when the deleted-record
                    // table is cleared for the next read.
                    case RecordContext.Delete:
                        if (OnDeletedRecordSet != null)
                        {
                            DataSet objRecDataSet = null;
                            objRecDataSet = new DataSet();
                            DataTable objTable = m_objDeletedRecordTable.Copy();
                            objRecDataSet.Tables.Add(objTable);
                            OnDeletedRecordSet(objRecDataSet);
                        }
                        break;

                }

            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "m_objReadingManager_OnRecordReadCompleteORStop", f_objException);
            }


        }

        /// <summary>
        /// Relays table-record-read completion to the view.
        /// </summary>
        void m_objReadingManager_OnTableRecordReadComplete()
        {
            if (OnRecordReadComplete != null)
                OnRecordReadComplete();
        }

        /// <summary>
        /// Runs after the reader finishes a table: writes its final counts into storage, then in
        /// Tabular context refreshes the view's counts and in Export context commits that table's
        /// writer.
        /// </summary>
        void m_objReadingManager_onTableComplete(object p_objTable)
        {
            DatabaseTable objTable = (DatabaseTable)p_objTable;
            string strFilePath;
            try
            {
                // The counts stored when the table was found follow those its records gave since,
                // in the storage of the table's own database, found from the file ID its reader
                // gave it; a journal's table, whose reader the case does not know, in the current one.
                string strFileMD5 = m_objSrcFileInfoDict.TryGetValue(objTable.m_ObjTableID.m_objFileID.m_strFileID, out strFilePath)
                    ? m_objHashCalulator.ComputeMD5HashForString(strFilePath) : m_objCommon.CurrentFileID;
                // The update matches on the table ID alone and writes the three counts as strings.
                Filter objTableIDFilter = new Filter();
                objTableIDFilter.FieldName = "TableID";
                objTableIDFilter.Value = objTable.m_ObjTableID.m_strTableID;
                objTableIDFilter.Operator = Operator.Equals;
                m_objStorageManager.Update(strFileMD5, m_objCommon.CurrentCaseID, TableType.TablesItemsInfoLLevel,
                    new string[] { "RecordCount", "DeletedCount", "Secured_Deleted_Count" },
                    new string[] { objTable.m_uiNo_of_TotalRecords.ToString(), objTable.m_uiNO_of_DeletedRecords.ToString(), objTable.m_uiNO_of_SecuredDelRecords.ToString() },
                    new Filter[] { objTableIDFilter }, Forensic.StorageFramework.Logical_Operator.And);
                // The switch uses the manager's current context, not one carried by the event.
                switch (m_RecordContext)
                {
                    case RecordContext.Tabuler:
                        if (OnUpdateRecordCount != null)
                        {
                            OnUpdateRecordCount(p_objTable);
                        }
                        break;
                    case RecordContext.Export:
                        m_objWritingManager.CommitWriter(objTable.m_ObjTableID);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "m_objReadingManager_onTableComplete", f_objException);
            }

        }

        /// <summary>
        /// Routes each record the reader finds by m_RecordContext. The Scan branch only enqueues
        /// and leaves storage to processRecordsQueue; the other branches do their work in this
        /// handler.
        /// </summary>
        void m_objReadingManager_OnDemandRecordFound(object p_objRecord)
        {
            const string methodName = "m_objReadingManager_OnDemandRecordFound";
            DataRow objRecord = null;
            Record objSQliteRecord = (Record)p_objRecord;
            ExportType eExportType;
            string strFilePath = string.Empty;
            Record objRecordTobeSaved = null;
            string strRecordID = string.Empty;

            try
            {
                switch (m_RecordContext)
                {
                    case RecordContext.Tabuler:
                        // Adds a row to the tabular table, then passes the whole table to the view
                        // after every record.
                        objRecord = CreateDataTable(objRecord, objSQliteRecord);
                        if (OnUpdateTabulerViewWithDataSet != null)
                        {
                            OnUpdateTabulerViewWithDataSet(m_objRecordDataTable);
                        }

                        break;

                    case RecordContext.Hex:
                        addRecordInfoProperty(objSQliteRecord);
                        break;

                    case RecordContext.Export:
                        // With the media-only flag set, records skip the writer but are still
                        // offered to the media export subscriber.
                        if (!IsOnlyMediaFlag)
                            ExportItem(m_strDestPath, m_eExportType, objSQliteRecord);
                        if (OnExportMediaFiles != null)
                            OnExportMediaFiles(objSQliteRecord);
                        break;

                    case RecordContext.Scan:
                        m_objReadingManager_OnRecordFound(p_objRecord);
                        break;

                    case RecordContext.Delete:
                        // Only deleted and secure-deleted records are kept; active ones are
                        // dropped.
                        if (objSQliteRecord.m_RecordType == FileItems.RECORD_TYPE.DELETED || objSQliteRecord.m_RecordType == FileItems.RECORD_TYPE.SECURRED)
                        {
                            DataRow objDeltedRecord = m_objDeletedRecordTable.NewRow();
                            objDeltedRecord["RecordItem_Object"] = objSQliteRecord;
                            m_objDeletedRecordTable.Rows.Add(objDeltedRecord);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("Manager", methodName, ex);
            }
        }

        /// <summary>
        /// Adds one row to the hex offset table. The end offset is the payload end index when it is
        /// non-zero, otherwise the record end offset; a record starting at 4096 with payload end
        /// 4150 and record end 4200 is stored as 4096 to 4150.
        /// </summary>
        private void addRecordInfoProperty(Record f_objRecord)
        {
            const string methodName = "addRecordInfoProperty";
            try
            {
                DataRow objRow = m_objRecordInfoPropertyTable.NewRow();
                objRow["RecordItem_StartOffset"] = f_objRecord.m_iRecordStartOffset;
                if (f_objRecord.m_iRecordPayloadEndIndex != 0)
                    objRow["RecordItem_EndOffset"] = f_objRecord.m_iRecordPayloadEndIndex;
                else
                    objRow["RecordItem_EndOffset"] = f_objRecord.m_iRecordEndOffset;
                objRow["RecordItem_Type"] = f_objRecord.m_RecordType;
                objRow["RecordItem_Object"] = f_objRecord;
                m_objRecordInfoPropertyTable.Rows.Add(objRow);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", methodName, ex);
            }
        }

        /// <summary>
        /// Builds a tabular row from a record: column 0 gets the current check-box state, each
        /// value goes into the column of the same name, and a RecordInfo cell keeps the offsets and
        /// the Record for the hex and record views. The row passed in is replaced, not used.
        /// </summary>
        private DataRow CreateDataTable(DataRow objDataRow, Record f_objRecord)
        {
            const string methodName = "CreateDataTable";
            RecordLengInfo objRecPropPanel = null;
            try
            {
                if (m_objRecordsDataSet.Tables.Count == 0)
                {
                }

                objRecPropPanel = new RecordLengInfo();
                objRecPropPanel.RecordStartOffset = f_objRecord.m_iRecordStartOffset;
                objRecPropPanel.RecordEndOffset = f_objRecord.m_iRecordEndOffset;
                objRecPropPanel.m_objSQLiteRecord = f_objRecord;

                objDataRow = m_objRecordDataTable.NewRow();

                objDataRow[0] = m_bCheckBoxStatus;
                foreach (Column column in f_objRecord.m_ColumnList)
                {
                    if (column != null)
                    {

                        if (column.m_strColumnValue == null)
                            column.m_strColumnValue = ""; // fixes the bug "cannot insert null value into primary key field"

                        // Long values are cut for display; a 1000-character text shows its first
                        // 256 characters, while the full value stays in the Record held in
                        // RecordInfo.
                        if (column.m_strColumnValue.Length > 256)
                        {
                            // A column name missing from the table throws here, and the catch then
                            // leaves the row out of the table.
                            objDataRow[column.m_strColumnName] = column.m_strColumnValue.Substring(0, 256);
                        }
                        else
                            objDataRow[column.m_strColumnName] = column.m_strColumnValue;
                    }
                }
                // Added when the table was built without addColumnsInDataTable, which otherwise
                // creates it.
                if (!m_objRecordDataTable.Columns.Contains("RecordInfo"))
                    m_objRecordDataTable.Columns.Add(new DataColumn("RecordInfo", typeof(RecordLengInfo)));
                objDataRow["RecordInfo"] = objRecPropPanel;
                m_objRecordDataTable.Rows.Add(objDataRow);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", methodName, ex);
            }
            return objDataRow;
        }

        /// <summary>
        /// Resets a table's schema for one database table: an unnamed bool column defaulting to
        /// false first, then one text column per name, then the RecordInfo column. The first column
        /// is added to m_objRecordDataTable directly, which is the same table p_objTable refers to
        /// in GetRecords, its only caller here.
        /// </summary>
        private void addColumnsInDataTable(ref DataTable p_objTable, ArrayList p_ColumnList)
        {
            const string methodName = "addColumnsInDataTable";
            try
            {
                p_objTable.Columns.Clear();
                p_objTable.Rows.Clear();
                DataColumn objColumn = new DataColumn();
                // An empty name makes the DataTable assign a default name such as Column1 when the
                // column is added.
                objColumn.ColumnName = "";
                objColumn.DataType = typeof(bool);
                objColumn.DefaultValue = false;
                m_objRecordDataTable.Columns.Add(objColumn);

                foreach (string columnName in p_ColumnList)
                {
                    p_objTable.Columns.Add(columnName);
                }
                p_objTable.Columns.Add(new DataColumn("RecordInfo", typeof(RecordLengInfo)));
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", methodName, ex);
            }

        }

        //This function is used to register Search manager events
        private void RegisterSearchManagerEvents()
        {
            try
            {
                // Search hits come back through OnSearchDocument and are grouped in
                // m_dictFileSearchResult.
                m_objSearchManager.OnSearchDocument += new SearchDocumentFound(m_objSearchManager_OnSearchDocument);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "RegisterSearchManagerEvents", ex);
            }
        }

        /// <summary>
        /// Reads a chosen table's records with an empty file path; results come back through the
        /// record events and are handled by the current context.
        /// </summary>
        public void ReadSelectedTable(DatabaseTable p_objTable)
        {
            try
            {
                m_objReadingManager.ReadTableRecords(p_objTable, string.Empty);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "ReadTableRecords", ex);
            }
        }

        /// <summary>
        /// Finishes a scan in order: flags completion so the queue thread may exit, waits until
        /// that thread has flushed storage, closes the index if one was opened, then tells the
        /// view, so the view is only told once the records are stored.
        /// </summary>
        void m_objReadingManager_OnScanComplete(object p_obj)
        {
            try
            {
                // Set before the wait, because the queue thread signals only after it sees this
                // flag with an empty queue.
                m_IsScanCompleted = true;
                // The records are indexed on the queue's thread as they are handed on, so the
                // index is whole once the queue is flushed.
                eventStorageCompleted.WaitOne();
                if (IsIndexing)
                {
                    m_objSearchManager.CloseIndex();
                    IsIndexing = false;
                }
                //Event for notifying the Main screen tree view
                if (OnScanComplete != null)
                    OnScanComplete(p_obj);

            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "ReadTableRecords", f_objException);
            }
        }

        //This function is called when a table is found in the file
        void m_objReadingManager_OnTableFound(object p_objTable)
        {
            // Stores a found table twice in the current file's database, once as the serialized
            // DatabaseTable with its name and type and once as the info row with page list,
            // unallocated offsets, counts and start offset, then tells the view. Nothing is stored
            // when no one subscribes to OnTableFound.
            DatabaseTable objTable = (DatabaseTable)p_objTable;
            StringBuilder sbColumnNames = null;
            try
            {
                //Adding SQLite tables data to Storage
                if (p_objTable != null)
                {
                    if (OnTableFound != null)
                    {
                        TableValue objTableTable = new TableValue();
                        objTableTable.m_Table_Name = objTable.m_strTableName;
                        objTableTable.m_TableID = objTable.m_ObjTableID.m_strTableID;
                        objTableTable.m_Table_Type = objTable.m_objTableType.ToString();
                        objTableTable.m_Table_Object = GetByteFromObject(objTable);
                        TableInfoPropertyValue objTableInfoPro = new TableInfoPropertyValue();
                        objTableInfoPro.m_TableItemID = objTable.m_ObjTableID.m_strTableID;
                        objTableInfoPro.m_TableItem_Name = objTable.m_strTableName;
                        objTableInfoPro.UnAllocatedRegionOffsetList = GetByteFromObject(objTable.m_objUnallocatedSpaceOffsetList);
                        objTableInfoPro.m_Table_DataPageNoList = GetByteFromObject(objTable.DataPageNumberList);

                        // The counts are converted to int; a count beyond the int range throws,
                        // and the table is then neither stored nor shown.
                        objTableInfoPro.m_DeletedCount = System.Convert.ToInt32(objTable.m_uiNO_of_DeletedRecords);
                        objTableInfoPro.m_RecordCount = System.Convert.ToInt32(objTable.m_uiNo_of_TotalRecords);
                        objTableInfoPro.m_SecuredDeletedCount = System.Convert.ToInt32(objTable.m_uiNO_of_SecuredDelRecords);
                        objTableInfoPro.m_TableStartOffset = objTable.TableStartOffset;
                        objTableInfoPro.m_TableItem_Type = objTable.m_objTableType.ToString();
                        m_objStorageManager.Save(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID, TableType.TablesListsItemLLevel, objTableTable);
                        m_objStorageManager.Save(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID, TableType.TablesItemsInfoLLevel, objTableInfoPro);
                        OnTableFound(p_objTable);
                    }
                }
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "SysFrmCreateCaseView_Load", f_objException);
            }
        }

        //This function is called when a Record is Found in a table
        void m_objReadingManager_OnRecordFound(object p_objRecord)
        {
            try
            {
                // Locked because processRecordsQueue dequeues on the scan's background thread.
                lock (m_queForRecords)
                    m_queForRecords.Enqueue(p_objRecord);
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "m_objReadingManager_OnRecordFound", f_objException);
            }
        }

        /// <summary>
        /// Body of the scan's background thread. It dequeues records, raises OnRecordFound and
        /// saves each by the configured storage mode; with an empty queue it polls once a second,
        /// and once the queue is empty and the scan is flagged complete it runs the storage
        /// transaction, signals eventStorageCompleted and exits.
        /// </summary>
        private void processRecordsQueue()
        {
            bool blWait = true;
            Dictionary<string, string> objdictRecord = null;
            try
            {
                while (blWait)
                {
                    if (m_queForRecords.Count > 0)
                    {
                        Record objRecord;
                        lock (m_queForRecords)
                            objRecord = (Record)(m_queForRecords.Dequeue());
                        // A null entry is skipped without raising an event or saving.
                        if (objRecord != null)
                        {
                            if (OnRecordFound != null)
                                OnRecordFound(objRecord);

                            //Save to Storage by mode.
                            switch ((StorageMode)Enum.Parse(typeof(StorageMode), MessageClass.StorageMode))
                            {
                                // ReaderBase reads records from the reader when they are shown; the
                                // records of an indexed scan are kept too, so that search hits can
                                // be read back by their IDs.
                                case StorageMode.ReaderBase:
                                case StorageMode.Dataset:
                                    // Two rows per record go to the current file's database: the
                                    // list row with ID, table ID, serialized Record and types, and
                                    // the property row with offsets that the hex queries read.
                                    RecordInfoValue objRecordInfo = new RecordInfoValue();
                                    objRecordInfo.Record_ID = objRecord.m_objRecordID.m_strRecordID;
                                    objRecordInfo.Table_ID = objRecord.m_objRecordID.m_ObjTableID.m_strTableID;
                                    objRecordInfo.RecordItem_Object = GetByteFromObject(objRecord);
                                    objRecordInfo.m_RecordItem_Type = objRecord.m_RecordType.ToString();
                                    objRecordInfo.m_RecordDataBase_Type = objRecord.m_objDatabaseRecordTypes.ToString();
                                    m_objStorageManager.Save(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID, TableType.TablesItemsList, objRecordInfo);
                                    RecordInfoPropertyValue objRecordInfoProperty = new RecordInfoPropertyValue();
                                    // Same end-offset rule as addRecordInfoProperty: payload end
                                    // index when non-zero, else record end offset.
                                    if (objRecord.m_iRecordPayloadEndIndex != 0)
                                        objRecordInfoProperty.Record_EndOffset = Convert.ToUInt64(objRecord.m_iRecordPayloadEndIndex);
                                    else
                                        objRecordInfoProperty.Record_EndOffset = objRecord.m_iRecordEndOffset;
                                    objRecordInfoProperty.Record_ID = objRecord.m_objRecordID.m_strRecordID;
                                    objRecordInfoProperty.Record_StartOffset = objRecord.m_iRecordStartOffset;
                                    objRecordInfoProperty.Record_Type = objRecord.m_RecordType.ToString();
                                    objRecordInfoProperty.Table_ID = objRecord.m_objRecordID.m_ObjTableID.m_strTableID;
                                    objRecordInfoProperty.Record_Object = GetByteFromObject(objRecord);
                                    objRecordInfoProperty.Database_Type = objRecord.m_objDatabaseRecordTypes.ToString();
                                    m_objStorageManager.Save(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID, TableType.RecordsInfoProperties, objRecordInfoProperty);

                                    break;

                                case StorageMode.DataBase:

                                    // Stores the record as column name to value pairs in a storage
                                    // table named after the record's own table.
                                    objdictRecord = new Dictionary<string, string>();
                                    for (int i = 0; i < objRecord.m_ColumnList.Length; i++)
                                    {
                                        String _strColumnName = objRecord.m_ColumnList[i].m_strColumnName;
                                        String _strColumnValue = objRecord.m_ColumnList[i].m_strColumnValue;
                                        objdictRecord.Add(_strColumnName, _strColumnValue);
                                    }

                                    m_objStorageManager.Save(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID, objRecord.m_strTableName, objdictRecord);


                                    break;
                            }
                        }
                    }
                    // Inner wait: leaves as soon as records arrive, and runs the final transaction
                    // only when the queue is empty and the scan is done.
                    while (true)
                    {
                        if (m_queForRecords.Count > 0)
                            break;

                        if (m_IsScanCompleted)
                        {
                            // Runs the pending storage work for the current file, then releases
                            // the scan-complete handler blocked on this event.
                            m_objStorageManager.RunTransaction(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID);
                            eventStorageCompleted.Set();
                            blWait = false;
                            break;
                        }
                        // Polls once a second, so a finished scan can wait up to a second before
                        // its final flush.
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "SetCustodianList", f_objException);
            }
        }
        /// <summary>
        /// Lists custodian IDs and names for the current case.
        /// </summary>
        internal DataSet GetCustodianList()
        {
            const string methodName = "getCustodianList";
            string[] strcolumnNames = null;
            Filter[] objFilter = null;
            DataSet objDataSet = null;
            Filter objCaseID;
            objCaseID = new Filter();
            try
            {
                strcolumnNames = new string[2] { "Custodian_Id", "Custodain_Name" };
                objCaseID.FieldName = "CaseID";
                objCaseID.Value = m_objCommon.CurrentCaseID;
                objCaseID.Operator = Operator.Equals;
                objFilter = new Filter[1] { objCaseID };
                objDataSet = m_objStorageManager.GetRecords(null, m_objCommon.CurrentCaseID, TableType.Custodian,
                                                          strcolumnNames, objFilter, Logical_Operator.And);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "SetCustodianList", exception);
            }

            return objDataSet;
        }

        /// <summary>
        /// Passes a custodian name to OnUpdateCustodianList subscribers.
        /// </summary>
        internal void SetCustodianList(string p_strCustodianName)
        {
            try
            {
                if (OnUpdateCustodianList != null)
                {
                    OnUpdateCustodianList(p_strCustodianName);
                }
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "SetCustodianList", f_objException);
            }
        }

        /// <summary>
        /// Clears any existing reader and path entries for the file before the view is told to
        /// start reading it.
        /// </summary>
        internal void SetReader(string p_strFileName)
        {
            try
            {
                // A file this run scanned already, added to another case, gets a new reader.
                removeReader(p_strFileName);
                if (OnStartReadingFile != null)
                    OnStartReadingFile(p_strFileName);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetReader", ex);
            }
        }

        //This function is used to Build Index
        internal void IndexItem(object p_objRecord, string p_strIndexingDir)
        {
            try
            {
                // Adds one record to the search index at the given directory, creating the
                // directory and opening the index writer on the first call of a scan;
                // m_objReadingManager_OnScanComplete closes the writer.
                IndexParams f_objIndexParams = new IndexParams();
                f_objIndexParams.m_objRecord = (Record)p_objRecord;
                f_objIndexParams.m_strIndexPath = p_strIndexingDir;
                f_objIndexParams.m_strFileId = m_objCommon.CurrentFileID;
                if (!Directory.Exists(p_strIndexingDir))
                    Directory.CreateDirectory(p_strIndexingDir);
                // IsIndexing stays true until scan completion, so later calls reuse the open
                // writer.
                if (!IsIndexing)
                {
                    m_objSearchManager.InitializeIndexWriter(p_strIndexingDir);
                    IsIndexing = true;
                }
                m_objSearchManager.BuildIndex(f_objIndexParams);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "IndexItem", ex);
            }
        }



        /// <summary>
        /// Runs a search; each hit arrives through m_objSearchManager_OnSearchDocument.
        /// </summary>
        internal void Search(SearchParams p_objSearchParams)
        {
            try
            {
                m_objSearchManager.Search(p_objSearchParams);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "Search", ex);
            }
        }

        /// <summary>
        /// Groups a search hit: the first column's value is the outer key, the second column's
        /// value the inner key, the third column's value is appended. Hits with values (A, t1, r5)
        /// and (A, t1, r9) give A → t1 → [r5, r9].
        /// </summary>
        void m_objSearchManager_OnSearchDocument(object p_objRecord)
        {
            try
            {
                Dictionary<string, List<string>> filterSearchResulDictionary;
                List<string> lstSearchKeyData;
                Record objRecord = (Record)p_objRecord;
                if (m_dictFileSearchResult.TryGetValue(objRecord.m_ColumnList[0].m_strColumnValue, out filterSearchResulDictionary))
                {
                    // For a known outer key a hit is added only when its second column is named
                    // TABLENAME; the first hit of a new outer key is added without that check.
                    if (objRecord.m_ColumnList[1].m_strColumnName == SearchManager.IndexPropeties.TABLENAME.ToString())
                    {
                        if (filterSearchResulDictionary.TryGetValue(objRecord.m_ColumnList[1].m_strColumnValue, out lstSearchKeyData))
                        {
                            lstSearchKeyData.Add(objRecord.m_ColumnList[2].m_strColumnValue);
                        }
                        else
                        {
                            lstSearchKeyData = new List<string>();
                            lstSearchKeyData.Add(objRecord.m_ColumnList[2].m_strColumnValue);
                            filterSearchResulDictionary.Add(objRecord.m_ColumnList[1].m_strColumnValue, lstSearchKeyData);
                        }
                    }
                }
                else
                {
                    filterSearchResulDictionary = new Dictionary<string, List<string>>();
                    lstSearchKeyData = new List<string>();
                    lstSearchKeyData.Add(objRecord.m_ColumnList[2].m_strColumnValue);
                    filterSearchResulDictionary.Add(objRecord.m_ColumnList[1].m_strColumnValue, lstSearchKeyData);
                    m_dictFileSearchResult.Add(objRecord.m_ColumnList[0].m_strColumnValue, filterSearchResulDictionary);
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "m_objSearchManager_OnSearchDocument", ex);
            }

        }

        /// <summary>
        /// Relays the reader's scan progress to the view.
        /// </summary>
        void objReadingManager_OnScanPercentage(object p_obj)
        {
            try
            {
                if (OnScanPercentage != null)
                    OnScanPercentage(p_obj);
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "objReadingManager_OnScanPercentage", f_objException);
            }
        }

        #endregion

        #region "External Methods"

        #region "Serialization"

        /// <summary>
        /// Serializes an object with BinaryFormatter into a byte array of exactly the stream's
        /// length. A type that cannot be serialized is logged and gives null. Tables, records, page
        /// lists and DataBaseInfo are stored this way and read back by GetObjectFromByte.
        /// </summary>
        public byte[] GetByteFromObject(object p_obj)
        {
            byte[] byBuff = null;
            MemoryStream objMemoryStream = null;
            BinaryFormatter objBinFormatter = null;
            try
            {
                objMemoryStream = new MemoryStream();
                objBinFormatter = new BinaryFormatter();
                objBinFormatter.Serialize(objMemoryStream, p_obj);
                // Rewinds so the read starts at the first byte written.
                objMemoryStream.Position = 0;
                byBuff = new byte[objMemoryStream.Length];
                objMemoryStream.Read(byBuff, 0, (int)objMemoryStream.Length);
                objMemoryStream.Close();
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "GetByteFromObject", f_objException);
            }
            return byBuff;
        }

        /// <summary>
        /// Reverses GetByteFromObject; a null or unreadable buffer is logged and gives null.
        /// </summary>
        public object GetObjectFromByte(byte[] p_objByte)
        {
            object objReturn = null;
            MemoryStream objMemoryStream = null;
            BinaryFormatter objBinFormatter = null;
            try
            {
                objMemoryStream = new MemoryStream(p_objByte);
                objBinFormatter = new BinaryFormatter();
                objReturn = objBinFormatter.Deserialize(objMemoryStream);
                objMemoryStream.Close();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetObjectFromByte", ex);
            }
            return objReturn;
        }

        #endregion

        /// <summary>
        /// Looks up the stored file name for a file ID, which AddDBReaderToStorage sets to the MD5
        /// of the path; when no row matches, Rows[0] throws and the empty default is returned.
        /// </summary>
        internal string getFileName(String p_fileId)
        {
            const string methodName = "getFileName";
            string strFileName = String.Empty;
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            try
            {
                strcolumnNames = new string[1] { "SrcFileName" };

                Filter objCaseIDfilter;
                objCaseIDfilter = new Filter();

                objCaseIDfilter.FieldName = "MD5Value";
                objCaseIDfilter.Value = p_fileId;

                objFilter = new Filter[1] { objCaseIDfilter };
                objDataSet = m_objStorageManager.GetRecords(string.Empty, m_objCommon.CurrentCaseID, TableType.SourceFiles,
                                                          strcolumnNames, objFilter, Logical_Operator.Or);

                DataRow row = objDataSet.Tables[0].Rows[0];
                strFileName = row["SrcFileName"].ToString();

            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", methodName, exception);
            }

            return strFileName;
        }

        /// <summary>
        /// Looks up a source file path by SrcFileID rather than by MD5; returns empty when no row
        /// matches.
        /// </summary>
        internal String getSrcFilePath(String srcFileId)
        {
            const string methodName = "getSrcFilePath";
            string strFilePath = String.Empty;
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            try
            {
                strcolumnNames = new string[1] { "SrcFilePath" };

                Filter objCaseIDfilter;
                objCaseIDfilter = new Filter();

                objCaseIDfilter.FieldName = "SrcFileID";
                objCaseIDfilter.Value = srcFileId;

                objFilter = new Filter[1] { objCaseIDfilter };
                objDataSet = m_objStorageManager.GetRecords(string.Empty, m_objCommon.CurrentCaseID, TableType.SourceFiles,
                                                          strcolumnNames, objFilter, Logical_Operator.Or);

                DataRow row = objDataSet.Tables[0].Rows[0];
                strFilePath = row["SrcFilePath"].ToString();

            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", methodName, exception);
            }

            return strFilePath;
        }

        /// <summary>
        /// Reads the in-memory path for a source file ID; an absent ID gives null, since
        /// TryGetValue sets its out value to null.
        /// </summary>
        internal String getSourcFilePathFromDict(String srcFileID)
        {
            const string methodName = "getSourcFilePathFromDict";
            String strFilePath = String.Empty;
            try
            {
                m_objSrcFileInfoDict.TryGetValue(srcFileID, out strFilePath);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", methodName, ex);
            }
            return strFilePath;
        }
        /// <summary>
        /// Drops one source file entry; an absent ID changes nothing.
        /// </summary>
        internal void RemoveFileInfoFromDict(String srcFileID)
        {
            try
            {
                if (m_objSrcFileInfoDict.ContainsKey(srcFileID))
                {
                    m_objSrcFileInfoDict.Remove(srcFileID);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "RemoveFileInfoFromDict", ex);
            }
        }
        internal void RemoveFileInfoFromDictFromPath(string srcFilePath)
        {
            try
            {
                if (m_objSrcFileInfoDict.ContainsValue(srcFilePath))
                {

                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "RemoveFileInfoFromDict", ex);
            }
        }


        /// <summary>
        /// Reads the serialized active records of one table and database type, joining the three
        /// filters with And. The record type is passed as the enum value while the database type is
        /// passed as its name.
        /// </summary>
        internal DataSet GetRecords(string p_strTableID, SQLiteForensicExplorer.Common.IDInfo p_idInfo, SQLiteReader.DatabaseTable.DatabaseTableTypes p_tableType)
        {
            const string methodName = "GetRecords";
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet p_objDataSet = null;
            Filter objCaseIDfilter;
            objCaseIDfilter =new Filter();
            try
            {
                strcolumnNames = new string[1] { "RecordItem_Object" };
                objCaseIDfilter.FieldName = "RecordDataBase_Type";
                objCaseIDfilter.Value = p_tableType.ToString();
                objCaseIDfilter.Operator = Operator.Equals;
                Filter objTableName;
                objTableName =new Filter();
                objTableName.FieldName = "Table_ID";
                objTableName.Value = p_strTableID;
                objTableName.Operator = Operator.Equals;

                Filter objType;
                objType =new Filter();
                objType.FieldName = "RecordItem_Type";
                objType.Value = FileItems.RECORD_TYPE.ACTIVE;
                objType.Operator = Operator.Equals;

                objFilter = new Filter[3] { objCaseIDfilter, objTableName, objType };
                p_objDataSet = m_objStorageManager.GetRecords(p_idInfo.DataBaseID, p_idInfo.CaseID, TableType.TablesItemsList,
                                                          strcolumnNames, objFilter, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", methodName, exception);
            }

            return p_objDataSet;
        }

        /// <summary>
        /// Same query as GetRecords without the database-type filter, so active records of any
        /// database type in that table come back.
        /// </summary>
        internal DataSet GetActiveRecords(string p_strTableID, SQLiteForensicExplorer.Common.IDInfo p_idInfo)
        {
            const string methodName = "GetActiveRecords";
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet p_objDataSet = null;
            try
            {
                strcolumnNames = new string[1] { "RecordItem_Object" };

                Filter objType;
                objType =new Filter();
                objType.FieldName = "RecordItem_Type";
                objType.Value = FileItems.RECORD_TYPE.ACTIVE;
                objType.Operator = Operator.Equals;

                Filter objTableName;
                objTableName =new Filter();
                objTableName.FieldName = "Table_ID";
                objTableName.Value = p_strTableID;
                objTableName.Operator = Operator.Equals;



                objFilter = new Filter[2] { objType, objTableName };
                p_objDataSet = m_objStorageManager.GetRecords(p_idInfo.DataBaseID, p_idInfo.CaseID, TableType.TablesItemsList,
                                                          strcolumnNames, objFilter, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", methodName, exception);
            }

            return p_objDataSet;
        }

        /// <summary>
        /// Shows or hides the tabular tab through OnShowTabulerTab.
        /// </summary>
        internal void SetTabulerTab(bool IsShowTabuler)
        {
            try
            {
                if (OnShowTabulerTab != null)
                    OnShowTabulerTab(IsShowTabuler);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetTabulerView", ex);
            }

        }

        /// <summary>
        /// Passes a page number to the page navigator subscriber.
        /// </summary>
        internal void SetPageNoIntoNavigator(string p_pageNo)
        {
            try
            {
                if (onUpdatePageNavigatorCount != null)
                    onUpdatePageNavigatorCount(p_pageNo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetPageNoIntoNavigator", ex);
            }

        }
        /// <summary>
        /// Passes a search result object to OnUpdateSearchView.
        /// </summary>
        internal void SetSearchView(Object p_dataSet)
        {
            try
            {
                if (OnUpdateSearchView != null)
                    OnUpdateSearchView(p_dataSet);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetSearchView", ex);
            }

        }
        #region "Queries"

        /// <summary>
        /// Shows or hides the record panel through OnShowRecordPanel.
        /// </summary>
        internal void SetRecordViewPanel(bool IsShowPanel)
        {
            try
            {
                if (OnShowRecordPanel != null)
                    OnShowRecordPanel(IsShowPanel);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetRecordViewPanel", ex);
            }
        }

        /// <summary>
        /// Reads every serialized table object stored for a file; with no filter, all rows of
        /// TablesListsItemLLevel come back.
        /// </summary>
        internal DataSet GetTables(string p_fileId)
        {

            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            try
            {
                strcolumnNames = new string[1] { "Table_Object" };

                objDataSet = m_objStorageManager.GetRecords(p_fileId, m_objCommon.CurrentCaseID, TableType.TablesListsItemLLevel, strcolumnNames, null,
                                                          Forensic.StorageFramework.Logical_Operator.Or);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetTables", ex);
            }

            return objDataSet;
        }

        /// <summary>
        /// Reads name and counts of every table of a file from the info table that
        /// m_objReadingManager_onTableComplete keeps current.
        /// </summary>
        internal DataSet GetTablesProperties(string p_fileId)
        {
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            try
            {
                strcolumnNames = new string[4] { "Table_Name", "DeletedCount", "RecordCount", "Secured_Deleted_Count" };


                objDataSet = m_objStorageManager.GetRecords(p_fileId, m_objCommon.CurrentCaseID, TableType.TablesItemsInfoLLevel,
                                                          strcolumnNames, null, Forensic.StorageFramework.Logical_Operator.Or);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetTables", ex);
            }

            return objDataSet;
        }

        /// <summary>
        /// Reads all property columns of records whose start offset lies in [start, end] inclusive
        /// and whose database type matches; start 8192 and end 12287 match records starting at 8192
        /// or 12287 but not 12288. Also makes the given IDs the current file and case.
        /// </summary>
        internal DataSet GetRecordsInPage(ulong p_iPageStartOffest, ulong p_iPageEndOffest, SQLiteForensicExplorer.Common.IDInfo p_objIDInfo, SQLiteReader.DatabaseTable.DatabaseTableTypes p_DataBaseType)
        {
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet p_objDataSet = null;
            m_objCommon.CurrentFileID = p_objIDInfo.DataBaseID;
            m_objCommon.CurrentCaseID = p_objIDInfo.CaseID;
            try
            {
                Filter objStartOffsetFilter;
                objStartOffsetFilter =new Filter();
                objStartOffsetFilter.FieldName = "RecordItem_StartOffset";
                objStartOffsetFilter.Value = p_iPageStartOffest;
                objStartOffsetFilter.Operator = Operator.EqualsOrGreaterThan;
                Filter objEndOffsetFilter;
                objEndOffsetFilter =new Filter();
                objEndOffsetFilter.FieldName = "RecordItem_StartOffset";
                objEndOffsetFilter.Value = p_iPageEndOffest;
                objEndOffsetFilter.Operator = Operator.EqualsOrLessThan;
                Filter objRecordDBType;
                objRecordDBType =new Filter();
                objRecordDBType.FieldName = "RecordDataBase_Type";
                objRecordDBType.Value = p_DataBaseType;
                objRecordDBType.Operator = Operator.Equals;
                objFilter = new Filter[3] { objStartOffsetFilter, objEndOffsetFilter, objRecordDBType };
                p_objDataSet = m_objStorageManager.GetRecords(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID, TableType.RecordsInfoProperties, null, objFilter, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetRecordsInPage", ex);
            }

            return p_objDataSet;
        }

        /// <summary>
        /// Asks the reader for one page's details by number and file; the returned object replaces
        /// the one built here, and null comes back if the call throws.
        /// </summary>
        internal PageInfo GetUnAllocatedOffsets(int p_iPageNo, String p_strFilePath, SQLiteReader.DatabaseTable.DatabaseTableTypes p_objNodeType)
        {
            PageInfo objUnAllocationSpace = null;

            try
            {
                objUnAllocationSpace = new PageInfo();
                // Both enums number the database 0 and its journal 1; the value carries over, not the name.
                objUnAllocationSpace.m_PageType = (FileItems.ReaderType)(int)p_objNodeType;
                objUnAllocationSpace.m_iPageNo = p_iPageNo;
                objUnAllocationSpace = m_objReadingManager.GetPageInfo(objUnAllocationSpace, p_strFilePath);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetUnAllocatedOffsets", ex);
            }
            return objUnAllocationSpace;
        }

        /// <summary>
        /// Tells the view to run its query, through OnExecuteQueryOnKeyPress.
        /// </summary>
        internal void ExecuteQueryOnKeyPressEvent()
        {
            try
            {
                if (OnExecuteQueryOnKeyPress != null)
                    OnExecuteQueryOnKeyPress();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetCheckBoxStatus", ex);
            }
        }

        #endregion


        /// <summary>
        /// Reads all columns of info rows whose table start offset lies in the inclusive range,
        /// from the current file and case.
        /// </summary>
        internal DataSet GetUnAllocatedOffsets(int p_iPageStartOffest, int p_iPageEndOffest)
        {
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet p_objDataSet = null;
            Filter objStartOffsetFilter;
            objStartOffsetFilter = new Filter();
            try
            {
                strcolumnNames = new string[1] { "Table_UnAllocatedRegionOffsetList" };
                objStartOffsetFilter.FieldName = "Table_StartOffset";
                objStartOffsetFilter.Value = p_iPageStartOffest;
                objStartOffsetFilter.Operator = Operator.EqualsOrGreaterThan;
                Filter objEndOffsetFilter;
                objEndOffsetFilter = new Filter();
                objEndOffsetFilter.FieldName = "Table_StartOffset";
                objEndOffsetFilter.Value = p_iPageEndOffest;
                objEndOffsetFilter.Operator = Operator.EqualsOrLessThan;
                objFilter = new Filter[2] { objStartOffsetFilter, objEndOffsetFilter };
                p_objDataSet = m_objStorageManager.GetRecords(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID,
                                                           TableType.TablesItemsInfoLLevel, null,
                                                          objFilter, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetRecordsInPage", exception);
            }

            return p_objDataSet;
        }

        /// <summary>
        /// Queries stored record properties of the current file with a start-offset filter of at
        /// least the position and an end-offset filter of at most the position, joined with And.
        /// </summary>
        internal DataSet GetRecordsOfHexPosition(long p_iHexOffest)
        {
            string[] strcolumnNames = null;
            Filter[] objFilter = null;
            DataSet p_objDataSet = null;
            Filter objStartOffsetFilter;
            objStartOffsetFilter =new Filter();
            try
            {
                strcolumnNames = new string[1] { "RecordItem_Object" };
                objStartOffsetFilter.FieldName = "RecordItem_StartOffset";
                objStartOffsetFilter.Value = p_iHexOffest;
                objStartOffsetFilter.Operator = Operator.EqualsOrGreaterThan;
                Filter objEndOffsetFilter;
                objEndOffsetFilter =new Filter();
                objEndOffsetFilter.FieldName = "RecordItem_EndOffset";
                objEndOffsetFilter.Value = p_iHexOffest;
                objEndOffsetFilter.Operator = Operator.EqualsOrLessThan;
                objFilter = new Filter[2] { objStartOffsetFilter, objEndOffsetFilter };
                p_objDataSet = m_objStorageManager.GetRecords(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID,
                                                          Forensic.StorageFramework.TableType.RecordsInfoProperties, strcolumnNames,
                                                          objFilter, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetRecordsInPage", ex);
            }
            return p_objDataSet;
        }

        /// <summary>
        /// Finds the record covering a position in the in-memory hex table, bounds inclusive; a
        /// record from 100 to 180 matches positions 100 through 180. When rows overlap, the first
        /// match is taken.
        /// </summary>
        internal Record GetRecordOfHexPosition(long p_iPosition)
        {
            Record objRecord = null;
            try
            {
                string strFilterExp = "RecordItem_StartOffset<=" + p_iPosition.ToString() + " and RecordItem_EndOffset>=" + p_iPosition.ToString();
                DataRow[] dataRows = m_objRecordInfoPropertyTable.Select(strFilterExp);
                // A position outside any record has none.
                if (dataRows.Length > 0)
                {
                    DataRow row = dataRows[0];
                    objRecord = (Record)row["RecordItem_Object"];
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetRecordOfHexPosition", ex);
            }
            return objRecord;
        }

        /// <summary>
        /// Reads start and end offsets of stored records of one type, limited to a table when an ID
        /// is given; a null or empty table ID leaves that filter out, so every table matches.
        /// </summary>
        internal DataSet GetSpecifiedRecords(string p_strTableID,
                                                           SQLiteForensicExplorer.Common.IDInfo p_objIDInfo,
                                                           FileItems.RECORD_TYPE p_objRecordType)
        {
            String[] strcolumnNames = null;
            Filter[] objFilter = null;
            DataSet objDataSet = null;
            Filter objRecordTypeFilter;
            objRecordTypeFilter = new Filter();
            Filter objTableIDFilter;
            objTableIDFilter = new Filter();
            string dataBaseID = p_objIDInfo.DataBaseID;
            string caseID = p_objIDInfo.CaseID;
            try
            {
                strcolumnNames = new String[2] { "RecordItem_StartOffset", "RecordItem_EndOffset" };

                objRecordTypeFilter.FieldName = "RecordItem_Type";
                objRecordTypeFilter.Value = p_objRecordType.ToString();
                objRecordTypeFilter.Operator = Operator.Equals;

                if (!((String.IsNullOrEmpty(p_strTableID))))
                {
                    objTableIDFilter.FieldName = "Table_ID";
                    objTableIDFilter.Value = p_strTableID;
                    objTableIDFilter.Operator = Operator.Equals;
                }

                objFilter = !((String.IsNullOrEmpty(p_strTableID))) ? new Filter[2] { objRecordTypeFilter, objTableIDFilter } : new Filter[1] { objRecordTypeFilter };

                objDataSet = m_objStorageManager.GetRecords(dataBaseID, caseID, TableType.RecordsInfoProperties,
                                                          strcolumnNames, objFilter, Forensic.StorageFramework.Logical_Operator.And);


            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetDeletedRecords", ex);
            }
            return objDataSet;
        }


        /// <summary>
        /// Copies the rows of the in-memory hex table with the requested type into a new table;
        /// Clone copies only the schema, so ImportRow adds the rows.
        /// </summary>
        internal DataSet GetSpecifiedRecords(FileItems.RECORD_TYPE p_objRecordType)
        {
            DataSet objResultDataSet = new DataSet();
            DataTable objRecordInfoTable = null;
            try
            {
                // The enum becomes its name in the expression, for example
                // RecordItem_Type='DELETED'.
                string strFilterExp = "RecordItem_Type='" + p_objRecordType + "'";
                DataRow[] dataRows = m_objRecordInfoPropertyTable.Select(strFilterExp);
                objRecordInfoTable = m_objRecordInfoPropertyTable.Clone();
                foreach (DataRow dtr in dataRows)
                {
                    objRecordInfoTable.ImportRow(dtr);
                }

                objResultDataSet.Tables.Add(objRecordInfoTable);


            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetSpecifiedRecords()", exception);
            }
            return objResultDataSet;
        }



        /// <summary>
        /// Prepares the writer for a whole export: creates the backup file, then sets its
        /// destination and type.
        /// </summary>
        internal void InitializeWriterObject(string p_StrDestFilePath, ExportType p_ExportType)
        {
            bool blStatus = false;
            try
            {
                blStatus = m_objWritingManager.CreateBackupFile(p_ExportType, p_StrDestFilePath);
                m_objWritingManager.InitializeParames(p_StrDestFilePath, p_ExportType);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "InitializeWriterObject", ex);
            }
        }

        //This function initializes the writer object for the given table object, this is used to extract all the records of the table only
        internal void InitializeWriterObject(string p_StrDestFilePath, ExportType p_ExportType, TableID p_objTableID)
        {
            bool blStatus = false;
            try
            {
                // Same two steps as the overload above, scoped to one table.
                blStatus = m_objWritingManager.CreateBackupFile(p_ExportType, p_StrDestFilePath, p_objTableID);
                m_objWritingManager.InitializeParames(p_StrDestFilePath, p_ExportType, p_objTableID);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "InitializeWriterObject", ex);
            }
        }

        /// <summary>
        /// Adds one record to the writer; destination and type are not passed on, since the writer
        /// was given them at initialization.
        /// </summary>
        internal void ExportItem(string p_StrDestFilePath, Common.Enumerators.ExportType p_ExportType, Record p_objRecord)
        {
            try
            {
                SaveItem(p_objRecord, p_ExportType);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "InitializeWriterObject", ex);
            }

        }

        /// <summary>
        /// Commits the writer for a whole export.
        /// </summary>
        internal void CommitWriterObject()
        {
            try
            {
                m_objWritingManager.CommitWriter();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "CommitWriterObject", ex);
            }
        }

        /// <summary>
        /// Commits one table's writer; m_objReadingManager_onTableComplete does the same in Export
        /// context.
        /// </summary>
        internal void CommitWriterObject(TableID p_objTableID)
        {
            try
            {
                m_objWritingManager.CommitWriter(p_objTableID);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "CommitWriterObject", ex);
            }
        }

        /// <summary>
        /// Returns the writer's result for adding a record, or false if it throws.
        /// </summary>
        internal bool SaveItem(Record p_objRecord, Common.Enumerators.ExportType p_ExportType)
        {
            bool blStatus = false;
            try
            {
                blStatus = m_objWritingManager.AddItem(p_objRecord);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetDeletedRecords", exception);
            }
            return blStatus;
        }


        /// <summary>
        /// Reads serialized deleted records of one table and database type from the given file's
        /// database; secure-deleted records carry a separate type and are not included.
        /// </summary>
        internal DataSet GetDeletedRecords(string p_strTableID, string p_strDBFileID, SQLiteReader.DatabaseTable.DatabaseTableTypes p_DataBaseType)
        {
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet p_objDataSet = null;
            try
            {
                strcolumnNames = new string[1] { "RecordItem_Object" };
                Filter objCaseIDfilter;
                objCaseIDfilter = new Filter();
                objCaseIDfilter.FieldName = "RecordItem_Type";
                objCaseIDfilter.Value = FileItems.RECORD_TYPE.DELETED;
                objCaseIDfilter.Operator = Operator.Equals;
                Filter objTableName;
                objTableName = new Filter();
                objTableName.FieldName = "Table_ID";
                objTableName.Value = p_strTableID;
                objTableName.Operator = Operator.Equals;
                Filter objRecordDBType;
                objRecordDBType = new Filter();
                objRecordDBType.FieldName = "RecordDataBase_Type";
                objRecordDBType.Value = p_DataBaseType.ToString();
                objRecordDBType.Operator = Operator.Equals;

                objFilter = new Filter[3] { objCaseIDfilter, objTableName, objRecordDBType };
                p_objDataSet = m_objStorageManager.GetRecords(p_strDBFileID, 
                                                            m_objCommon.CurrentCaseID, 
                                                            TableType.TablesItemsList, 
                                                            strcolumnNames, objFilter, Logical_Operator.And);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetDeletedRecords", ex);

            }
            return p_objDataSet;
        }

        /// <summary>
        /// Clears the deleted-record table, has the reader read deleted records, and returns a
        /// copy. Rows are added only by the Delete branch of the record handler, and the copy holds
        /// only rows added before the reader's call returns.
        /// </summary>
        internal DataSet GetDeletedRecords(DatabaseTable f_objTable, string f_strFilePath)
        {
            DataSet objTableEntries = null;
            try
            {
                m_objDeletedRecordTable.Clear();
                m_objReadingManager.GetDeletedRecords(f_objTable, f_strFilePath);
                objTableEntries = new DataSet();
                DataTable objTable = m_objDeletedRecordTable.Copy();
                objTableEntries.Tables.Add(objTable);
            }
            catch (System.Exception f_objException)
            {
                LogClass.Instance.LogError("Manager", "GetDeletedRecords(DatabaseTable , string )", f_objException);
            }
            return objTableEntries;
        }

        private void objBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ThreadParamsDeletedRecords threadParams = (ThreadParamsDeletedRecords)e.Argument;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "objBackgroundWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// This method will return the deleted record dataset of a file
        /// </summary>
        /// <param name="f_objTable"></param>
        /// <param name="f_strFilePath"></param>
        /// <param name="objTableEntries"></param>
        /// <returns>DataSet</returns>
        private DataSet GetDeletedRecordsSet(DatabaseTable f_objTable, string f_strFilePath, DataSet objTableEntries)
        {

            // Same steps as GetDeletedRecords(DatabaseTable, string) without its error handling;
            // the DataSet argument is replaced, not filled.
            m_objDeletedRecordTable.Clear();
            m_objReadingManager.GetDeletedRecords(f_objTable, f_strFilePath);
            objTableEntries = new DataSet();
            DataTable objTable = m_objDeletedRecordTable.Copy();
            objTableEntries.Tables.Add(objTable);
            return objTableEntries;

        }
        /// <summary>
        /// Passes a data set to OnUpdateDataSet subscribers.
        /// </summary>
        internal void SetDataSet(DataSet p_objDataSet)
        {
            try
            {
                if (OnUpdateDataSet != null)
                    OnUpdateDataSet(p_objDataSet);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetDataSet", ex);
            }
        }

        /// <summary>
        /// Passes a data set to the tabular view subscriber.
        /// </summary>
        internal void setDataSetForTabulerView(DataSet p_objDataSet)
        {
            try
            {
                if (OnUpdateTabulerView != null)
                    OnUpdateTabulerView(p_objDataSet);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "setDataSetForTabulerView", ex);
            }
        }

        /// <summary>
        /// Tells the view which file and node are selected.
        /// </summary>
        internal void SetCurrentSelection(string p_strCurrentSelectedFileName, string p_strCurrentSelectedNode)
        {
            try
            {
                if (OnUpdateTabSelection != null)
                    OnUpdateTabSelection(p_strCurrentSelectedFileName, p_strCurrentSelectedNode);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetCurrentSelection", ex);
            }
        }

        /// <summary>
        /// Hands the live search dictionary, not a copy, to the view along with the keyword.
        /// </summary>
        internal void SetSearchTree(string p_strKeyword)
        {
            try
            {
                if (OnUpdateSearchTree != null)
                    OnUpdateSearchTree(m_dictFileSearchResult, p_strKeyword);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetSearchTree", ex);
            }
        }

        /// <summary>
        /// Loads and deserializes one stored table by ID from the database named by key; when no
        /// row matches, Rows[0] throws and null is returned.
        /// </summary>
        internal DatabaseTable getTable(string key, String p_TableId)
        {
            String[] strcolumnNames = null;
            Filter[] objFilter = null;
            DataSet objDataSet = null;
            DatabaseTable objTable = null;
            try
            {
                Filter objCaseIDfilter;
                objCaseIDfilter = new Filter();
                objCaseIDfilter.FieldName = "TableID";
                objCaseIDfilter.Value = p_TableId;
                objCaseIDfilter.Operator = Operator.Equals;
                strcolumnNames = new string[1] { "Table_Object" };
                objFilter = new Filter[1] { objCaseIDfilter };
                objDataSet = m_objStorageManager.GetRecords(key, m_objCommon.CurrentCaseID, TableType.TablesListsItemLLevel,
                                                              strcolumnNames, objFilter,Forensic.StorageFramework.Logical_Operator.Or);
                if (objDataSet != null)
                {
                    DataRow row = objDataSet.Tables[0].Rows[0];
                    objTable = (DatabaseTable)m_objManager.GetObjectFromByte((byte[])row["Table_Object"]);
                }

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetTable", ex);
            }
            return objTable;


        }

        internal void GetSelectedTablesFormTree()
        {
            if (onGetSelectedTableFromTree != null)
                onGetSelectedTableFromTree();
        }

        internal void GetSelectedViewsFromTree()
        {
            if (onGetSelectedViewsFromTree != null)
                onGetSelectedViewsFromTree();
        }

        /// <summary>
        /// Reads serialized records whose IDs are in the list, with an In filter, from the database
        /// of p_fileId.
        /// </summary>
        internal DataSet GetRecord(List<string> p_recordList, string p_fileId)
        {
            String[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            try
            {
                Filter objRecordList;
                objRecordList =new Filter();
                objRecordList.FieldName = "RecordItem_ID";
                objRecordList.ListValue = p_recordList;
                objRecordList.Operator = Operator.In;
                strcolumnNames = new string[1] { "RecordItem_Object" };
                objFilter = new Filter[1] { objRecordList };
                string reader = GetReaderMD5(p_fileId);
                objDataSet = m_objStorageManager.GetRecords(p_fileId, m_objCommon.CurrentCaseID,
                                                              TableType.TablesItemsList,
                                                              strcolumnNames, objFilter,Forensic.StorageFramework.Logical_Operator.Or);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetRecord", ex);
            }

            return objDataSet;
        }

        /// <summary>
        /// Maps a SrcFileID to the MD5 file ID stored with it; returns empty when no row matches.
        /// </summary>
        private string GetReaderMD5(string p_fileId)
        {
            string[] strcolumnNames = null;
            Forensic.StorageFramework.Filter[] objFilter = null;
            DataSet objDataSet = null;
            String p_objMD5 = string.Empty;
            try
            {
                Filter objCaseIDfilter;
                objCaseIDfilter =new Filter();
                objCaseIDfilter.FieldName = "SrcFileID";
                objCaseIDfilter.Value = p_fileId;
                objCaseIDfilter.Operator = Operator.Equals;
                strcolumnNames = new string[1] { "MD5Value" };
                objFilter = new Filter[1] { objCaseIDfilter };
                objDataSet = m_objStorageManager.GetRecords(null, m_objCommon.CurrentCaseID, TableType.SourceFiles, strcolumnNames, objFilter,
                                                            Forensic.StorageFramework.Logical_Operator.Or);
                if (objDataSet != null)
                {

                }
                DataRow row = objDataSet.Tables[0].Rows[0];
                p_objMD5 = (string)row["MD5Value"];
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetReaderMD5", ex);
            }

            return p_objMD5;
        }

        /// <summary>
        /// Sets SrcFileID on the current file's source row, found by its MD5, so lookups that
        /// filter on SrcFileID, such as getSrcFilePath and GetReaderMD5, find that row.
        /// </summary>
        public void UpdateFileId(string p_srcFileId)
        {
            try
            {
                string[] strCoumnNames = { "SrcFileID" };
                string[] strValues = { p_srcFileId };

                Filter objFilter;
                objFilter = new Filter();
                objFilter.FieldName = "MD5Value";
                objFilter.Value = m_objCommon.CurrentFileID;
                objFilter.Operator = Operator.Equals;

                Filter[] fs = { objFilter };
                m_objStorageManager.Update(null, m_objCommon.CurrentCaseID,
                                           TableType.SourceFiles, strCoumnNames, strValues, fs,Forensic.StorageFramework.Logical_Operator.Or);
            }
            catch (Exception exception)
            {

                LogClass.Instance.LogError("Manager", "UpdateFileId", exception);
            }
        }

        /// <summary>
        /// Adds a path for a source file ID only when the ID is absent, so the first path recorded
        /// for an ID is kept.
        /// </summary>
        internal void AddSourceFileInfoInDict(string p_srcFileId, string p_strFilePath)
        {
            try
            {
                if (!m_objSrcFileInfoDict.ContainsKey(p_srcFileId))
                    m_objSrcFileInfoDict.Add(p_srcFileId, p_strFilePath);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "AddSourceFileInfoInDict", ex);
            }

        }

        /// <summary>
        /// Empties the search results, then tells the search tree to clear.
        /// </summary>
        internal void ClearSearchInfo()
        {
            try
            {
                if (m_dictFileSearchResult != null)
                    m_dictFileSearchResult.Clear();

                if (OnClearSearchTreeView != null)
                    OnClearSearchTreeView();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "ClearSearchInfo", ex);
            }

        }

        /// <summary>
        /// Decides whether a declared column type holds binary data: any part from the first '(' on
        /// is dropped and the rest compared in upper case, so "image(100)" gives true and "TEXT"
        /// gives false. A null type throws and is reported as false.
        /// </summary>
        internal bool isBlobDataType(string p_datatype)
        {
            bool blFlag = false;
            try
            {
                if (p_datatype.Contains("("))
                {
                    string[] strDataType = p_datatype.Split('(');
                    p_datatype = strDataType[0];
                }
                // SQLite type names are case-insensitive: "blob" is BLOB.
                switch (p_datatype.ToUpperInvariant())
                {
                    case "PHOTO":
                    case "PICTURE":
                    case "BINARY":
                    case "BLOB":
                    case "BLOB_TEXT":
                    case "GRAPHIC":
                    case "IMAGE":
                    case "VARBINARY(max)":
                    case "RAW":
                        blFlag = true;
                        break;

                    default:
                        blFlag = false;
                        break;
                }
            }
            catch (Exception)
            {

            }
            return blFlag;
        }
       
        /// <summary>
        /// Reads up to p_intNumBytes from a file starting at a byte offset, opening it read-only
        /// while others may still read or write it; near the end of the file fewer bytes come back,
        /// and any failure gives null.
        /// </summary>
        internal byte[] readData(UInt64 p_intStartOffset, int p_intNumBytes, String p_strFileName)
        {
            LogClass.Instance.LogDebug("IN: Fun readData() ");

            FileStream stream = null;
            BinaryReader binReader = null;
            byte[] data = null;

            try
            {
                stream = new FileStream(p_strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                binReader = new BinaryReader(stream);
                // The offset is cast to long; a value beyond the long range turns negative and the
                // Position setter throws.
                stream.Position = (long)p_intStartOffset;
                data = binReader.ReadBytes(p_intNumBytes);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "readData()", ex);
                
            }finally{
                if (binReader != null)
                    binReader.Close();
                if (stream != null)
                    stream.Close();
            }
            return data;
        }

        /// <summary>
        /// Empties the search results, then tells the search preview to clear.
        /// </summary>
        internal void ClearSearchView()
        {
            try
            {
                if (m_dictFileSearchResult != null)
                    m_dictFileSearchResult.Clear();

                if (OnClearSearchPreview != null)
                    OnClearSearchPreview();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "ClearSearchView", ex);
            }
        }

        /// <summary>
        /// Tells the tabular view to clear.
        /// </summary>
        internal void ClearTabulerview()
        {
            if (OnClearTabulerView != null)
                OnClearTabulerView();
        }

        /// <summary>
        /// Reads every case row from the Cases table, with no file or case ID.
        /// </summary>
        internal DataSet GetAllCases()
        {
            DataSet objDataSet = null;
            try
            {
                objDataSet = m_objStorageManager.GetRecords(null, null, TableType.Cases,
                                                           null, null, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetAllCases", ex);
            }

            return objDataSet;
        }


        /// <summary>
        /// Makes the given case current, then lists its source files with ID, name, status, size,
        /// MD5, path and database path.
        /// </summary>
        internal DataSet GetAllFilesForCase(string p_strCaseId)
        {
            DataSet objDataSet = null;
            try
            {
                m_objCommon.CurrentCaseID = p_strCaseId;
                string[] strcoumnNames =
                    new string[7] { "SrcFileID", "SrcFileName", "ScanStatus", "FileSize", "MD5Value", "SrcFilePath", "SourceFileDBPath" };
                objDataSet = m_objStorageManager.GetRecords(null, p_strCaseId, TableType.SourceFiles,
                                                           strcoumnNames, null, Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetAllCases", ex);
            }
            return objDataSet;
        }

        /// <summary>
        /// Treats a path as already scanned if this run's source dictionary holds it or the reader
        /// still has a reader object for it.
        /// </summary>
        internal bool CheckScanFileExistOrNot(string p_strFilePath)
        {
            bool blIsFileExist = false;
            try
            {
                blIsFileExist = m_objSrcFileInfoDict.ContainsValue(p_strFilePath);
                if (!blIsFileExist)
                {
                    blIsFileExist = m_objReadingManager.CheckScanFileExist(p_strFilePath);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "CheckScanFileExistOrNot", ex);
            }
            return blIsFileExist;

        }

        /// <summary>
        /// Looks for a source row whose MD5 equals the hash of the given path; exactly one match
        /// counts, so zero or several rows give false.
        /// </summary>
        internal bool CheckFileInStorage(string f_strTextFileName)
        {
            bool blIsFileExist = false;
            DataSet objDataSet = null;
            try
            {
                String strMd5Value = m_objHashCalulator.ComputeMD5HashForString(f_strTextFileName);
                string[] strcoumnNames =
                    new string[1] { "SrcFileName" };
                Filter objFilterSrcId;
                objFilterSrcId = new Filter();
                objFilterSrcId.FieldName = "MD5Value";
                objFilterSrcId.Value = strMd5Value;
                objFilterSrcId.Operator = Operator.Equals;
                Filter[] fs = { objFilterSrcId };
                objDataSet = m_objStorageManager.GetRecords(null, m_objCommon.CurrentCaseID, TableType.SourceFiles,
                                                           strcoumnNames, fs, Forensic.StorageFramework.Logical_Operator.And);
                if (objDataSet.Tables[0].Rows.Count == 1)
                    blIsFileExist = true;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "GetAllCases", ex);
            }
            return blIsFileExist;
        }

        /// <summary>
        /// Removes a file's stored records, record properties and table list from its database,
        /// keyed by the MD5 of its path, then its source row from the case; the MD5 filter is used
        /// only for that last delete.
        /// </summary>
        internal void DeleteFileFromStorage(string p_strFilePath)
        {
            try
            {
                String strMd5Value = m_objHashCalulator.ComputeMD5HashForString(p_strFilePath);
                Filter objFilterSrcId;
                objFilterSrcId =new Filter();
                objFilterSrcId.FieldName = "MD5Value";
                objFilterSrcId.Value = strMd5Value;
                objFilterSrcId.Operator = Operator.Equals;
                Filter[] fs = { objFilterSrcId };
                m_objStorageManager.DeleteRecords(strMd5Value,
                                                m_objCommon.CurrentCaseID, TableType.TablesItemsList, null,
                                                Logical_Operator.Or);
                m_objStorageManager.DeleteRecords(strMd5Value,
                                                m_objCommon.CurrentCaseID, TableType.RecordsInfoProperties, null,
                                                Logical_Operator.Or);
                m_objStorageManager.DeleteRecords(strMd5Value,
                                                m_objCommon.CurrentCaseID, TableType.TablesListsItemLLevel, null,
                                                Logical_Operator.Or);
                m_objStorageManager.DeleteRecords(strMd5Value,
                                                m_objCommon.CurrentCaseID, TableType.RecordsInfoProperties, null,
                                                Logical_Operator.Or);
                m_objStorageManager.DeleteRecords(null, m_objCommon.CurrentCaseID, TableType.SourceFiles, fs, Logical_Operator.Or);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "DeleteFileFromStorage", ex);
            }

        }

        /// <summary>
        /// Replays stored tables to the view by deserializing each Table_Object in every table of
        /// the set and raising OnTableFound, without storing them again.
        /// </summary>
        internal void SetTableObjDataSet(DataSet objTableDataSet)
        {
            try
            {
                DatabaseTable objtTable;
                foreach (DataTable dt in objTableDataSet.Tables)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        objtTable = (DatabaseTable)m_objManager.GetObjectFromByte((byte[])row["Table_Object"]);
                        if (OnTableFound != null)
                            OnTableFound(objtTable);
                    }
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "SetTableObjDataSet", exception);
            }
        }

        /// <summary>
        /// Makes the given MD5 the current file, tells the view which path is being read, then
        /// loads the stored DataBaseInfo for the file's source ID so the property view can show it.
        /// </summary>
        internal void SetCurrentFilePath(FilePropertyInfo p_objFileInfo, string p_CurrentFileMDF)
        {
            try
            {
                m_objCommon.CurrentFileID = p_CurrentFileMDF;
                if (OnCurrentReadingFile != null)
                    OnCurrentReadingFile(p_objFileInfo.m_strFilePath);
                //Code to update file property window

                DataSet objDataSet = GetDataBaseInfoObject(p_objFileInfo.m_strFileID);

                if (onUpdateFilePropertyInfo != null && objDataSet != null)
                    onUpdateFilePropertyInfo(objDataSet, p_objFileInfo.m_strFilePath);

            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetCurrentFilePath", ex);
            }
        }

        /// <summary>
        /// Finds a free file name beside the given one by adding (1), (2) and so on before the
        /// extension; if C:\out\a.db exists it tries C:\out\a(1).db, then a(2).db. A free path is
        /// returned unchanged.
        /// </summary>
        internal string getNewFileSequence(String f_strSrcFilepath)
        {
            int iFileSequenceIndex = 1;
            String strFilePath = Path.GetDirectoryName(f_strSrcFilepath);
            String strCopyFilePath = f_strSrcFilepath;
            String strFileName = Path.GetFileName(f_strSrcFilepath);
            String ext = Path.GetExtension(f_strSrcFilepath);

            try
            {
                while (System.IO.File.Exists(strCopyFilePath))
                {
                    strCopyFilePath = Path.GetFileNameWithoutExtension(f_strSrcFilepath);
                    strCopyFilePath = strCopyFilePath + "(" + iFileSequenceIndex + ")";
                    strCopyFilePath = strFilePath + "\\" + strCopyFilePath + ext;
                    iFileSequenceIndex = iFileSequenceIndex + 1;
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "getNewFileSequence", ex);
            }
            finally
            {
                f_strSrcFilepath = null;
                ext = null;
                strFileName = null;
            }
            return strCopyFilePath;
        }

        /// <summary>
        /// Same numbering for directories, with no extension added back; if C:\out\exp exists the
        /// result is C:\out\exp(1), and a name such as exp.v1 becomes exp(1).
        /// </summary>
        internal string getNewDirectorySequence(String f_strSrcFilepath)
        {
            int iFileSequenceIndex = 1;
            String strFilePath = Path.GetDirectoryName(f_strSrcFilepath);
            String strCopyFilePath = f_strSrcFilepath;
            String strFileName = Path.GetFileName(f_strSrcFilepath);
            String ext = Path.GetExtension(f_strSrcFilepath);

            try
            {
                while (Directory.Exists(strCopyFilePath))
                {
                    strCopyFilePath = Path.GetFileNameWithoutExtension(f_strSrcFilepath);
                    strCopyFilePath = strCopyFilePath + "(" + iFileSequenceIndex + ")";
                    strCopyFilePath = strFilePath + "\\" + strCopyFilePath;
                    iFileSequenceIndex = iFileSequenceIndex + 1;
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "getNewDirectorySequence", ex);
            }
            finally
            {
                f_strSrcFilepath = null;
                ext = null;
                strFileName = null;
            }
            return strCopyFilePath;
        }

        /// <summary>
        /// This method will observed and fetch datatable name fro passed fileId,Caseid
        /// </summary>
        /// <param name="p_strCaseId">String Caseid</param>
        /// <param name="CurrentFileMDF">String fileID</param>
        /// <returns>String sqldatabasepath</returns>
        internal string getDataBaseFilePath(string p_strCaseId, string CurrentFileMDF)
        {
            DataSet objDataSet = null;
            String dbPath = string.Empty;
            try
            {
                // Also makes the case current. When no row matches the MD5, Rows[0] throws and the
                // empty path is returned.
                m_objCommon.CurrentCaseID = p_strCaseId;
                string[] strcoumnNames =
                    new string[1] { "SourceFileDBPath" };
                Filter objFilterSrcId = new Filter("MD5Value", CurrentFileMDF);
                Filter[] fs = { objFilterSrcId };
                objDataSet = m_objStorageManager.GetRecords(null, p_strCaseId, TableType.SourceFiles,
                                                           strcoumnNames, fs, Forensic.StorageFramework.Logical_Operator.And);
                if (objDataSet != null)
                {
                    DataRow row = objDataSet.Tables[0].Rows[0];
                    dbPath = (string)row["SourceFileDBPath"];
                }
            }
            catch (Exception exception)
            {

                LogClass.Instance.LogError("Manager", "getDataBaseFilePath", exception);
            }

            return dbPath;
        }

        /// <summary>
        /// Asks the view for the triggers selected in its tree.
        /// </summary>
        internal void GetSelectedTriggersFromTree()
        {
            if (onGetSelectedTriggerFromTree != null)
                onGetSelectedTriggerFromTree();
        }

        /// <summary>
        /// Asks the view for the tables selected in its search tree.
        /// </summary>
        internal void GetSelectedTablesFromSearchTree()
        {
            if (onGetSelectedTableFromSearchTree != null)
                onGetSelectedTableFromSearchTree();
        }

        /// <summary>
        /// Asks the view to bring a tab to the front.
        /// </summary>
        internal void ShowTabControls(Common.Enumerators.TabNames p_tabNames)
        {
            if (OnSelectTabControl != null)
                OnSelectTabControl(p_tabNames);
        }

        /// <summary>
        /// Passes export progress to the view.
        /// </summary>
        internal void UpdateExportProgress(ExportParams p_exportParams)
        {
            if (OnExportPercentage != null)
                OnExportPercentage(p_exportParams);
        }

        /// <summary>
        /// Tells the view the export has finished.
        /// </summary>
        internal void exportCompleted()
        {
            if (OnExportCompleted != null)
                OnExportCompleted();
        }

        /// <summary>
        /// Signals eventIndexingCompleted, which ScanFile resets at the start of each scan.
        /// </summary>
        internal void SetIndexingComplete()
        {
            try
            {
                eventIndexingCompleted.Set();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetIndexingComplete", ex);
            }
        }

        /// <summary>
        /// Passes the request to the storage manager for the given file.
        /// </summary>
        internal void EmptyDataSet(string p_strFileId)
        {
            try
            {
                m_objStorageManager.EmptyDataSet(p_strFileId);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "EmptyDataSet", ex);
            }


        }

        /// <summary>
        /// Replaces the stored serialized DatabaseTable whose ID and type match, in the current
        /// file's database, so later loads through getTable or GetTables see the changed object.
        /// </summary>
        internal void updateTableObject(DatabaseTable f_objTable)
        {
            try
            {
                string[] strcolumnNames = new string[1] { "Table_Object" };
                byte[] objByte = GetByteFromObject(f_objTable);
                Filter objFilterIDs;
                objFilterIDs = new Filter();
                objFilterIDs.FieldName = "TableID";
                objFilterIDs.Value = f_objTable.m_ObjTableID.m_strTableID;
                objFilterIDs.Operator = Operator.Equals;
                Filter objFilterIDs1;
                objFilterIDs1=new Filter();
                objFilterIDs1.FieldName = "Table_Type";
                objFilterIDs1.Value = f_objTable.m_objTableType;
                objFilterIDs1.Operator = Operator.Equals;
                Filter[] objFilter = new Filter[2] { objFilterIDs, objFilterIDs1 };
                m_objStorageManager.UpdateTableObject(m_objCommon.CurrentFileID, m_objCommon.CurrentCaseID,
                                                      TableType.TablesListsItemLLevel,
                                                          strcolumnNames, objByte, objFilter,
                                                          Forensic.StorageFramework.Logical_Operator.And);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "UpdateFileId", exception);
            }
        }
        /// <summary>
        /// Tells the hex view to clear its data.
        /// </summary>
        internal void ClearHexView()
        {
            if (OnClearHexData != null)
            {
                OnClearHexData();
            }
        }
        /// <summary>
        /// Tells the record view to clear.
        /// </summary>
        internal void ClearRecordView()
        {
            if (OnClearRecordView != null)
            {
                OnClearRecordView();
            }
        }

        /// <summary>
        /// Starts reading a table's records. Previous rows and columns are cleared first; in
        /// Tabular context the columns are rebuilt from the table and handed to the view before
        /// reading, so rows arrive into a ready table. In other contexts the schema stays empty and
        /// only the reader is started.
        /// </summary>
        internal void GetRecords(DatabaseTable databaseTable, string p_strFilePath)
        {
            m_objRecordsDataSet.Tables.Clear();
            m_objRecordDataTable.Rows.Clear();
            m_objRecordDataTable.Clear();
            m_objRecordDataTable.Columns.Clear();
            if (m_RecordContext == RecordContext.Tabuler)
            {
                m_bCheckBoxStatus = false;
                addColumnsInDataTable(ref m_objRecordDataTable, databaseTable.ColumnList);
                m_objRecordsDataSet.Tables.Add(m_objRecordDataTable);
                if (OnAssignDataTableToDS != null)
                    OnAssignDataTableToDS(m_objRecordDataTable);
            }
            m_objReadingManager.ReadTableRecords(databaseTable, p_strFilePath);
        }

        /// <summary>
        /// Starts a whole-table read of one record type in Export or Tabular context; in any other
        /// context nothing is read.
        /// </summary>
        internal void GetRecordsForExport(DatabaseTable objDatabaseTable, string p_strFilePath, FileItems.RECORD_TYPE RecordType)
        {

            switch (m_RecordContext)
            {
                case RecordContext.Export:
                    m_objReadingManager.GetRecordsForGlobalExport(objDatabaseTable, p_strFilePath, RecordType);
                    break;
                case RecordContext.Tabuler:
                    m_objReadingManager.GetRecordsForGlobalExport(objDatabaseTable, p_strFilePath, RecordType);
                    break;
            }

        }

        /// <summary>
        /// The journal scanned with the database in this run; empty when there is none.
        /// </summary>
        internal string GetJournalFilePath(string p_strFilePath)
        {
            return m_objReadingManager.GetJournalFilePath(p_strFilePath);
        }

        /// <summary>
        /// Gives a database of the opened case that has no reader in this run its reader, and its
        /// node the database header stored with the case, as a scan in this run would.
        /// </summary>
        internal void OpenReader(string p_strFilePath, string p_strFileID)
        {
            try
            {
                if (m_objReadingManager.CheckScanFileExist(p_strFilePath))
                    return;
                StatusInfo objStatusInfo = new StatusInfo();
                // Rebuilds the node status from the DataBaseInfo stored at scan time, under the
                // current file ID, before the reader is opened; a missing stored row throws here
                // and no reader is opened.
                objStatusInfo.m_objDataBaseInfo = (DataBaseInfo)GetObjectFromByte((byte[])GetDataBaseInfoObject(p_strFileID).Tables[0].Rows[0]["DataBaseInfo_Object"]);
                NodeStatusInfo.NodeStatusInfoInstance.AddNodeStatusInfo(m_objCommon.CurrentFileID);
                NodeStatusInfo.NodeStatusInfoInstance.UpdateNodeStatusInfo(m_objCommon.CurrentFileID, objStatusInfo);
                m_objReadingManager.OpenReader(p_strFilePath);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "OpenReader", exception);
            }
        }

        /// <summary>
        /// Drops the reader for a path and every source ID mapped to that path; keys are gathered
        /// first because a Dictionary cannot be changed while it is being enumerated.
        /// </summary>
        internal void removeReader(string p_strFilePath)
        {
            List<string> lstKeys = new List<string>();
            try
            {
                m_objReadingManager.RemoveReaderObject(p_strFilePath);

                if (m_objSrcFileInfoDict.ContainsValue(p_strFilePath))
                {
                    foreach (KeyValuePair<string, string> keyVal in m_objSrcFileInfoDict)
                    {
                        if (keyVal.Value == p_strFilePath)
                        {
                            lstKeys.Add(keyVal.Key);
                        }
                    }
                }
                foreach (string strKey in lstKeys)
                    m_objSrcFileInfoDict.Remove(strKey);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "removeReader", exception);
            }
        }

        /// <summary>
        /// Fetches the next page of a query on a database path; returns the first table of the
        /// result, or null on failure.
        /// </summary>
        internal DataTable GetNextPageQueryResult(string p_strDbPath, string p_strQuery)
        {
            DataTable objResultTable = null;
            DataSet objResultDataSet = null;
            string strErrorMsg = string.Empty;
            try
            {
                objResultDataSet = m_objStorageManager.GetNextPageRecords(p_strDbPath, p_strQuery);
                objResultTable = objResultDataSet.Tables[0];
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetPrevPageQueryResult", exception);
            }
            return objResultTable;
        }
        /// <summary>
        /// Fetches the previous page of a query on a database path; returns the first table of the
        /// result, or null on failure.
        /// </summary>
        internal DataTable GetPrevPageQueryResult(string p_strDbPath, string p_strQuery)
        {
            DataTable objResultTable = null;
            DataSet objResultDataSet = null;
            string strErrorMsg = string.Empty;
            try
            {
                objResultDataSet = m_objStorageManager.GetPrevPageRecords(p_strDbPath, p_strQuery);
                objResultTable = objResultDataSet.Tables[0];
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetPrevPageQueryResult", exception);
            }

            return objResultTable;
        }
        /// <summary>
        /// Runs a query on a database path, returning its first result table and passing out the
        /// storage error text, which stays empty when none is reported.
        /// </summary>
        internal DataTable GetQueryResult(string p_strDbPath, string p_strQuery, out string p_strErrorMsg)
        {
            DataTable objResultTable = null;
            DataSet objResultDataSet = null;
            string strErrorMsg = string.Empty;
            try
            {
                objResultDataSet = m_objStorageManager.GetRecords(p_strDbPath, p_strQuery, out strErrorMsg);
                objResultTable = objResultDataSet.Tables[0];
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetQueryResult", exception);
            }
            p_strErrorMsg = strErrorMsg;
            return objResultTable;
        }

        /// <summary>
        /// Tells the view to close its query tabs.
        /// </summary>
        internal void CloseQueryTabs()
        {
            if (OnClearQueryTabs != null)
                OnClearQueryTabs();
        }

        /// <summary>
        /// Returns the byte value the storage manager reads for a single-entry query.
        /// </summary>
        internal byte[] GetSingleEntryResult(string p_strDbPath, string p_strQuery)
        {
            DataTable objResultTable = null;
            DataSet objResultDataSet = null;
            byte[] objByteArray = null;
            try
            {
                objByteArray = m_objStorageManager.GetSingleEntry(p_strDbPath, p_strQuery);
                objResultTable = objResultDataSet.Tables[0];
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetQueryResult", exception);
            }
            return objByteArray;
        }

        /// <summary>
        /// Clears the hex table, has the reader read a table's records from a page, which fill it
        /// through the Hex branch, and returns the same table object, not a copy. A null table
        /// gives null.
        /// </summary>
        internal DataTable GetRecordsFromPage(DatabaseTable p_databaseTable, string p_strFilePath, int p_FirstTablePageNo)
        {
            DataTable objDataTable = null;
            try
            {
                m_objRecordInfoPropertyTable.Clear();

                if (p_databaseTable != null)
                {
                    m_objReadingManager.GetRecordsFromPage(p_databaseTable, p_strFilePath, p_FirstTablePageNo);
                    objDataTable = m_objRecordInfoPropertyTable;
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "GetRecordsFromPage", exception);
            }
            return objDataTable;
        }

        /// <summary>
        /// Deserializes each stored table in row order and returns the first whose data page list
        /// contains the page; page 7 returns a table with pages [3, 7, 12]. A page listed by two
        /// tables goes to the first, and no match gives null.
        /// </summary>
        internal DatabaseTable getTableObjectFromPageNo(int P_pageNo, DataSet P_TablesList)
        {
            DatabaseTable objTable = null;
            try
            {
                DatabaseTable objtTable;
                foreach (DataRow row in P_TablesList.Tables[0].Rows)
                {
                    objtTable = (DatabaseTable)m_objManager.GetObjectFromByte((byte[])row["Table_Object"]);
                    foreach (int pageNolist in objtTable.DataPageNumberList)
                    {
                        if (pageNolist == P_pageNo)
                        {
                            objTable = objtTable;
                            return objTable;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "getTableObjectFromPageNo", exception);
            }
            return objTable;
        }
        /// <summary>
        /// Sets the media-only flag read by the Export branch of the record handler.
        /// </summary>
        internal void setMediaFlag(bool p_MediaFlag)
        {
            IsOnlyMediaFlag = p_MediaFlag;
        }

        /// <summary>
        /// Stops the reader, then tells the view to stop loading tables.
        /// </summary>
        internal void StopProcess()
        {
            try
            {

                m_objReadingManager.StopProcess();
                if (OnStopTableLoading != null)
                {
                    OnStopTableLoading();
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("Manager", "StopProcess", exception);
            }
        }

        /// <summary>
        /// Tells the view the tabular tab is selected.
        /// </summary>
        internal void SetTableNodeSelected()
        {
            try
            {
                if (OnTabularTabSelected != null)
                    OnTabularTabSelected();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetTableNodeSelected", ex);
            }
        }

        /// <summary>
        /// Reports whether the reader is reading a table's records; false if the check throws.
        /// </summary>
        internal bool CheckTableRecordsProcessing()
        {
            bool blIsTableProcessing = false;
            try
            {
                blIsTableProcessing = m_objReadingManager.CheckTableRecordsScanning();
            }
            catch (Exception EX)
            {
                LogClass.Instance.LogError("Manager", "CheckTableRecordsProcessing", EX);
            }
            return blIsTableProcessing;
        }

        /// <summary>
        /// Tells the view the export was cancelled, and stops the reader only if its current task
        /// is an export.
        /// </summary>
        internal void ExportCanceled()
        {
            try
            {
                if (OnExportProcessCancel != null)
                    OnExportProcessCancel();

                if (m_objReadingManager.m_currentTaskContext.Equals(RecordContext.Export))
                {
                    m_objReadingManager.StopProcess();
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "ExportCanceled", ex);
            }
        }

        /// <summary>
        /// The new state applies only to rows created after this call.
        /// </summary>
        internal void SetCheckBoxStatus(bool p_bCheckboxStatus)
        {
            try
            {
                m_bCheckBoxStatus = p_bCheckboxStatus;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("Manager", "SetCheckBoxStatus", ex);
            }
        }

        /// <summary>
        /// This method will Visible or not visible tabuler based upon the parameter
        /// </summary>
        /// <param>Boolean flag</param>
        /// <returns>NA</returns>
        internal void SetVisibleTabuler(bool p)
        {
            // Shows or hides the tabular view.
            if (OnSetTabulerVisibility != null)
                OnSetTabulerVisibility(p);
        }

        /// <summary>
        /// This method will Visible or not visible hex view based upon the parameter
        /// </summary>
        /// <param>Boolean flag</param>
        /// <returns>NA</returns>
        internal void SetVisibleHex(bool p_flag)
        {
            if (OnSetHexVisibility != null)
                OnSetHexVisibility(p_flag);
        }

        /// <summary>
        /// Returns the live hex table, not a copy; later hex reads clear and refill it.
        /// </summary>
        internal DataTable GetRecordInfoTable()
        {
            DataTable p_objtable = null;
            p_objtable = m_objRecordInfoPropertyTable;
            return p_objtable;
        }

        /// <summary>
        /// Asks the status bar to drop the entry for an ID.
        /// </summary>
        internal void removeStatusInfo(string p_Id)
        {
            if (eClearStatusInfo != null)
            {
                eClearStatusInfo(p_Id);
            }
        }
        /// <summary>
        /// Empties the hex table's rows and keeps its columns.
        /// </summary>
        internal void ClearRecordInfoPropertyTable()
        {
            m_objRecordInfoPropertyTable.Clear();
        }
        #endregion
        #endregion

        public delegate void TableFound(object p_objTable);

        /// <summary>
        /// Raised for each table the reader finds once it is stored, and again for each stored
        /// table replayed by SetTableObjDataSet.
        /// </summary>
        public event TableFound OnTableFound;

        public delegate void RecordFound(object p_objRecord);

        /// <summary>
        /// Raised on the scan's background thread for each dequeued record, before it is saved.
        /// </summary>
        public event RecordFound OnRecordFound;

        public delegate void ScanComplete(object p_objScanComplete);

        /// <summary>
        /// Raised after the records are stored and the index is closed.
        /// </summary>
        public event ScanComplete OnScanComplete;

        public delegate void ScanPercentage(object p_objScanPercentage);

        public event ScanPercentage OnScanPercentage;

        public delegate void UpdateViewData(object p_objUpdateView);

        public event UpdateViewData OnUpdateView;

        public delegate void CreateCaseInfo(object p_objCaseInfo);

        public event CreateCaseInfo OnCreateCaseInfo;

        public delegate void UpdateDataSet(object p_objDataSet);

        public event UpdateDataSet OnUpdateDataSet;

        public delegate void ShowTabulerTab(bool p_blFlag);

        public event ShowTabulerTab OnShowTabulerTab;

        public delegate void UpdateTabulerView(object p_objDataSet);

        public event UpdateTabulerView OnUpdateTabulerView;

        public delegate void UpdateTabulerViewWithDataSet(DataTable p_objDataSet);

        public event UpdateTabulerViewWithDataSet OnUpdateTabulerViewWithDataSet;

        public delegate void AssignDataTableToDS(DataTable p_objDataSet);

        public event AssignDataTableToDS OnAssignDataTableToDS;

        public delegate void UpdateTabSelection(string p_strTabName, string p_strNodeName);

        public event UpdateTabSelection OnUpdateTabSelection;

        public delegate void UpdateCustodianList(string p_strCustodianName);

        public event UpdateCustodianList OnUpdateCustodianList;

        public delegate void StartReadingFile(string p_strFileName);

        public event StartReadingFile OnStartReadingFile;

        public delegate void CurrentReadingFile(string p_strFileName);

        public event CurrentReadingFile OnCurrentReadingFile;

        public delegate void ShowRecordPanel(bool p_blFlag);

        public event ShowRecordPanel OnShowRecordPanel;

        public delegate void UpdateSearchTree(object p_objDictonary, string p_strSearchKey);

        /// <summary>
        /// Receives the live search dictionary and the keyword.
        /// </summary>
        public event UpdateSearchTree OnUpdateSearchTree;

        public delegate void UpdateSearchView(object p_objDataSet);

        public event UpdateSearchView OnUpdateSearchView;

        public delegate void UpdateSearchRecordHexView(RecordLengInfo p_objRecordLengInfo);

        public event UpdateSearchRecordHexView OnUpdateSearchRecordHexView;

        public delegate void UpdateRecordHexView(RecordLengInfo p_objRecordLengInfo);

        public event UpdateRecordHexView OnUpdateRecordHexView;

        public delegate void ClearTabulerView();

        public event ClearTabulerView OnClearTabulerView;

        public delegate void ClearSearchTreeView();

        public event ClearSearchTreeView OnClearSearchTreeView;

        public delegate void ClearSearchPreview();

        public event ClearSearchPreview OnClearSearchPreview;

        //status information bar event
        public delegate void ClearStatusInfo(string Id);
        public event ClearStatusInfo eClearStatusInfo;

        public delegate void UpdatePageNavigatorCount(string p_pageNo);

        public event UpdatePageNavigatorCount onUpdatePageNavigatorCount;

        public delegate void UpdateFilePropertyInfo(DataSet p_objDatabaseObj, string p_strFilePath);

        public event UpdateFilePropertyInfo onUpdateFilePropertyInfo;

        public delegate void GetSelectedTableFromTree();

        public event GetSelectedTableFromTree onGetSelectedTableFromTree;

        public delegate void GetSelectedViewFromTree();

        public event GetSelectedViewFromTree onGetSelectedViewsFromTree;

        public delegate void GetSelectedTriggerFromTree();

        public event GetSelectedTriggerFromTree onGetSelectedTriggerFromTree;

        public delegate void GetSelectedTableFromSearchTree();

        public event GetSelectedTableFromSearchTree onGetSelectedTableFromSearchTree;

        public delegate void SelectTabControl(Common.Enumerators.TabNames p_TabNames);

        public event SelectTabControl OnSelectTabControl;

        #region " Delegates "

        public delegate void ExportPercentage(ExportParams p_ExportParmas);

        public event ExportPercentage OnExportPercentage;

        public delegate void ExportProcessCancel();

        public event ExportProcessCancel OnExportProcessCancel;

        public delegate void ExportCompleted();

        public event ExportCompleted OnExportCompleted;

        public delegate void ExportMediaFiles(Object p_objRecord);

        /// <summary>
        /// Receives each Record in Export context, including when the writer is skipped.
        /// </summary>
        public event ExportMediaFiles OnExportMediaFiles;

        public delegate void UpdateRecordCount(object p_objTable);

        public event UpdateRecordCount OnUpdateRecordCount;

        public delegate void ClearHexData();

        public event ClearHexData OnClearHexData;

        public delegate void ClearQueryTabs();

        public event ClearQueryTabs OnClearQueryTabs;

        public delegate void ClearRecordData();

        public event ClearRecordData OnClearRecordView;

        public delegate void RecordReadComplete();

        public event RecordReadComplete OnRecordReadComplete;

        public delegate void RecordReadCompleteOrStop();

        public event RecordReadCompleteOrStop OnRecordReadCompleteOrStop;

        public delegate void TabularTabSelected();

        public event TabularTabSelected OnTabularTabSelected;

        public delegate void RecordsOffsetForHex(DataTable p_objDataTable);

        public event RecordsOffsetForHex OnRecordsOffsetForHex;

        public delegate void DeletedRecordSet(DataSet p_objDataSet);

        /// <summary>
        /// Receives a copy of the deleted-record table in Delete context.
        /// </summary>
        public event DeletedRecordSet OnDeletedRecordSet;

        public delegate void ExoprtRecordComplete();

        public event ExoprtRecordComplete OnExoprtRecordComplete;

        public delegate void SetHexVisibility(bool p_flag);

        public event SetHexVisibility OnSetHexVisibility;

        public delegate void SetTabulerVisibility(bool p_flag);

        public event SetTabulerVisibility OnSetTabulerVisibility;
        public delegate void StopTableLoading();

        public event StopTableLoading OnStopTableLoading;
        #endregion

        public delegate void ExecuteQueryOnKeyPress();

        public event ExecuteQueryOnKeyPress OnExecuteQueryOnKeyPress;



        #region " THREAD AND PROC CONTAINERS "
        public class ThreadParamsDeletedRecords
        {

            public DataSet objDataSet;

            public DatabaseTable objTable;
            public string strFilePath;
            public DataTable objDataTable;
        }
        #endregion
    }
}
