/*
 * Reads a SQLite database file from its raw bytes and reports its schema objects and records
 * through events. Scan checks the 15-byte signature, loads the 100-byte header, walks the schema
 * B-tree from page 1, and setObjectSchema turns each schema row into a table, view or trigger
 * descriptor stored under this reader's file ID. Record reading then visits each table's leaf
 * pages, decoding live cells and carving deleted records from freeblocks and from the gap before
 * the cell content area. Header, page size, file path and stop flag are fields shared by every
 * step, so Scan has to run before the query methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Collections;
using System.Threading;
using System.Globalization;
using System.Resources;
using Forensic.FileCommon;
namespace SQLiteReader
{
    /// <summary>
    /// Serves both reader interfaces over one SQLite file. The stored-procedure calls,
    /// GenerateReport and the three Sys File Reader properties throw NotSupportedException, so
    /// callers must not rely on them.
    /// </summary>
    public class SQLiteFileReader : IDatabaseFile.IDatabaseReader, Forensic.FileReader.ISysFileReader
    {
        #region Data Member
        /// <summary>
        /// Passed as the class name to every SQLiteLog.LogError call in this class, so each logged
        /// error names this reader together with the method string given beside it.
        /// </summary>
        public const string CLASS_NAME = "SQLiteFileReader";
        /// <summary>
        /// Set by Scan from its parameters. When it equals RECOVER_DELETED_RECORDS, setObjectSchema
        /// reads every table's records while loading the schema, so the per-table counters are
        /// already filled when Scan adds them up.
        /// </summary>
        private ScanType m_objScanType;

        /// <summary>
        /// Parsed from the first 100 bytes of the file by ReadMasterPage. It supplies the page
        /// size, the text encoding used to decode strings, and the values copied into the scan
        /// completion parameters.
        /// </summary>
        private DB_Header m_objDB_Header;
        /// <summary>
        /// Page size in bytes used for every page offset calculation. SetPageSize fills it at the
        /// start of each readPage call, so it stays zero until the schema walk has begun, and every
        /// method that reads pages depends on that earlier walk.
        /// </summary>
        private long m_intPageSize;
        /// <summary>
        /// Decremented atomically in the finally block of ReadRecordsFromPages; when a decrement
        /// reaches exactly zero, eReadRecordsCompleted is set.
        /// </summary>
        private int m_intNoOfJobs;
        /// <summary>
        /// Set by StopScan and checked inside the page, record, varint and carving loops so they
        /// leave early. GetTableRecord clears it on entry and getPageInfo clears it on exit, so a
        /// stop request lasts only until one of those runs.
        /// </summary>
        private bool m_objStopScanFlag;

        /// <summary>
        /// Copied into each PageParams built for the record reader. Scan takes it from the scan
        /// parameters, while GetTableRecord, for Database tables, and GetRecordData force it to
        /// true before reading.
        /// </summary>
        private bool m_blIsReadData;
        /// <summary>
        /// True while the schema tree on page 1 is being read; ReadMasterPage sets it false once
        /// the schema records are collected. Its current value is copied into every PageParams so
        /// the record reader knows which kind of page it is decoding.
        /// </summary>
        private bool IsMasterPage = true;

        /// <summary>
        /// Identity of this reader and file, built once in the constructor from two fresh GUIDs. It
        /// keys m_DicobjFileStructures and is embedded in every table, view and trigger ID, and
        /// through table IDs in every record ID.
        /// </summary>
        private FileItems.FileID m_objFileID;

        /// <summary>
        /// Created by Scan for each scan; ReadMasterPage writes the header values into it and Scan
        /// adds size, table count and file ID before passing it to eScanCompleted.
        /// </summary>
        private ScanCompletedParams objscanCompletedParam;

        /// <summary>
        /// Maps the file ID to its schema collection. setObjectSchema adds the single entry at the
        /// end of schema loading, and until then GetTable, GetTableList and the trigger and view
        /// lookups find nothing.
        /// </summary>
        private Dictionary<FileItems.FileID, FileStructures> m_DicobjFileStructures;

        /// <summary>
        /// to store table,view & trigger information
        /// </summary>
        private FileStructures m_objFileStructures;

        /// <summary>
        /// Path opened by every readData call and given to each SQLiteRecord; Scan sets it from its
        /// parameters, which is why no page can be read before Scan.
        /// </summary>
        private string m_strFilePath = string.Empty;

        /// <summary>
        /// parse data of jounal file and call respective sqlite respects
        /// </summary>
        JournalReaderMapper m_objJournalReaderMapper;

        /// <summary>
        /// scan param for scanning journal file
        /// </summary>
        private ScanParams m_objScanParams;

        /// <summary>
        /// storing SQLite supported datatypes
        /// </summary>
        private string[] m_ArrayDataType = { "File", "BLOB", "CLOB", "LONGBINARY", "PHOTO", "CURRENCY", "DATE", "DATETEXT", "DATETIME",
                    "DEC", "GRAPHIC", "GUID", "UINIQIDENTIFIER", "LONGTEXT", "LONGVARCHAR", "BOOLEAN",
                    "BIT", "BOOL", "TEXT", "NTEXT","NVARCHAR","FLOAT","DOUBLE", "DOUBLE PRECISSION","PICTURE",
                    "MEMO","BIGINT","LONG","LARGEINT","VARBINARY(max)","BINARY","MONEY","SMALLMONEY",
                    "SMALLINT","varchar(MAX)","VARCHAR","VARCHAR2","NVARCHAR2","DECIMAL","INT",
                    "INT64", "INTEGER", "CHAR", "NCHAR", "NUMBER","NUMERIC", "IMAGE", "BLOB_TEXT",
                    "RAW","REAL","TIME", "TIMESTAMP", "TINYINT", "WORD"
                                                            };

        /// <summary>
        /// Starts unsignalled and is set only when m_intNoOfJobs falls to zero in
        /// ReadRecordsFromPages.
        /// </summary>
        private ManualResetEvent eReadRecordsCompleted = new ManualResetEvent(false);

        /// <summary>
        /// pages already read while walking the master page tree
        /// </summary>
        private HashSet<int> m_objVisitedPages = new HashSet<int>();

        #endregion

        #region Event
        /// <summary>
        /// event to return found record
        /// </summary>
        public event IDatabaseFile.RecordFound eGetRecordFound;

        /// <summary>
        /// event to return found table
        /// </summary>
        public event IDatabaseFile.TableFound eGetTable;

        /// <summary>
        /// event to return found trigger
        /// </summary>
        public event IDatabaseFile.TriggerFound eGetTrigger;

        /// <summary>
        /// event to return found view
        /// </summary>
        public event IDatabaseFile.ViewFound eGetView;

        /// <summary>
        /// event to return found record after scanning
        /// </summary>
        public event IDatabaseFile.RecordFound eRecordFound;

        public event IDatabaseFile.StoredProcedureFound eStoredProcedureFound;

        /// <summary>
        /// Raised by Scan with the collected header values and table count, and also raised with
        /// whatever object the journal mapper passes when its journal scan completes, so one
        /// subscriber receives both.
        /// </summary>
        public event Forensic.FileReader.ScanCompleted eScanCompleted;

        /// <summary>
        /// Raised once per schema row by setObjectSchema, carrying the row's object name and type,
        /// the object totals and a percentage that reaches 75 at the last row.
        /// </summary>
        public event Forensic.FileReader.ScanProgress eScanProgress;

        /// <summary>
        /// Raised after a table's records are read, from setObjectSchema during schema loading and
        /// from GetTableRecord for a whole-table read, and also forwarded from the journal mapper.
        /// </summary>
        public event IDatabaseFile.TableCompletion eTableComplete;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor of SQLiteFileReader
        /// </summary>
        /// <param name="p_objCreateInstanceParams">creation parameters holding the source path</param>
        /// <param name="p_strkey">reader key</param>
        public SQLiteFileReader(CreateDatabaseParams p_objCreateInstanceParams, String p_strkey)
        {
            // A null or empty key is rejected before anything is created; the key is not stored
            // anywhere after this check.
            if (String.IsNullOrEmpty(p_strkey))
            {
                throw new ArgumentNullException(p_strkey);
            }
            // The source path is checked but not kept; Scan later reads whichever file its own
            // ScanParams names.
            if (String.IsNullOrEmpty(p_objCreateInstanceParams.m_strSourcePath))
            {
                throw new ArgumentNullException(p_objCreateInstanceParams.m_strSourcePath);
            }

            // Reader and file each get a new GUID, so two instances over the same file still have
            // distinct IDs and never share structure entries.
            Guid l_objReaderGuid = Guid.NewGuid();
            String l_strReaderGuid = l_objReaderGuid.ToString();
            String l_strFileGuid = Guid.NewGuid().ToString();

            m_objFileID = new FileItems.FileID(l_strReaderGuid, l_strFileGuid);
            // Placeholder only; setObjectSchema replaces it with the collection built from the
            // schema rows.
            m_objFileStructures = new FileStructures();

            m_DicobjFileStructures = new Dictionary<FileItems.FileID, FileStructures>();
        }
        #endregion

        #region Functions

        #region Other Functions

        /// <summary>
        /// SQLite has no stored procedures, so both procedure calls here throw.
        /// </summary>
        public FileItems.StoredProcedure GetStoredProcedure(FileItems.StoredProcedureID p_objProcedureID)
        {
            throw new NotSupportedException();
        }

        public uint GetStoredProcedureList(FileItems.StoredProcedureID[] p_objProcedureIDs)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Returns a new empty Table rather than null when Scan has not built the structures or the
        /// ID is unknown; any exception during lookup is logged and that empty object is returned.
        /// </summary>
        public FileItems.Table GetTable(FileItems.TableID p_objTableID)
        {
            FileItems.Table l_objTable = null;
            FileStructures l_objfileStructure = null;

            try
            {
                l_objTable = new FileItems.Table();

                if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                {
                    l_objfileStructure = m_DicobjFileStructures[m_objFileID];

                    if (l_objfileStructure.m_objSQLiteTableList.ContainsKey(p_objTableID))
                    {
                        // The stored DatabaseTable instance itself is returned, so changes the
                        // caller makes to it are seen by later reads of the same table.
                        l_objTable = (FileItems.Table)l_objfileStructure.m_objSQLiteTableList[p_objTableID];
                    }
                }
            }
            catch (Exception p_objException)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTable()", p_objException);
            }

            return l_objTable;
        }

        /// <summary>
        /// Looks each requested ID up and raises eGetTable for each one found, but only when a
        /// handler is attached. The return value is the length of the input array, not the number
        /// found: three IDs with one known returns 3 and raises eGetTable once.
        /// </summary>
        public uint GetTableList(FileItems.TableID[] p_objTableIDs)
        {
            DatabaseTable[] l_objenumTables = null;
            FileStructures l_objfileStructure = null;

            try
            {
                l_objenumTables = new DatabaseTable[p_objTableIDs.Length];

                if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                {
                    l_objfileStructure = m_DicobjFileStructures[m_objFileID];

                    for (int l_clmncount = 0; l_clmncount < p_objTableIDs.Length; l_clmncount++)
                    {
                        if (l_objfileStructure.m_objSQLiteTableList.ContainsKey(p_objTableIDs[l_clmncount]))
                        {
                            l_objenumTables[l_clmncount] = l_objfileStructure.m_objSQLiteTableList[p_objTableIDs[l_clmncount]];

                            if (eGetTable != null)
                            {
                                // The Database tag is what sends a table down the direct
                                // page-reading branch of GetTableRecord; here it is set only when
                                // eGetTable has a handler.
                                l_objenumTables[l_clmncount].m_objTableType = DatabaseTable.DatabaseTableTypes.Database;
                                eGetTable(l_objenumTables[l_clmncount]);
                            }
                        }
                    }
                }
            }
            catch (Exception p_objException)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTableList()", p_objException);
            }
            return (uint)l_objenumTables.Length;
        }

        /// <summary>
        /// Read Records of Sqlite table
        /// </summary>
        /// <param name="p_objTable">Sqlite table Object</param>
        /// <param name="p_ObjRecordParams">Record type(readAll/read Deleted/read Recov</param>
        public uint GetTableRecord(FileItems.Table p_objTable, RecordParams p_ObjRecordParams)
        {
            // Clears any earlier StopScan request so this read can proceed through its loops.
            m_objStopScanFlag = false;
            int l_intNoOfRecords = 0;

            try
            {

                DatabaseTable l_objSqliteTbl = (DatabaseTable)p_objTable;

                // Database tables are read from this file's pages; Journal tables are handed to
                // the journal mapper, which exists only when Scan was given an associated file
                // path.
                switch (l_objSqliteTbl.m_objTableType)
                {
                    case DatabaseTable.DatabaseTableTypes.Database:

                        // Forces full value decoding for this read regardless of the flag Scan
                        // received.
                        m_blIsReadData = true;
                        if (p_objTable != null)
                        {
                            // Zeroes only the counters that the requested record type will count
                            // again, so counts of other kinds from earlier reads are kept.
                            ResetCounter(p_objTable, p_ObjRecordParams.m_RecordType);
                        }

                        #region a code

                        // Page number zero means read every data page of the table and then raise
                        // eTableComplete; any other number reads that single page and raises no
                        // completion event.
                        if (p_ObjRecordParams.m_pageNo == 0)
                        {
                            l_intNoOfRecords = readTblRecords((DatabaseTable)p_objTable, p_ObjRecordParams);

                            if (this.eTableComplete != null)
                            {
                                this.eTableComplete(p_objTable);
                            }
                        }
                        else
                        {
                            GetRecordsFromPage(p_objTable, p_ObjRecordParams.m_pageNo, p_ObjRecordParams);
                        }
                        #endregion

                        break;
                    case DatabaseTable.DatabaseTableTypes.Journal:

                        if (p_objTable != null)
                        {
                            ResetCounter(p_objTable, p_ObjRecordParams.m_RecordType);
                        }
                        // The mapper reads its own journal data; it must already exist, which
                        // requires that Scan ran with an associated file path.
                        m_objJournalReaderMapper.getTableRecords(p_objTable, p_ObjRecordParams);
                        break;

                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTableRecord", p_err);
            }
            return (uint)l_intNoOfRecords;
        }

        /// <summary>
        /// ALL clears the deleted, secured-deleted and total counts; DELETED and RECOVERED both
        /// clear only the deleted count; ALLOCATED clears only the total. Any other record type
        /// leaves every counter unchanged.
        /// </summary>
        private void ResetCounter(FileItems.Table p_objTable, RecordParams.RECORD_TYPE p_RECORD_TYPE)
        {
            try
            {

                switch (p_RECORD_TYPE)
                {
                    case RecordParams.RECORD_TYPE.ALL:
                        {
                            ((FileItems.Table)p_objTable).m_uiNO_of_DeletedRecords = 0;
                            ((FileItems.Table)p_objTable).m_uiNO_of_SecuredDelRecords = 0;
                            ((FileItems.Table)p_objTable).m_uiNo_of_TotalRecords = 0;
                        }
                        break;
                    case RecordParams.RECORD_TYPE.DELETED:
                        {
                            ((FileItems.Table)p_objTable).m_uiNO_of_DeletedRecords = 0;

                        }
                        break;
                    case RecordParams.RECORD_TYPE.RECOVERED:
                        {
                            ((FileItems.Table)p_objTable).m_uiNO_of_DeletedRecords = 0;
                        }
                        break;
                    case RecordParams.RECORD_TYPE.ALLOCATED:
                        {
                            ((FileItems.Table)p_objTable).m_uiNo_of_TotalRecords = 0;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same lookup as GetTable: an empty Trigger comes back when the structures are not built
        /// or the ID is not present.
        /// </summary>
        public FileItems.Trigger GetTrigger(FileItems.TriggerID p_objTriggerID)
        {
            FileItems.Trigger l_objTrigger = null;
            FileStructures l_objFileStructure = null;

            try
            {
                l_objTrigger = new FileItems.Trigger();

                if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                {
                    l_objFileStructure = m_DicobjFileStructures[m_objFileID];

                    if (l_objFileStructure.m_objSQLiteTriggerList.ContainsKey(p_objTriggerID))
                    {
                        l_objTrigger = (FileItems.Trigger)l_objFileStructure.m_objSQLiteTriggerList[p_objTriggerID];
                    }
                }
            }
            catch (Exception p_objException)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTable()", p_objException);
            }

            return l_objTrigger;
        }

        /// <summary>
        /// Raises eGetTrigger for each ID found when a handler is attached and returns the input
        /// length, whatever the number of hits.
        /// </summary>
        public uint GetTriggerList(FileItems.TriggerID[] p_objTriggerIDs)
        {
            FileItems.Trigger[] l_objenumTrigger = null;
            FileStructures l_objFileStructure = null;

            try
            {
                l_objenumTrigger = new FileItems.Trigger[p_objTriggerIDs.Length];

                if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                {
                    l_objFileStructure = m_DicobjFileStructures[m_objFileID];

                    for (int l_clmncount = 0; l_clmncount < p_objTriggerIDs.Length; l_clmncount++)
                    {
                        if (l_objFileStructure.m_objSQLiteTriggerList.ContainsKey(p_objTriggerIDs[l_clmncount]))
                        {
                            l_objenumTrigger[l_clmncount] = (FileItems.Trigger)l_objFileStructure.m_objSQLiteTriggerList[p_objTriggerIDs[l_clmncount]];

                            if (eGetTrigger != null)
                            {
                                eGetTrigger(l_objenumTrigger[l_clmncount]);
                            }
                        }
                    }
                }
            }
            catch (Exception p_objException)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTableList()", p_objException);
            }
            return (uint)l_objenumTrigger.Length;
        }

        /// <summary>
        /// Same lookup as GetTable, returning a new empty View when the structures or the ID are
        /// missing.
        /// </summary>
        public FileItems.View GetView(FileItems.ViewID p_objViewID)
        {
            FileItems.View l_objSQLiteVIew = null;
            FileStructures l_objFileStructure = null;

            try
            {
                l_objSQLiteVIew = new FileItems.View();

                if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                {
                    l_objFileStructure = m_DicobjFileStructures[m_objFileID];

                    if (l_objFileStructure.m_objSQLiteViewList.ContainsKey(p_objViewID))
                    {
                        l_objSQLiteVIew = (FileItems.View)l_objFileStructure.m_objSQLiteViewList[p_objViewID];
                    }
                }
            }
            catch (Exception p_objException)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTable()", p_objException);
            }

            return l_objSQLiteVIew;

        }

        /// <summary>
        /// Raises eGetView for each found ID when a handler exists and returns the input array
        /// length.
        /// </summary>
        public uint GetViewList(FileItems.ViewID[] p_objViewIDs)
        {
            FileItems.View[] l_objenumView = null;
            FileStructures l_objFileStructure = null;

            try
            {
                l_objenumView = new FileItems.View[p_objViewIDs.Length];

                if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                {
                    l_objFileStructure = m_DicobjFileStructures[m_objFileID];

                    for (int l_clmncount = 0; l_clmncount < p_objViewIDs.Length; l_clmncount++)
                    {
                        if (l_objFileStructure.m_objSQLiteViewList.ContainsKey(p_objViewIDs[l_clmncount]))
                        {
                            l_objenumView[l_clmncount] = (FileItems.View)l_objFileStructure.m_objSQLiteViewList[p_objViewIDs[l_clmncount]];

                            if (eGetView != null)
                            {
                                eGetView(l_objenumView[l_clmncount]);
                            }
                        }
                    }
                }
            }
            catch (Exception p_objException)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetTableList()", p_objException);
            }
            return (uint)l_objenumView.Length;
        }

        /// <summary>
        /// This reader produces no reports; the call throws.
        /// </summary>
        public void GenerateReport(ReportParams p_ReportParams)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Records path, scan type and read flag, validates the signature, builds the schema,
        /// optionally scans an associated journal, then raises eScanCompleted with header values
        /// and the table count. A file without the signature produces no events, and errors are
        /// logged rather than thrown to the caller.
        /// </summary>
        public bool Scan(ScanParams p_ScanParams)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun Scan() ");

            bool blStatus = false;
            bool isSQLiteDB = false;

            try
            {
                m_strFilePath = p_ScanParams.m_strFilePath;
                m_objScanType = p_ScanParams.m_ObjScanType;
                m_blIsReadData = p_ScanParams.m_blIsReadData;
                // Created before the signature check because ReadMasterPage writes header fields
                // straight into it.
                objscanCompletedParam = new ScanCompletedParams(m_strFilePath);
                // Only the first 15 bytes are compared; a file that fails ends the scan quietly
                // with no events.
                isSQLiteDB = CheckForValidSQLiteFile(m_strFilePath);
                if (isSQLiteDB)
                {

                    // Must come before the journal setup below, because the mapper is given the
                    // table list that ReadMasterPage builds through setObjectSchema.
                    ReadMasterPage();
                    if (!String.IsNullOrEmpty(p_ScanParams.m_strAssociateFilePath))
                    {
                        // The mapper receives the live table dictionary, so it works with the same
                        // table objects found in the main file.
                        m_objJournalReaderMapper = new JournalReaderMapper(m_objFileStructures.m_objSQLiteTableList);
                        registerMapperEvent();
                        // The paths are swapped for the journal scan: the journal becomes the file
                        // to read and the main database becomes its associated file, while scan
                        // type and page size are carried over.
                        m_objScanParams = new ScanParams();
                        m_objScanParams.m_strFilePath = p_ScanParams.m_strAssociateFilePath;
                        m_objScanParams.m_strAssociateFilePath = p_ScanParams.m_strFilePath;
                        m_objScanParams.m_ObjScanType = p_ScanParams.m_ObjScanType;
                        m_objScanParams.m_iPage_Size = p_ScanParams.m_iPage_Size;
                        m_objJournalReaderMapper.scanJournal(m_objScanParams);
                    }


                    uint l_intTotalRecords = 0;
                    uint l_intTotalDeletedRecords = 0;
                    uint l_intTotalSecuredDelRecords = 0;
                    int l_intNoOfTables = 0;

                    // The dictionary entry exists only if setObjectSchema ran to its end;
                    // otherwise the table count reported below stays 0.
                    if (m_DicobjFileStructures.ContainsKey(m_objFileID))
                    {
                        FileStructures l_objFileStructure = m_DicobjFileStructures[m_objFileID];
                        foreach (FileItems.Table l_objTable in l_objFileStructure.m_objSQLiteTableList.Values)
                        {
                            l_intTotalDeletedRecords += l_objTable.m_uiNO_of_DeletedRecords;
                            l_intTotalSecuredDelRecords += l_objTable.m_uiNO_of_SecuredDelRecords;
                            l_intTotalRecords += l_objTable.m_uiNo_of_TotalRecords;
                        }

                        int l_intTriggerCount = l_objFileStructure.m_objSQLiteTriggerList.Count;
                        int l_intViewCount = l_objFileStructure.m_objSQLiteViewList.Count;
                        l_intNoOfTables = l_objFileStructure.m_objSQLiteTableList.Count;
                    }

                    objscanCompletedParam.m_objDatabaseInfo.Page_Size = (m_objDB_Header.M_pageSize).ToString();
                    // Database size is page count times header page size, computed as a 64-bit
                    // product after converting the page count: 3000 pages of 4096 bytes give
                    // 12288000.
                    ulong totalbytes = (Convert.ToUInt64(m_objDB_Header.M_num_of_pages) * (m_objDB_Header.M_pageSize));
                    objscanCompletedParam.m_objDatabaseInfo.Database_Size = totalbytes.ToString();

                    objscanCompletedParam.m_objDatabaseInfo.m_num_of_free_pages = m_objDB_Header.m_num_of_free_pages.ToString();
                    objscanCompletedParam.m_objDatabaseInfo.Number_Of_Tables = l_intNoOfTables.ToString();

                    // The source file ID is set both on the database info and on the completion
                    // parameters so receivers can match them to tables and records from this file.
                    objscanCompletedParam.m_objDatabaseInfo.m_strSrcFileID = m_objFileID.m_strFileID;
                    objscanCompletedParam.m_strSrcFileID = m_objFileID.m_strFileID;
                    if (eScanCompleted != null)
                    {

                        eScanCompleted(objscanCompletedParam);
                    }
                }
            }
            catch (Exception p_err)
            {
                // Any exception is logged and the scan ends without raising eScanCompleted, if it
                // was thrown before that point.
                SQLiteLog.Instance.LogError(CLASS_NAME, "Scan()", p_err);
            }

            SQLiteLog.Instance.LogDebug("OUT: Fun Scan() ");
            return blStatus;
        }

        /// <summary>
        /// Subscribes this reader to the mapper's four events; each handler below re-raises the
        /// event through this reader's own event, so callers see journal results the same way as
        /// main-file results.
        /// </summary>
        private void registerMapperEvent()
        {
            m_objJournalReaderMapper.eJournalTableFound += new JournalReaderMapper.JournalTableFound(m_objJournalReaderMapper_eJournalTableFound);

            m_objJournalReaderMapper.eJournalRecordFound += new JournalReaderMapper.JournalRecordFound(m_objJournalReaderMapper_eJournalRecordFound);

            m_objJournalReaderMapper.eJournalTableCompleted += new JournalReaderMapper.JournalTableComplete(m_objJournalReaderMapper_eJournalTableCompleted);

            m_objJournalReaderMapper.eJournalScanComplete += new JournalReaderMapper.JournalScanComplete(m_objJournalReaderMapper_eJournalScanComplete);
        }

        /// <summary>
        /// Journal completion goes out on the same eScanCompleted event as the main scan, so
        /// subscribers must tell the two apart by the object they receive.
        /// </summary>
        void m_objJournalReaderMapper_eJournalScanComplete(object p_objScanCompleteParam)
        {
            if (eScanCompleted != null)
            {
                eScanCompleted(p_objScanCompleteParam);
            }
        }

        void m_objJournalReaderMapper_eJournalTableCompleted(object p_Table)
        {
            if (this.eTableComplete != null)
            {
                this.eTableComplete(p_Table);
            }
        }

        /// <summary>
        /// Journal records are forwarded through eRecordFound, the same event used for records from
        /// the main file.
        /// </summary>
        void m_objJournalReaderMapper_eJournalRecordFound(object p_Record)
        {
            if (eRecordFound != null)
            {
                eRecordFound(p_Record);
            }
        }

        /// <summary>
        /// Journal tables are forwarded through eGetTable, without the Database tag set on
        /// main-file tables.
        /// </summary>
        void m_objJournalReaderMapper_eJournalTableFound(object p_Table)
        {
            if (eGetTable != null)
            {
                eGetTable(p_Table);
            }
        }

        /// <summary>
        /// Read the database header and the master page to build the object schema
        /// </summary>
        private void ReadMasterPage()
        {
            // Reads the header, then walks the schema tree from page 1, then builds the schema
            // objects; this order matters because page size and encoding come from the header.
            SQLiteLog.Instance.LogDebug("IN: Fun ReadMasterPage() ");
            byte[] buff = null;
            ArrayList l_objResultRecords = null;
            Queue<int> p_objPagesQueue = null;
            DBFileHeader objDBFileHeader = null;

            try
            {
                l_objResultRecords = new ArrayList();
                objDBFileHeader = new DBFileHeader();
                p_objPagesQueue = new Queue<int>();
                // Puts the reader back in schema mode in case an earlier call left it false, so
                // page 1 is read as the schema tree.
                if (!IsMasterPage)
                {
                    IsMasterPage = true;
                }
                // The first 100 bytes of a SQLite file are the database header.
                buff = readData(0, 100);
                objDBFileHeader.readDBHeader(buff);
                m_objDB_Header = objDBFileHeader.m_db_Header;
                // Header values are copied as strings into the parameter object Scan created;
                // calling this before Scan would dereference a null object and end in the catch
                // below.
                objscanCompletedParam.m_objDatabaseInfo.File_Change_Counter = m_objDB_Header.M_File_change_counter.ToString();
                objscanCompletedParam.m_objDatabaseInfo.First_Freelist_Trunk_Page = m_objDB_Header.M_first_freelist_trunk_page.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Incremental_vacuum_mode_Flag = m_objDB_Header.M_incremental_vacuum_mode_flag.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Number_of_Free_Pages = m_objDB_Header.M_num_of_free_pages.ToString();
                objscanCompletedParam.m_objDatabaseInfo.No_Of_Pages = m_objDB_Header.M_num_of_pages.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Page_Number_Largest_Root_bTree = m_objDB_Header.M_Page_number_largest_Root_bTree.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Schema_Cookie = m_objDB_Header.M_schema_cookie.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Schema_Format_Number = m_objDB_Header.M_schema_format_number.ToString();
                objscanCompletedParam.m_objDatabaseInfo.SQLite_Version_Number = m_objDB_Header.M_SQLite_Version_Number.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Text_Encoding = m_objDB_Header.M_Text_Encoding.ToString();
                objscanCompletedParam.m_objDatabaseInfo.User_Version = m_objDB_Header.M_user_version.ToString();
                objscanCompletedParam.m_objDatabaseInfo.Version_Valid_For_Number = m_objDB_Header.M_version_valid_for_number.ToString();

                // Accepts page sizes from 512 to 65536, plus the header value 1, which SetPageSize
                // turns into 65536. Any other value leaves the schema unread, so no table
                // structures are registered.
                if ((512 <= m_objDB_Header.M_pageSize && m_objDB_Header.M_pageSize <= 65536) || m_objDB_Header.M_pageSize == 1)
                {
                    //Page number of first logical page of data is 1
                    m_objVisitedPages.Clear();
                    // Page 1 is the schema root. The visited set, cleared on the line before,
                    // keeps each page to one read while child pages found on interior pages are
                    // followed through the queue; the schema rows end up in l_objResultRecords.
                    readPage(1, ref l_objResultRecords, ref p_objPagesQueue);
                    // Cleared before setObjectSchema so the table page walks and record reads that
                    // follow treat pages as ordinary table pages.
                    IsMasterPage = false;
                    // The records collected from the schema tree are the rows the next step
                    // interprets as tables, views, triggers and indexes.
                    setObjectSchema(ref l_objResultRecords);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadMasterPage()", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadMasterPage()");
        }

        /// <summary>
        /// populating different kind of database objects created by introduced users
        /// </summary>
        /// <param name="p_objDataRecords">records of the master page</param>
        private void setObjectSchema(ref ArrayList p_objDataRecords)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun setObjectSchema() ");
            int colCounter = 0;
            int l_intRootPageNo = -1;
            double l_intCount = 0;


            String l_strDBObjectType = null;
            String l_strObjectName = null;
            String l_strTableName = null;

            Queue<int> p_objChildPageQueue = null;

            ArrayList l_objIntDataPgno = null;
            ArrayList l_objClmn = null;
            ArrayList l_objClmnAndDataType = null;
            ArrayList l_objDataType = null;

            DatabaseTable l_objTable = null;
            SQLiteViews l_objView = null;
            SQLiteTrigger l_objTrigger = null;
            SQLiteIndex l_objIndex = null;

            DatabaseProgressParam l_objDBProgressparam = null;

            try
            {
                // A fresh collection replaces the constructor's placeholder; it is registered in
                // the dictionary only after all rows are processed, so lookups during this loop
                // find nothing.
                m_objFileStructures = new FileStructures();

                l_objDBProgressparam = new DatabaseProgressParam();

                int l_intTotalRecords = p_objDataRecords.Count;


                // Counts tables, triggers and views before the loop so every progress event
                // carries the totals.
                getTotalObjects(ref l_objDBProgressparam, p_objDataRecords);

                foreach (SQLiteRecord l_objSqliteRecord in p_objDataRecords)
                {
                    // Per-row state is reset so a row with missing or unparsable columns cannot
                    // inherit values from the previous schema row.
                    l_intRootPageNo = -1;
                    colCounter = 0;

                    l_strDBObjectType = null;
                    l_strObjectName = null;
                    l_strTableName = null;

                    l_objTable = null;
                    l_objView = null;
                    l_objTrigger = null;
                    l_objIndex = null;

                    l_objClmn = null;

                    l_objDataType = null;

                    try
                    {
                        // l_intCount is a double, so the percentage below is not cut to a whole
                        // number by integer division.
                        l_intCount++;

                        l_objDBProgressparam.m_intTotalObject = p_objDataRecords.Count;
                        // Progress scales the row position to 0–75: with 8 schema rows the third
                        // row reports 3/8*75 = 28.125, and the last reports 75.
                        l_objDBProgressparam.m_intPercent = (l_intCount / p_objDataRecords.Count) * 75;
                        // Columns 1 and 0 of a schema row are its name and type; a row with fewer
                        // than two columns throws here, and the row-level catch logs it and moves
                        // on.
                        l_objDBProgressparam.m_strObjectName = l_objSqliteRecord.m_ColumnList[1].m_strColumnValue.ToString();
                        l_objDBProgressparam.m_strObjectType = l_objSqliteRecord.m_ColumnList[0].m_strColumnValue.ToString();

                        if (eScanProgress != null)
                        {
                            eScanProgress(l_objDBProgressparam);
                        }

                        // Schema rows are read by position: type, name, tbl_name, rootpage, sql.
                        // The sql column comes last, so when the switch reaches it the first four
                        // values are already captured.
                        for (int l_clmncount = 0; l_clmncount < l_objSqliteRecord.m_ColumnList.Length; l_clmncount++)
                        {
                            String l_strColumnValue = l_objSqliteRecord.m_ColumnList[l_clmncount].m_strColumnValue;

                            colCounter++;
                            try
                            {
                                switch (colCounter)
                                {
                                    case 1://type column
                                        l_strDBObjectType = l_strColumnValue;
                                        break;

                                    case 2://name column
                                        l_strObjectName = l_strColumnValue;
                                        break;

                                    case 3://tbl_name
                                        l_strTableName = l_strColumnValue;
                                        break;

                                    case 4://rootpage
                                        // int.Parse throws on a non-numeric rootpage; the
                                        // column-level catch logs it and the row continues with
                                        // root page -1, which getDataPages ignores.
                                        l_intRootPageNo = int.Parse(l_strColumnValue);
                                        break;

                                    case 5://sql
                                        try
                                        {
                                            // A null type column throws on ToUpper, the catch logs
                                            // it, and the row creates no object.
                                            switch (l_strDBObjectType.ToUpper())
                                            {
                                                case "TABLE":
                                                    {
                                                        try
                                                        {
                                                            p_objChildPageQueue = new Queue<int>();
                                                            l_objTable = new DatabaseTable();
                                                            l_objClmn = new ArrayList();
                                                            l_objDataType = new ArrayList();
                                                            l_objIntDataPgno = new ArrayList();
                                                            l_objClmnAndDataType = new ArrayList();

                                                            l_objTable.m_strTableSchema = l_strColumnValue;
                                                            l_objTable.RootPageNumber = l_intRootPageNo;
                                                            String primaryColumn = null;
                                                            // The table name comes from parsing the CREATE
                                                            // statement, not from the tbl_name column; a
                                                            // statement that does not start with CREATE TABLE
                                                            // yields null and the table is not registered.
                                                            l_strTableName = parseTableString(l_strColumnValue, ref l_objClmn, ref l_objDataType, ref l_objClmnAndDataType, ref primaryColumn);
                                                            l_objTable.m_strTableName = l_strTableName;
                                                            l_objTable.ColumnList = l_objClmn;
                                                            l_objTable.DataTypeList = l_objDataType;
                                                            l_objTable.ClmnAndDatatypeList = l_objClmnAndDataType;
                                                            // The key name is trimmed because the bracket parser
                                                            // leaves spaces where the brackets were.
                                                            if (primaryColumn != null) { l_objTable.PrimaryKey_Clmn_name = primaryColumn.Trim(); }

                                                            // Table IDs are new GUIDs on each scan, tied to this
                                                            // reader's file ID.
                                                            l_objTable.m_ObjTableID = new FileItems.TableID(Guid.NewGuid().ToString(), m_objFileID);

                                                            if (l_strTableName != null)
                                                            {
                                                                // Separate visited set for this table's walk; the
                                                                // root is marked first so a child pointer leading
                                                                // back to a page already walked is dropped instead
                                                                // of being expanded again.
                                                                HashSet<int> l_objVisitedDataPages = new HashSet<int>();
                                                                l_objVisitedDataPages.Add(l_intRootPageNo);
                                                                // Leaf pages are appended to l_objIntDataPgno;
                                                                // interior pages push their child page numbers onto
                                                                // the queue.
                                                                getDataPages(l_intRootPageNo, ref l_objIntDataPgno, ref p_objChildPageQueue);
                                                                int l_intQueueCnt = p_objChildPageQueue.Count;
                                                                // Setting cnt to -1 at the end of each pass restarts
                                                                // the loop at zero, so it drains the queue until it
                                                                // is empty even though its count changes. Example: a
                                                                // root interior page with children 5 and 9 queues
                                                                // both; 5 is taken and its children queued after 9,
                                                                // and the loop runs until no page remains.
                                                                for (int cnt = 0; cnt < p_objChildPageQueue.Count; cnt++)
                                                                {
                                                                    int pgNo = p_objChildPageQueue.Peek();
                                                                    p_objChildPageQueue.Dequeue();
                                                                    // A page already walked is discarded and the loop
                                                                    // restarts from the queue's new head.
                                                                    if (!l_objVisitedDataPages.Add(pgNo))
                                                                    {
                                                                        cnt = -1;
                                                                        continue;
                                                                    }
                                                                    getDataPages(pgNo, ref l_objIntDataPgno, ref p_objChildPageQueue);
                                                                    l_intQueueCnt = p_objChildPageQueue.Count;
                                                                    cnt = -1;
                                                                }
                                                                // Leaf pages are kept in the order the walk reached
                                                                // them, which is the order readTblRecords reads
                                                                // them.
                                                                l_objTable.DataPageNumberList = l_objIntDataPgno;
                                                                // Tables are keyed by their fresh ID, so two schema
                                                                // rows with the same table name both stay in the
                                                                // list.
                                                                m_objFileStructures.m_objSQLiteTableList.Add(l_objTable.m_ObjTableID, l_objTable);

                                                                if (eGetTable != null)
                                                                {
                                                                    // Tagging happens only when a handler exists;
                                                                    // GetTableRecord relies on this tag to read the
                                                                    // table from file pages.
                                                                    l_objTable.m_objTableType = DatabaseTable.DatabaseTableTypes.Database;
                                                                    eGetTable(l_objTable);
                                                                }

                                                                // In recovery mode each table's records are read now
                                                                // with type ALL, so the deleted and total counters
                                                                // are filled during Scan.
                                                                if (m_objScanType.Equals(ScanType.RECOVER_DELETED_RECORDS))
                                                                {
                                                                    //to fetch record count
                                                                    RecordParams l_objRecordParams = new RecordParams();
                                                                    l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.ALL;
                                                                    readTblRecords(l_objTable, l_objRecordParams);

                                                                }
                                                                if (this.eTableComplete != null)
                                                                {
                                                                    this.eTableComplete(l_objTable);
                                                                }

                                                            }
                                                            // Moves to the next column of the row; sql is the
                                                            // last column, so this ends the row.
                                                            continue;
                                                        }
                                                        catch (Exception p_err)
                                                        {
                                                            SQLiteLog.Instance.LogError(CLASS_NAME, "setObjectSchema()", p_err);
                                                            continue;
                                                        }
                                                    }

                                                case "VIEW":

                                                    // Views and triggers have root page 0 in the schema,
                                                    // so getDataPages returns at once and their page
                                                    // lists stay empty.
                                                    l_objView = new SQLiteViews();
                                                    l_objIntDataPgno = new ArrayList();
                                                    p_objChildPageQueue = new Queue<int>();
                                                    l_objView.m_strViewName = l_strObjectName;
                                                    l_objView.m_strViewSchema = l_strColumnValue;

                                                    // View IDs, like table IDs, are fresh GUIDs bound to
                                                    // this file ID.
                                                    l_objView.m_ObjViewID = new FileItems.ViewID(Guid.NewGuid().ToString(), m_objFileID);


                                                    getDataPages(l_intRootPageNo, ref l_objIntDataPgno, ref p_objChildPageQueue);
                                                    l_objView.DataPageNumberList = l_objIntDataPgno;

                                                    m_objFileStructures.m_objSQLiteViewList.Add(l_objView.m_ObjViewID, l_objView);

                                                    if (eGetView != null)
                                                    {
                                                        eGetView(l_objView);
                                                    }
                                                    break;

                                                case "TRIGGER":
                                                    l_objTrigger = new SQLiteTrigger();
                                                    l_objIntDataPgno = new ArrayList();
                                                    p_objChildPageQueue = new Queue<int>();
                                                    l_objTrigger.m_strTriggerName = l_strObjectName;
                                                    // A trigger keeps the tbl_name column as its table,
                                                    // since triggers are not parsed further.
                                                    l_objTrigger.tableName = l_strTableName;
                                                    l_objTrigger.m_strTriggerSchema = l_strColumnValue;
                                                    l_objTrigger.m_ObjTriggerID = new FileItems.TriggerID(Guid.NewGuid().ToString(), m_objFileID);

                                                    getDataPages(l_intRootPageNo, ref l_objIntDataPgno, ref p_objChildPageQueue);
                                                    l_objTrigger.DataPageNumberList = l_objIntDataPgno;

                                                    // Trigger IDs are new GUIDs, so a duplicate trigger
                                                    // name still gets its own entry.
                                                    m_objFileStructures.m_objSQLiteTriggerList.Add(l_objTrigger.m_ObjTriggerID, l_objTrigger);

                                                    if (eGetTrigger != null)
                                                    {
                                                        eGetTrigger(l_objTrigger);
                                                    }
                                                    break;
                                                case "INDEX":
                                                    l_objIndex = new SQLiteIndex();
                                                    l_objIndex.IndexName = l_strObjectName;
                                                    l_objIndex.TableName = l_strTableName;
                                                    l_objIndex.IndexSchema = l_strColumnValue;
                                                    break;
                                            }
                                        }
                                        catch (Exception p_err)
                                        {
                                            SQLiteLog.Instance.LogError(CLASS_NAME, "setObjectSchema()", p_err);
                                        }


                                        break;
                                }
                            }
                            catch (Exception p_err)
                            {
                                SQLiteLog.Instance.LogError(CLASS_NAME, "setObjectSchema()", p_err);
                            }
                        }
                    }
                    catch (Exception p_err)
                    {
                        SQLiteLog.Instance.LogError(CLASS_NAME, "setObjectSchema()", p_err);
                    }
                }
                // Registered once after all rows; a second Scan on the same instance meets the
                // existing key, Add throws, and the outer catch logs it.
                m_DicobjFileStructures.Add(m_objFileID, m_objFileStructures);
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "setObjectSchema()", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun setObjectSchema() ");
        }

        /// <summary>
        /// Counts schema rows by the first column's type name. A name Enum.Parse rejects is counted
        /// as a table when it starts with a lowercase 't' and ends with 'e'; types other than
        /// table, trigger and view are not counted.
        /// </summary>
        private void getTotalObjects(ref DatabaseProgressParam f_objProgressParam, ArrayList p_objDataRecords)
        {
            try
            {
                string l_strDBObjectType;
                IDatabaseFile.ObjectTypes l_enumObjectType = IDatabaseFile.ObjectTypes.TABLE;

                foreach (SQLiteRecord l_objSqliteRecord in p_objDataRecords)
                {
                    l_strDBObjectType = l_objSqliteRecord.m_ColumnList[0].m_strColumnValue.ToString();

                    try
                    {
                        // Type names are upper-cased so 'table' in the schema matches the TABLE
                        // enum member.
                        l_enumObjectType = (IDatabaseFile.ObjectTypes)Enum.Parse(typeof(IDatabaseFile.ObjectTypes), l_strDBObjectType.ToUpper());
                    }
                    catch (Exception)
                    {
                        if (l_strDBObjectType.StartsWith("t") && l_strDBObjectType.EndsWith("e"))
                        {
                            l_enumObjectType = IDatabaseFile.ObjectTypes.TABLE;
                        }
                    }


                    switch (l_enumObjectType)
                    {
                        case IDatabaseFile.ObjectTypes.TABLE:
                            f_objProgressParam.NO_OF_TABLES += 1;
                            break;
                        case IDatabaseFile.ObjectTypes.TRIGGER:
                            f_objProgressParam.NO_OF_TRIGGERS += 1;
                            break;
                        case IDatabaseFile.ObjectTypes.VIEW:
                            f_objProgressParam.NO_OF_VIEW += 1;
                            break;
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "getTotalObjects()", p_err);
            }
        }

        /// <summary>
        /// to get all data page number
        /// </summary>
        /// <param name="p_intPageNumber">first page number</param>
        /// <param name="p_objDatapageArray">arrylist contains number of datapage</param>
        /// <param name="p_objChildPtr">queue for child pointers</param>
        private void getDataPages(int p_intPageNumber, ref ArrayList p_objDatapageArray, ref Queue<int> p_objChildPtr)
        {
            PageHeader l_objPageHeader = null;
            SQLiteRecord l_objResultRecords = null;

            ulong l_intStartOffset = 0;
            byte[] l_objPageData = null;
            PageParams l_objPageParams = null;

            try
            {
                SQLiteLog.Instance.LogDebug("IN: Fun getDataPages() ");
                l_objPageParams = new PageParams();
                l_objPageHeader = new PageHeader();
                l_objPageParams.m_blIsReadData = m_blIsReadData;
                // Schema mode is captured at entry; during setObjectSchema it is already false.
                l_objPageParams.m_blIsMasterPage = IsMasterPage;

                // Zero and negative numbers, such as the -1 left by an unparsable root page or the
                // 0 root page of views and triggers, end the walk at once.
                if (p_intPageNumber > 0)
                {
                    // Pages are numbered from 1, so page N starts at (N-1)*pageSize: page 3 with
                    // 4096-byte pages starts at 8192.
                    l_intStartOffset = ((ulong)p_intPageNumber - 1) * (ulong)m_intPageSize;
                }
                else
                {
                    return;
                }
                if (l_intStartOffset < 0)
                {
                    return;
                }

                // A read past end of file returns an empty array, which ends this branch of the
                // walk.
                l_objPageData = readData(l_intStartOffset, (uint)m_intPageSize);
                if (l_objPageData == null || l_objPageData.Length == 0)
                {
                    return;
                }

                l_objPageHeader.ReadHeader(l_objPageData);
                // The header's type byte goes through its decimal string into the page type enum;
                // anything that is not a leaf continues to the right-pointer step below.
                IDatabaseFile.pageType l_objEnumPageType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), l_objPageHeader.m_objPageHeader.m_Page_Type.ToString());

                if (l_objEnumPageType.Equals((IDatabaseFile.pageType)IDatabaseFile.pageType.TABLE_LEAF) || l_objEnumPageType.Equals((IDatabaseFile.pageType)IDatabaseFile.pageType.INDEX_LEAF))
                {
                    // Leaf pages hold the rows, so only they are recorded as data pages; nothing
                    // below them is followed.
                    p_objDatapageArray.Add(p_intPageNumber);
                }
                else
                {
                    if (l_objEnumPageType.Equals((IDatabaseFile.pageType)IDatabaseFile.pageType.TABLE_INTERIOR) || l_objEnumPageType.Equals((IDatabaseFile.pageType)IDatabaseFile.pageType.INDEX_INTERIOR))
                    {

                        try
                        {
                            // Each interior cell begins with a 4-byte left child page number,
                            // which the record reader exposes as m_left_child_pointer.
                            foreach (byte[] column in l_objPageHeader.m_cellOffsets)
                            {
                                int l_intPageStartIndex = -1;
                                l_objResultRecords = new SQLiteRecord(m_strFilePath);
                                // Cell pointers are stored big-endian; reversing gives the
                                // little-endian order BitConverter expects. The reverse changes
                                // the header's own array in place, so these offsets are decoded
                                // only once.
                                Array.Reverse(column);
                                l_intPageStartIndex = BitConverter.ToInt16(column, 0);

                                l_objPageParams.m_intPageStartIndex = (ulong)l_intPageStartIndex;
                                l_objPageParams.m_objPageData = l_objPageData;
                                l_objPageParams.m_objPageType = l_objEnumPageType;
                                l_objPageParams.m_intEncodingType = m_objDB_Header.M_Text_Encoding;
                                l_objPageParams.m_intPageSize = m_intPageSize;
                                // The record reader receives the current stop flag so it can leave
                                // early as well.
                                l_objPageParams.m_IsStopScan = m_objStopScanFlag;
                                l_objResultRecords.readRecord(l_objPageParams);

                                // Children are queued in cell order so the caller's loop visits
                                // them left to right.
                                p_objChildPtr.Enqueue(l_objResultRecords.m_left_child_pointer);
                            }
                        }
                        catch (Exception p_err)
                        {
                            SQLiteLog.Instance.LogError(CLASS_NAME, "Fun getDataPages()", p_err);
                        }
                    }
                    // The rightmost child sits in the interior page header and is queued after the
                    // cell children, matching the key order of the tree.
                    byte[] l_objRightmostPointer = l_objPageHeader.m_RightPointer;
                    Array.Reverse(l_objRightmostPointer);
                    int l_intRightmostPointer = BitConverter.ToInt32(l_objRightmostPointer, 0);
                    p_objChildPtr.Enqueue(l_intRightmostPointer);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "Fun getDataPages()", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun getDataPages() ");
        }

        /// <summary>
        /// parse string to get column names
        /// </summary>
        /// <param name="f_strData">string which has to parsed</param>
        /// <param name="p_objColumnList">list receiving the column names</param>
        private String parseTableString(string f_strData, ref ArrayList p_objColumnList, ref ArrayList p_objDataType, ref ArrayList p_objClmnAndDataTypeList, ref string p_strPrimaryKey_clmn_name)
        {
            String strTableName = null;
            string l_strColumn = null;

            int l_intRetFuncCalled = -1;

            string[] stringSeparators = new string[] { "," };
            string[] l_objSpcae = null;

            string columnName = null;
            string dataType = null;
            string l_strDataString = null;

            int startIndex = -1;
            int endIndex = -1;
            try
            {
                SQLiteLog.Instance.LogDebug("IN: Fun parseTableString() ");

                // Only statements beginning exactly with "CREATE TABLE", case-sensitive, are
                // parsed; anything else returns null and the caller skips the table.
                if (f_strData.StartsWith("CREATE TABLE"))
                {
                    try
                    {
                        // Bracket-quoted form: the name is the text inside the first [ ]. Example:
                        // CREATE TABLE [Orders] ( [Id] INT, ...) gives Orders. With no '[' the
                        // Substring call throws and the name stays null.
                        startIndex = f_strData.IndexOf("[");
                        endIndex = f_strData.IndexOf("]");

                        strTableName = f_strData.Substring(startIndex + 1, endIndex - startIndex - 1);
                        strTableName = strTableName.Trim();
                        startIndex = -1;
                        endIndex = -1;
                    }
                    catch (Exception p_err)
                    {
                        SQLiteLog.Instance.LogError(CLASS_NAME, "parseTableString()", p_err);
                    }

                    if (strTableName == null)
                    {
                        // Unbracketed statements go to alernateParsingSchema, which takes the name
                        // from the text before '(' and validates types against m_ArrayDataType.
                        strTableName = alernateParsingSchema(f_strData, ref p_objColumnList, ref p_objDataType, ref p_objClmnAndDataTypeList, ref p_strPrimaryKey_clmn_name);
                        SQLiteLog.Instance.LogDebug("OUT: Fun parseTableString() ");
                        return strTableName;
                    }

                    // Column definitions are the text between the first '(' and the last ')',
                    // split at every comma, so a type such as decimal(10,2) is split across two
                    // pieces.
                    startIndex = f_strData.IndexOf('(');
                    endIndex = f_strData.LastIndexOf(')');
                    l_strColumn = f_strData.Substring(startIndex + 1, endIndex - startIndex - 1);
                    startIndex = -1;
                    endIndex = -1;
                    l_strDataString = l_strColumn;

                    l_objSpcae = l_strDataString.Split(stringSeparators, StringSplitOptions.None);
                    try
                    {
                        foreach (String substr in l_objSpcae)
                        {
                            columnName = null;
                            dataType = null;
                            String l_strSubString = substr;
                            l_strSubString = l_strSubString.Trim();


                            // Bracketed column: the name is the first [ ] group and the type is
                            // the first word left after removing it. Example: "[Price] decimal(10"
                            // gives name " Price ", with spaces where the brackets were, and type
                            // DECIMAL.
                            if (l_strSubString.StartsWith("["))
                            {

                                startIndex = -1;
                                endIndex = -1;
                                startIndex = l_strSubString.IndexOf("[");
                                endIndex = l_strSubString.IndexOf("]");
                                columnName = l_strSubString.Substring(startIndex, endIndex - startIndex + 1);
                                columnName = columnName.Trim();
                                l_strSubString = l_strSubString.Replace(columnName, " ");
                                l_strSubString = l_strSubString.Trim();
                                String[] l_objSubstrSpace = l_strSubString.Split(new char[] { ' ' });
                                dataType = l_objSubstrSpace[0];
                                // A type of one character or none drops the whole piece, so
                                // fragments such as the "2)" left from decimal(10,2) are not taken
                                // for columns.
                                if (!String.IsNullOrEmpty(dataType) && dataType.Length > 1)
                                {
                                    dataType = dataType.Trim();
                                    columnName = columnName.Replace("[", " ");
                                    columnName = columnName.Replace("]", " ");
                                    p_objColumnList.Add(columnName);
                                    // Types are normalised: anything containing float becomes
                                    // FLOAT, decimal becomes DECIMAL, and int without integer
                                    // becomes INT, so bigint and tinyint map to INT while integer
                                    // keeps its original spelling.
                                    if (dataType.ToLower().Contains("float"))
                                    {
                                        dataType = "FLOAT";
                                    }
                                    if (dataType.ToLower().Contains("decimal"))
                                    {
                                        dataType = "DECIMAL";
                                    }
                                    if (dataType.ToLower().Contains("int") && !(dataType.ToLower().Contains("integer")))
                                    {
                                        dataType = "INT";
                                    }

                                    p_objDataType.Add(dataType);
                                    // A column-level PRIMARY KEY names the key column; a later
                                    // table-level constraint only applies if no key was found this
                                    // way.
                                    if (substr.ToUpper().Contains("PRIMARY KEY"))
                                    {
                                        p_strPrimaryKey_clmn_name = columnName;
                                    }



                                    // Entries read like " Price (DECIMAL)", the name first and the
                                    // type in parentheses.
                                    String l_strClmnAndDataType = columnName + '(' + dataType + ')';
                                    p_objClmnAndDataTypeList.Add(l_strClmnAndDataType);
                                }
                            }
                            else
                            {
                                l_strSubString = substr;
                                l_strSubString = l_strSubString.Trim();

                                // Table-level CONSTRAINT ... PRIMARY KEY (col) clauses yield the
                                // key column after the parentheses and brackets around it are
                                // replaced by spaces and trimmed.
                                if (l_strSubString.ToUpper().StartsWith(IDatabaseFile.DBConstants.CONSTRAINT))
                                {
                                    if (l_strSubString.ToUpper().Contains("PRIMARY KEY"))
                                    {
                                        int primaryKeyLength = "PRIMARY KEY".Length;

                                        startIndex = l_strSubString.IndexOf("PRIMARY KEY");

                                        string s3 = l_strSubString.Substring(startIndex);

                                        s3 = s3.Remove(0, primaryKeyLength);

                                        if (s3.Contains("("))
                                        {
                                            s3 = s3.Replace('(', ' ');
                                        }

                                        if (s3.Contains(")"))
                                        {
                                            s3 = s3.Replace(')', ' ');
                                        }

                                        if (s3.Contains("["))
                                        {
                                            s3 = s3.Replace("[", " ");
                                        }

                                        if (s3.Contains("]"))
                                        {
                                            s3 = s3.Replace("]", " ");
                                        }

                                        s3 = s3.Trim();//remove space in front and end
                                        s3 = s3.TrimEnd();//remove space in end

                                        // The table-level key is used only when no column-level
                                        // key was recorded earlier.
                                        if (String.IsNullOrEmpty(p_strPrimaryKey_clmn_name))
                                        {
                                            p_strPrimaryKey_clmn_name = s3;
                                        }
                                    }

                                }

                            }
                        }
                        // If the bracketed pass found no columns, every piece is read again as
                        // unbracketed "name type ...", taking the first two non-empty words;
                        // single-word pieces are skipped.
                        if (p_objClmnAndDataTypeList.Count == 0)
                        {
                            foreach (String substr in l_objSpcae)
                            {
                                String[] l_objSubstrSpace = substr.Split(new char[] { ' ' });
                                ArrayList l_temp = new ArrayList();
                                for (int l_intCount = 0; l_intCount < l_objSubstrSpace.Length; l_intCount++)
                                {
                                    String l_strString = l_objSubstrSpace[l_intCount].Trim();
                                    if (!l_strString.Equals(null) && l_strString.Length != 0)
                                    {
                                        l_temp.Add(l_objSubstrSpace[l_intCount]);
                                    }
                                }

                                if (l_temp.Count > 1)
                                {
                                    // Example: " qty  bigint NOT NULL" gives name qty and type INT
                                    // after normalisation below.
                                    columnName = l_temp[0] as String;
                                    dataType = l_temp[1] as String;
                                    dataType = dataType.Trim();

                                    p_objColumnList.Add(columnName);
                                    if (substr.ToUpper().Contains("PRIMARY KEY"))
                                    {
                                        p_strPrimaryKey_clmn_name = columnName;
                                    }

                                    if (dataType.ToLower().Contains("float"))
                                    {
                                        dataType = "FLOAT";
                                    }
                                    if (dataType.ToLower().Contains("decimal"))
                                    {
                                        dataType = "DECIMAL";
                                    }
                                    if (dataType.ToLower().Contains("int") && !(dataType.ToLower().Contains("integer")))
                                    {
                                        dataType = "INT";
                                    }
                                    p_objDataType.Add(dataType);

                                    p_objClmnAndDataTypeList.Add(columnName + '(' + dataType + ')');

                                }
                            }
                        }
                    }
                    catch (Exception p_err)
                    {
                        SQLiteLog.Instance.LogError(CLASS_NAME, "parseTableString()", p_err);
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "parseTableString()", p_err);
            }

            SQLiteLog.Instance.LogDebug("OUT: Fun parseTableString() ");
            return strTableName;
        }

        /// <summary>
        /// Parses an unbracketed CREATE TABLE: the name comes from before '(' and a piece counts as
        /// a column only when its second word looks like a known data type.
        /// </summary>
        private String alernateParsingSchema(string f_strData, ref ArrayList p_objColumnList, ref ArrayList p_objDataType, ref ArrayList p_objClmnAndDataTypeList, ref string p_StrPrimaryKey_Clmn_name)
        {

            String strTableName = null;
            int startIndex = -1;
            int endIndex = -1;

            int l_intOffset = -1;

            string l_strColumn = null;

            String l_strDataString = null;
            string columnName = null;
            string dataType = null;

            ArrayList l_objClmnData = null;
            string[] onlyDataTypes = null;
            string[] stringSeparators = new string[] { "," };
            try
            {
                // The name is whatever lies between "CREATE TABLE" and the first '(': for CREATE
                // TABLE users (id INTEGER, name TEXT) this yields "users".
                l_intOffset = "CREATE TABLE".Length;

                // The accepted type names are copied into a list so they can be tested with
                // Contains.
                List<String> l_objDatatypeList = new List<String>(m_ArrayDataType);

                startIndex = f_strData.IndexOf('(');
                endIndex = f_strData.LastIndexOf(')');

                strTableName = f_strData.Substring(0, startIndex);
                l_strColumn = f_strData.Substring(startIndex + 1, endIndex - startIndex - 1);

                strTableName = strTableName.Remove(0, l_intOffset);
                strTableName = strTableName.Trim();

                l_strDataString = l_strColumn;
                onlyDataTypes = l_strDataString.Split(stringSeparators, StringSplitOptions.None);

                try
                {
                    foreach (String substr in onlyDataTypes)
                    {
                        columnName = null;
                        dataType = null;
                        l_objClmnData = null;
                        String l_strSubString = substr.Trim();

                        // Table-level clauses are recognised by their leading keyword and skipped
                        // so they are not read as columns.
                        if (!l_strSubString.ToUpper().StartsWith("PRIMARY KEY")
                            && !l_strSubString.ToUpper().StartsWith("CHECK")
                            && !l_strSubString.ToUpper().StartsWith("FOREIGN KEY")
                            && !l_strSubString.ToUpper().StartsWith("UNIQUE")
                            && !l_strSubString.ToUpper().StartsWith(IDatabaseFile.DBConstants.CONSTRAINT))
                        {
                            columnName = l_strSubString.Trim();
                            String[] l_objSubstrSpace = columnName.Split(new char[] { ' ' });
                            l_objClmnData = new ArrayList();
                            for (int l_intCount = 0; l_intCount < l_objSubstrSpace.Length; l_intCount++)
                            {
                                String l_strString = l_objSubstrSpace[l_intCount].Trim();
                                if (!l_strString.Equals(null) && l_strString.Length != 0)
                                {
                                    l_objClmnData.Add(l_objSubstrSpace[l_intCount]);
                                }
                            }

                            if (l_objClmnData.Count > 1)
                            {
                                columnName = l_objClmnData[0] as String;

                                dataType = l_objClmnData[1] as String;
                                dataType = dataType.Trim();

                                // The second word must be a listed type, contain varchar, or be a
                                // listed type followed by '('. This keeps words inside CHECK or
                                // DEFAULT expressions out: "age INTEGER" passes, "x > 5" does not.
                                if ((l_objDatatypeList.Contains(dataType.ToUpper())) || (dataType.ToLower().Contains("varchar")) || (dataType.IndexOf("(") >= 0 && l_objDatatypeList.Contains(dataType.Substring(0, dataType.IndexOf("("))))) //to avoid expression identifed as datatypes
                                {
                                    p_objColumnList.Add(columnName);
                                    if (l_strSubString.ToUpper().Contains("PRIMARY KEY"))
                                    {
                                        p_StrPrimaryKey_Clmn_name = columnName;
                                    }
                                    if (dataType.ToLower().Contains("float"))
                                    {
                                        dataType = "FLOAT";
                                    }
                                    if (dataType.ToLower().Contains("decimal"))
                                    {
                                        dataType = "DECIMAL";
                                    }
                                    if (dataType.ToLower().Contains("int") && !(dataType.ToLower().Contains("integer")))
                                    {
                                        dataType = "INT";
                                    }
                                    p_objDataType.Add(dataType);
                                    p_objClmnAndDataTypeList.Add(columnName + '(' + dataType + ')');
                                }
                            }

                        }
                    }
                }
                catch (Exception p_err)
                {
                    SQLiteLog.Instance.LogError(CLASS_NAME, "alernateParsingSchema()", p_err);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "alernateParsingSchema()", p_err);
            }
            // The name is returned even if no column was accepted; a statement without '(' makes
            // Substring throw and null is returned.
            return strTableName;
        }

        /// <summary>
        /// Reading page
        /// </summary>
        /// <param name="p_intPageNumber">page number</param>
        /// <param name="p_objResultRecords">list collecting the records read</param>
        /// <param name="p_objPagesQueue">queue collecting the child pages</param>
        private void readPage(int p_intPageNumber, ref ArrayList p_objResultRecords, ref Queue<int> p_objPagesQueue)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun readPage()");
            bool l_blIsMasterPage = false;
            byte[] l_objPageData = null;
            PageHeader l_objPageHeader = null;
            // Each page is read at most once per schema walk; ReadMasterPage clears
            // m_objVisitedPages before the walk starts.
            if (!m_objVisitedPages.Add(p_intPageNumber))
            {
                SQLiteLog.Instance.LogDebug("OUT: Fun readPage() ");
                return;
            }
            try
            {
                l_objPageHeader = new PageHeader();
                // Page size is taken from the header here, so the first readPage call is what
                // makes m_intPageSize valid for the rest of the reader.
                SetPageSize();
                //get page data based on page number
                GetDataOfPage(p_intPageNumber, out l_blIsMasterPage, out l_objPageData);

                // For page 1 the buffer starts after the 100-byte file header, so the page header
                // sits at buffer offset 0 for every page.
                l_objPageHeader.ReadHeader(l_objPageData);

                PageParams l_objPageParams = new PageParams();

                l_objPageParams.m_PageNo = p_intPageNumber;
                l_objPageParams.m_objPageData = l_objPageData;
                l_objPageParams.m_objPageHeader = l_objPageHeader;
                // The header's type byte is converted into the page type enum through its decimal
                // string.
                l_objPageParams.m_objPageType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), l_objPageHeader.m_objPageHeader.m_Page_Type.ToString());
                l_objPageParams.m_blIsReadData = m_blIsReadData;
                l_objPageParams.m_blIsMasterPage = IsMasterPage;

                try
                {
                    foreach (byte[] l_objCellOffsets in l_objPageHeader.m_cellOffsets)
                    {
                        l_objPageParams.m_objCellOffsets = l_objCellOffsets;
                        // Once StopScan is requested, the remaining cells are skipped but the loop
                        // still runs to the end of the offsets.
                        if (!m_objStopScanFlag)
                        {
                            ReadRecordAtCellOffset(l_objPageParams, ref p_objResultRecords, ref p_objPagesQueue);
                        }
                    }

                    // The right child is queued after the cell children so pages of one level keep
                    // their key order.
                    AddRightPointerToQue(l_objPageParams, ref p_objPagesQueue);

                    // ReadEnQuePages calls readPage for each queued child, and those nested calls
                    // add to and take from the same queue.
                    ReadEnQuePages(ref p_objResultRecords, ref p_objPagesQueue);
                }
                catch (Exception p_err)
                {
                    SQLiteLog.Instance.LogError(CLASS_NAME, "readPage()", p_err);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "readPage()", p_err);
            }

            SQLiteLog.Instance.LogDebug("OUT: Fun readPage() ");
        }

        /// <summary>
        /// Carves deleted records from the gap between the cell pointer array and the content area
        /// of one page, and notes that gap's file offsets on the table.
        /// </summary>
        private void GetUnallocatedRegion(PageHeader p_objPageHeader, ulong p_iPageStartOffset, DatabaseTable p_objSQLiteTable)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun GetUnallocatedRegion()");

            uint l_iTotalPageHeaderSize = 0;

            uint l_iUnAllocatedRegionSize = 0;

            int l_iNoOfCells = 0;

            uint l_iContentAreaOffset = 0;

            byte[] l_bUnAllocatedRegionData = null;
            ulong l_iUnAllocatedStartOffset;
            ulong l_iUnAllocatedEndOffset;
            byte[] l_bOffSetData = new byte[2];

            try
            {


                if (!m_objStopScanFlag)
                {

                    //Read the Number of cells, as we need to add this into the page header size
                    l_iNoOfCells = p_objPageHeader.m_objPageHeader.M_Cell_Number;

                    //Read the content area offset, as we need to add this into the page header size
                    l_iContentAreaOffset = (uint)p_objPageHeader.m_objPageHeader.M_Content_area_offset;

                    // Header size here is 8 bytes plus 2 per cell pointer, the leaf page layout:
                    // 10 cells give 28, so with content starting at 3000 the gap is 3000-28 = 2972
                    // bytes.
                    l_iTotalPageHeaderSize = (uint)(8 + (l_iNoOfCells * 2));

                    l_iUnAllocatedRegionSize = l_iContentAreaOffset - l_iTotalPageHeaderSize;

                    // The gap may still hold bytes of deleted cells, so it is read and handed to
                    // the same carving routine used for freeblocks.
                    l_bUnAllocatedRegionData = readData(p_iPageStartOffset + l_iTotalPageHeaderSize, l_iUnAllocatedRegionSize);
                    l_iUnAllocatedStartOffset = p_iPageStartOffset + l_iTotalPageHeaderSize;
                    l_iUnAllocatedEndOffset = p_iPageStartOffset + l_iTotalPageHeaderSize + l_iUnAllocatedRegionSize;
                    // Each region start is recorded once per table, mapping the start file offset
                    // to the end file offset.
                    if (!p_objSQLiteTable.m_objUnallocatedSpaceOffsetList.ContainsKey(l_iUnAllocatedStartOffset))
                    {
                        p_objSQLiteTable.m_objUnallocatedSpaceOffsetList.Add(l_iUnAllocatedStartOffset, l_iUnAllocatedEndOffset);
                    }

                    ReadDeletedRecords(l_bUnAllocatedRegionData, l_bOffSetData, p_iPageStartOffset, p_iPageStartOffset + l_iTotalPageHeaderSize, p_objSQLiteTable);

                }

            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetUnallocatedRegion()", p_err);
            }
        }

        /// <summary>
        /// Turns one big-endian cell pointer into a buffer index and decodes the cell according to
        /// the page type.
        /// </summary>
        private void ReadRecordAtCellOffset(PageParams p_objPageParams, ref ArrayList p_objResultRecords, ref Queue<int> p_objPagesQueue)
        {
            int l_intPageNo;

            byte[] l_objPageData = p_objPageParams.m_objPageData;

            PageHeader l_objPageHeader = p_objPageParams.m_objPageHeader;

            byte[] l_objCellOffset = p_objPageParams.m_objCellOffsets;
            ushort l_intStartIndex = 0;
            try
            {
                l_intPageNo = p_objPageParams.m_PageNo;
                Array.Reverse(l_objCellOffset);
                l_intStartIndex = BitConverter.ToUInt16(l_objCellOffset, 0);
                // On page 1 the buffer starts 100 bytes into the page, so the page-relative cell
                // offset is shifted down by 100: a pointer of 3900 becomes 3800 within the buffer.
                if (l_intPageNo == 1)
                {
                    l_intStartIndex = (ushort)(l_intStartIndex - 100);
                }
                p_objPageParams.m_intPageStartIndex = l_intStartIndex;
                ReadRecordAccPageType(p_objPageParams, ref p_objResultRecords, ref p_objPagesQueue);
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadRecordOfCellOffset()", p_err);
            }
        }

        /// <summary>
        /// Read the records of the table from the given page
        /// </summary>
        /// <param name="p_databaseTable">table whose records are read</param>
        /// <param name="p_FirstTablePageNo">page number to read</param>
        /// <param name="p_objRecordParams">record type to read</param>
        public void GetRecordsFromPage(FileItems.Table p_databaseTable, int p_FirstTablePageNo, RecordParams p_objRecordParams)
        {

            try
            {
                RecordsPageParam l_objRecordDTO = new RecordsPageParam();

                DatabaseTable l_objSqlTable = (DatabaseTable)p_databaseTable;

                if (l_objSqlTable != null)
                {
                    l_objRecordDTO.m_objSqlTable = l_objSqlTable;
                    l_objRecordDTO.m_Columnlist = l_objSqlTable.ColumnList;
                }

                l_objRecordDTO.m_intPageNo = p_FirstTablePageNo;
                int i = 0;
                // Finds the 1-based position of the primary key column by trimmed name; when none
                // matches, m_iPrimaryKeyColumnNo keeps its default.
                foreach (string l_strColumn in l_objSqlTable.ColumnList)
                {
                    string l_strColumnName = l_strColumn.Trim();
                    if (l_strColumnName.Equals(l_objSqlTable.PrimaryKey_Clmn_name))
                    {
                        l_objRecordDTO.m_iPrimaryKeyColumnNo = i + 1;
                        break;
                    }
                    i++;
                }

                l_objRecordDTO.m_ObjRecordParams = p_objRecordParams;

                ReadRecordsFromPages(l_objRecordDTO);
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadRecordOfCellOffset()", p_err);
            }
        }


        /// <summary>
        /// Re-reads the values of a record found earlier, using the offsets and header combination
        /// stored on it, and writes the filled record back into the metadata.
        /// </summary>
        public void GetRecordData(ref RecordMetaData p_recordMetaData)
        {

            try
            {
                // Forces full value decoding for this re-read.
                m_blIsReadData = true;

                PageParams l_objPageParams = new PageParams(); ;
                SQLiteRecord l_objSQLiteRecord = null;
                DatabaseTable l_objSQLiteTable = null;

                // Record length is inclusive of both end offsets: start 4100 and end 4149 give 50
                // bytes.
                uint l_iTotalRecordSize = (uint)(p_recordMetaData.m_objRecord.m_iRecordEndOffset - p_recordMetaData.m_objRecord.m_iRecordStartOffset) + 1;

                FileItems.RecordID l_objSQLiteRecordID = p_recordMetaData.m_objRecord.m_objRecordID;

                // The table lookup uses m_objFileStructures, which holds data only after Scan.
                if (m_objFileStructures.m_objSQLiteTableList.ContainsKey(l_objSQLiteRecordID.m_ObjTableID))
                {
                    l_objSQLiteTable = m_objFileStructures.m_objSQLiteTableList[l_objSQLiteRecordID.m_ObjTableID];
                }
                // Allocated records are re-read from their page; deleted ones are parsed again
                // with the header combination saved when they were carved.
                if (p_recordMetaData.m_objRecord.m_RecordType == FileItems.RECORD_TYPE.ALLOCATED)
                {
                    l_objPageParams.m_objPageType = IDatabaseFile.pageType.TABLE_LEAF;
                    // Start offset modulo page size is the position inside the page, and the
                    // quotient plus one is the page number: with 4096-byte pages, offset 8300 is
                    // byte 108 of page 3.
                    l_objPageParams.m_intPageStartIndex = p_recordMetaData.m_objRecord.m_iRecordStartOffset % (ulong)m_intPageSize;
                    l_objPageParams.m_intPageSize = m_intPageSize;
                    l_objPageParams.m_intEncodingType = m_objDB_Header.M_Text_Encoding;
                    l_objPageParams.m_blIsReadData = m_blIsReadData;
                    l_objPageParams.m_blIsMasterPage = IsMasterPage;

                    if (l_objPageParams.m_intPageStartIndex > 0)
                    {
                        l_objPageParams.m_PageNo = (int)(p_recordMetaData.m_objRecord.m_iRecordStartOffset / (ulong)m_intPageSize) + 1;
                    }
                    // The whole page holding the record is read, so the record reader can follow
                    // the cell from its in-page offset.
                    l_objPageParams.m_objPageData = readData((ulong)(l_objPageParams.m_PageNo - 1) * (ulong)m_intPageSize, (uint)m_intPageSize);

                    l_objPageParams.m_IsStopScan = m_objStopScanFlag;

                    l_objSQLiteRecord = (SQLiteRecord)p_recordMetaData.m_objRecord;
                    l_objSQLiteRecord.readRecord(l_objPageParams);

                    // No integer column list is passed, so no rounding is applied on this re-read,
                    // and the record's existing ID stops eRecordFound from being raised again.
                    AssignColumnDataToRecord(l_objSQLiteTable, l_objSQLiteRecord, null);
                    p_recordMetaData.m_objRecord = l_objSQLiteRecord;
                }

                else if (p_recordMetaData.m_objRecord.m_RecordType == FileItems.RECORD_TYPE.DELETED)
                {
                    // The combination string stored by the carver gives the payload, rowid,
                    // column-count and first-column lengths that ParseRecordData needs to
                    // interpret the bytes.
                    string l_strRecordComb = p_recordMetaData.m_objRecord.m_objDeletedRecordInfo.m_RecordHeaderComb;

                    l_objPageParams.m_intPageStartIndex = p_recordMetaData.m_objRecord.m_iRecordStartOffset;
                    l_objPageParams.m_PageNo = p_recordMetaData.m_objRecord.m_iPageNo;

                    // For deleted records only the record's own bytes are read, starting at its
                    // file offset.
                    l_objPageParams.m_objPageData = readData(l_objPageParams.m_intPageStartIndex, (uint)l_iTotalRecordSize);

                    l_objPageParams.m_blIsReadData = m_blIsReadData;
                    l_objPageParams.m_blIsMasterPage = IsMasterPage;

                    l_objSQLiteRecord = (SQLiteRecord)p_recordMetaData.m_objRecord;
                    ParseRecordData(l_strRecordComb, l_objPageParams, l_objSQLiteTable, ref l_objSQLiteRecord);
                    p_recordMetaData.m_objRecord = l_objSQLiteRecord;
                }

            }

            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetRecordData", p_err);
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetRecordData", p_err.StackTrace);
            }
        }

        /// <summary>
        /// To get the unallocated region offsets of a page
        /// </summary>
        /// <param name="p_objPageInfo">page to inspect</param>
        /// <returns>page information holding the unallocated offsets</returns>
        public FileItems.PageInfo getPageInfo(FileItems.PageInfo p_objPageInfo)
        {
            FileItems.PageInfo l_objPageInfo = null;

            ulong l_intStartOffset = 0;
            PageHeader l_objPageHeader = new PageHeader();

            try
            {
                if (p_objPageInfo.m_PageType.Equals(FileItems.ReaderType.SQLITE))
                {
                    // Here page N starts at N*pageSize, so callers pass a zero-based page number,
                    // the same numbering ReadRecordsFromPages stores in PageHeader.m_intPageNo.
                    if (p_objPageInfo.m_iPageNo >= 0)
                    {
                        l_intStartOffset = ((ulong)p_objPageInfo.m_iPageNo * (ulong)m_intPageSize);
                        l_objPageHeader.m_intPageNo = p_objPageInfo.m_iPageNo;
                    }
                    byte[] l_objPageData = readData(l_intStartOffset, (uint)m_intPageSize);

                    l_objPageHeader.ReadHeader(l_objPageData);

                    // Only the four B-tree page types produce offsets; any other page leaves the
                    // result null.
                    if (l_objPageHeader.m_objPageHeader.m_Page_Type.Equals((byte)IDatabaseFile.pageType.TABLE_LEAF) ||
                        l_objPageHeader.m_objPageHeader.m_Page_Type.Equals((byte)IDatabaseFile.pageType.INDEX_INTERIOR) ||
                        l_objPageHeader.m_objPageHeader.m_Page_Type.Equals((byte)IDatabaseFile.pageType.TABLE_INTERIOR) ||
                        l_objPageHeader.m_objPageHeader.m_Page_Type.Equals((byte)IDatabaseFile.pageType.INDEX_LEAF))
                    {
                        l_objPageInfo = getUnAllocatedPageOffsets(l_objPageHeader, l_intStartOffset);
                    }
                }

                // WAL pages are answered by the journal mapper, which exists only after Scan was
                // given an associated file.
                if (p_objPageInfo.m_PageType.Equals(FileItems.ReaderType.SQLITEWAL))
                {
                    l_objPageInfo = m_objJournalReaderMapper.getPageInfo(p_objPageInfo);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "getPageInfo", p_err);
                SQLiteLog.Instance.LogError(CLASS_NAME, "getPageInfo", p_err.StackTrace);
            }

            // The stop flag is cleared on every return, so a StopScan issued earlier no longer
            // affects later reads.
            m_objStopScanFlag = false;
            return l_objPageInfo;
        }

        /// <summary>
        /// Computes the unallocated gap of a page without reading it, from the cell count and
        /// content offset in an already parsed header.
        /// </summary>
        internal FileItems.PageInfo getUnAllocatedPageOffsets(PageHeader p_objPageHeader, ulong p_iPageStartOffset)
        {
            FileItems.PageInfo l_objPageInfo = new FileItems.PageInfo();

            uint l_iTotalPageHeaderSize = 0;

            uint l_iUnAllocatedRegionSize = 0;

            int l_iNoOfCells = 0;

            uint l_iContentAreaOffset = 0;

            try
            {
                //Read the Number of cells, as we need to add this into the page header size
                l_iNoOfCells = p_objPageHeader.m_objPageHeader.M_Cell_Number;

                //Read the content area offset, as we need to add this into the page header size
                l_iContentAreaOffset = (uint)p_objPageHeader.m_objPageHeader.M_Content_area_offset;


                // Same layout rule as GetUnallocatedRegion: 4 cells and content at 1000 give a
                // start of page+16 and an end of page+1000.
                l_iTotalPageHeaderSize = (uint)(8 + (l_iNoOfCells * 2));

                l_iUnAllocatedRegionSize = l_iContentAreaOffset - l_iTotalPageHeaderSize;

                ulong l_iUnAllocatedStartOffset = p_iPageStartOffset + (ulong)l_iTotalPageHeaderSize;
                ulong l_iUnAllocatedEndOffset = p_iPageStartOffset + (ulong)l_iTotalPageHeaderSize + (ulong)l_iUnAllocatedRegionSize;
                l_objPageInfo.m_PageUnAllocatedStartOffset = l_iUnAllocatedStartOffset;
                l_objPageInfo.m_PageUnAllocatedEndOffset = l_iUnAllocatedEndOffset;
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "getUnAllocatedPageOffsets", p_err);
                SQLiteLog.Instance.LogError(CLASS_NAME, "getUnAllocatedPageOffsets", p_err.StackTrace);
            }
            return l_objPageInfo;
        }
        /// <summary>
        /// This is to retreive records from the data pages of a table
        /// </summary>
        /// <param name="p_objSqliteTbl">table whose records are read</param>
        /// <param name="p_objRecordParams">record type to read</param>
        public int readTblRecords(DatabaseTable p_objSqliteTbl, RecordParams p_objRecordParams)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun readTblRecords() ");
            int l_intNoOfRecords = 0;
            int primaryKeyClmNo = -1;
            int l_intClmnNo = 0;

            string l_strPrimaryKey = null;
            ArrayList l_objIntClmn = null;

            try
            {
                l_strPrimaryKey = p_objSqliteTbl.PrimaryKey_Clmn_name;

                l_objIntClmn = new ArrayList();

                try
                {
                    // Position of the primary key among the columns, 1-based; it stays -1 when the
                    // table has no key or no trimmed name matches.
                    if (l_strPrimaryKey != null)
                    {
                        foreach (String l_strColumn in p_objSqliteTbl.ColumnList)
                        {
                            if (m_objStopScanFlag)
                            {
                                break;
                            }

                            string l_strColumnName = null;
                            l_intClmnNo++;
                            l_strColumnName = l_strColumn.Trim();
                            if (!String.IsNullOrEmpty(l_strPrimaryKey))
                            {
                                l_strPrimaryKey = l_strPrimaryKey.Trim();
                                if (l_strColumnName.Equals(l_strPrimaryKey))
                                {
                                    primaryKeyClmNo = l_intClmnNo; //column number starts at 1

                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception p_err)
                {
                    SQLiteLog.Instance.LogError(CLASS_NAME, "readTblRecords()", p_err);
                }
                try
                {

                    int l_intCount = 0;

                    foreach (String l_strDtype in p_objSqliteTbl.DataTypeList)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }
                        l_intCount++;
                        // Columns whose type contains int are collected by 1-based position;
                        // AssignColumnDataToRecord later rounds fractional values found in those
                        // columns.
                        if (l_strDtype.ToLower().Contains("int"))
                        {
                            l_objIntClmn.Add(l_intCount);
                        }

                    }
                }
                catch (Exception p_err)
                {
                    SQLiteLog.Instance.LogError(CLASS_NAME, "readTblRecords()", p_err);
                }
                // Pages are read one after another in DataPageNumberList order, and the stop flag
                // is checked before each.
                foreach (int l_intPageNo in p_objSqliteTbl.DataPageNumberList)
                {
                    RecordsPageParam l_objRecordDTO = new RecordsPageParam();
                    l_objRecordDTO.m_objSqlTable = p_objSqliteTbl;
                    // The integer column positions travel in m_Columnlist and reach
                    // AssignColumnDataToRecord for rounding.
                    l_objRecordDTO.m_Columnlist = l_objIntClmn;
                    l_objRecordDTO.m_intPageNo = l_intPageNo;
                    l_objRecordDTO.m_iPrimaryKeyColumnNo = primaryKeyClmNo;
                    l_objRecordDTO.m_ObjRecordParams = p_objRecordParams;

                    if (m_objStopScanFlag)
                    {
                        break;
                    }
                    ReadRecordsFromPages(l_objRecordDTO);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "readTblRecords", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun readTblRecords() ");
            return l_intNoOfRecords;
        }

        /// <summary>
        /// Reads one page for one record type; the argument must be a RecordsPageParam.
        /// </summary>
        private void ReadRecordsFromPages(object p_Object)
        {
            PageHeader l_objPageHeader = null;
            try
            {
                try
                {
                    if (!m_objStopScanFlag)
                    {
                        RecordsPageParam l_objRecordDTO = (RecordsPageParam)p_Object;


                        DatabaseTable l_objSqlTable = l_objRecordDTO.m_objSqlTable;

                        ArrayList l_objColumnlist = l_objRecordDTO.m_Columnlist;//column names

                        int l_intPageNo = l_objRecordDTO.m_intPageNo;

                        RecordParams l_objRecordParams = l_objRecordDTO.m_ObjRecordParams;

                        PageParams l_objPageParams = new PageParams();

                        l_objPageHeader = new PageHeader();
                        ulong l_iPageStartOffest = 0;

                        // Page numbers are 1-based here; zero or a negative number reads from file
                        // offset 0.
                        if (l_intPageNo > 0)
                        {
                            l_iPageStartOffest = ((ulong)l_intPageNo - 1) * (ulong)m_intPageSize;
                            // The header keeps the zero-based page number, as getPageInfo also
                            // uses.
                            l_objPageHeader.m_intPageNo = l_intPageNo - 1;
                        }

                        byte[] data = readData(l_iPageStartOffest, (uint)m_intPageSize);

                        l_objPageHeader.ReadHeader(data);
                        // ALL and RECOVERED carve the unallocated gap; ALL, RECOVERED and DELETED
                        // walk the freeblock chain; ALLOCATED and ALL decode the live cells. ALL
                        // therefore does all three.
                        if (l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALL
                            || l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.RECOVERED)
                        {
                            GetUnallocatedRegion(l_objPageHeader, l_iPageStartOffest, l_objSqlTable);
                        }

                        if (l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALL
                            || l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.RECOVERED
                            || l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.DELETED)
                        {
                            GetDeletedRecord(l_iPageStartOffest, l_objPageHeader, l_objSqlTable);
                        }
                        int cellNo = 0;
                        try
                        {
                            if (l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALLOCATED || l_objRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALL)
                            {
                                foreach (byte[] column in l_objPageHeader.m_cellOffsets)
                                {
                                    if (m_objStopScanFlag)
                                    {
                                        break;
                                    }
                                    SQLiteRecord l_objResultRecords = null;
                                    l_objResultRecords = new SQLiteRecord(m_strFilePath);
                                    ushort l_intPageStartIndex;

                                    cellNo++;
                                    // Cell pointers are big-endian and reversed in place before
                                    // conversion.
                                    Array.Reverse(column);
                                    l_intPageStartIndex = BitConverter.ToUInt16(column, 0);

                                    l_objPageParams.m_intPageStartIndex = (ulong)l_intPageStartIndex;
                                    l_objPageParams.m_objCellOffsets = column;
                                    l_objPageParams.m_objPageData = data;
                                    l_objPageParams.m_intEncodingType = m_objDB_Header.M_Text_Encoding;
                                    l_objPageParams.m_intPageSize = m_intPageSize;
                                    l_objPageParams.m_objPageType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), l_objPageHeader.m_objPageHeader.m_Page_Type.ToString());
                                    l_objPageParams.m_PageNo = l_intPageNo;
                                    l_objPageParams.m_blIsReadData = m_blIsReadData;
                                    l_objPageParams.m_blIsMasterPage = IsMasterPage;
                                    // The primary key position goes to the record reader with each
                                    // cell.
                                    l_objPageParams.m_iPrimaryKeyColumnNo = l_objRecordDTO.m_iPrimaryKeyColumnNo;
                                    l_objPageParams.m_IsStopScan = m_objStopScanFlag;
                                    l_objResultRecords.readRecord(l_objPageParams);
                                    // Cell offset plus page start gives the record's file offset,
                                    // which GetRecordData later uses to find the page again.
                                    l_objResultRecords.m_iRecordStartOffset = l_intPageStartIndex + l_iPageStartOffest;
                                    l_objResultRecords.m_iRecordEndOffset = l_objPageParams.m_intRecordEndIndex;
                                    l_objResultRecords.m_RecordType = FileItems.RECORD_TYPE.ALLOCATED;
                                    AssignColumnDataToRecord(l_objSqlTable, l_objResultRecords, l_objColumnlist);
                                    // A record is counted only when it has at most one column more
                                    // than the table's type list: a five-type table counts records
                                    // of up to six columns.
                                    if (l_objResultRecords.m_ColumnList != null
                                        && l_objResultRecords.m_ColumnList.Length <= (l_objSqlTable.DataTypeList.Count + 1))
                                    {
                                        l_objSqlTable.m_uiNo_of_TotalRecords++;
                                    }
                                }//for each
                            }
                        }
                        catch (Exception p_err)
                        {
                            SQLiteLog.Instance.LogError(CLASS_NAME, "ReadRecordsFromPages", p_err);
                        }
                    }
                }
                catch (Exception p_err)
                {
                    SQLiteLog.Instance.LogError(CLASS_NAME, "ReadRecordsFromPages", p_err);
                }
            }
            finally
            {
                // Runs whether the page was read, skipped or failed; the event is set only when
                // this decrement reaches exactly zero.
                if (Interlocked.Decrement(ref m_intNoOfJobs) == 0)
                    eReadRecordsCompleted.Set();
            }
        }

        /// <summary>
        /// Assign column meta data and record data to record
        /// </summary>
        /// <param name="f_objTbl">table the record belongs to</param>
        /// <param name="f_objRecord">record to fill</param>
        /// <param name="f_objIntClmn">numbers of the integer columns</param>
        /// <returns>number of records reported</returns>
        private int AssignColumnDataToRecord(DatabaseTable f_objTbl, SQLiteRecord f_objRecord, ArrayList f_objIntClmn)
        {
            int l_intReturn = 0;
            int cnt = 0;
            bool l_blIsRelevantData = false;
            bool l_blIsNewRecord = false;
            try
            {
                // A record that already has an ID, as in GetRecordData, is updated without raising
                // eRecordFound again.
                if (f_objRecord.m_objRecordID == null)
                {
                    f_objRecord.m_objRecordID = new FileItems.RecordID(Guid.NewGuid().ToString(), f_objTbl.m_ObjTableID);
                    l_blIsNewRecord = true;
                }
                f_objRecord.m_strTableName = f_objTbl.m_strTableName;
                for (int res = 0; res < f_objRecord.m_ColumnList.Length; res++)
                {
                    // Columns beyond the schema's type count are not named: the first extra one is
                    // set to null and the loop stops.
                    if (res >= f_objTbl.DataTypeList.Count)
                    {
                        f_objRecord.m_ColumnList[res] = null;
                        break;
                    }
                    // Each column gets a new ID tied to the record, plus the type and name at the
                    // same position in the schema.
                    f_objRecord.m_ColumnList[res].m_objColumnID = new FileItems.ColumnID(Guid.NewGuid().ToString(), f_objRecord.m_objRecordID);
                    f_objRecord.m_ColumnList[res].m_ColumnDataType = f_objTbl.DataTypeList[res].ToString();
                    f_objRecord.m_ColumnList[res].m_strColumnName = (String)f_objTbl.ColumnList[res];

                    try
                    {
                        string l_intData = f_objRecord.m_ColumnList[res].m_strColumnValue;
                        cnt++;
                        // Integer columns are matched by 1-based position. A value with a decimal
                        // point is rounded: "41.6" becomes "42". Math.Round rounds halves to even,
                        // so "2.5" becomes "2", and a value that fails to parse becomes "0".
                        if (f_objIntClmn != null)
                        {
                            if (f_objIntClmn.Contains(cnt))
                            {
                                if (l_intData.Contains("."))
                                {
                                    double l_dData = 0;
                                    try
                                    {
                                        l_dData = Convert.ToDouble(l_intData);
                                    }
                                    catch (Exception p_err)
                                    {
                                        SQLiteLog.Instance.LogError(CLASS_NAME, "AssignColumnDataToRecord", p_err);
                                    }
                                    int l_data = (int)Math.Round(l_dData);
                                    f_objRecord.m_ColumnList[res].m_strColumnValue = l_data.ToString();
                                }
                            }
                        }
                    }
                    catch (Exception p_err)
                    {

                        SQLiteLog.Instance.LogError(CLASS_NAME, "AssignColumnDataToRecord", p_err);
                    }

                }

                // A deleted record whose columns are all empty or <Null> moves from the deleted
                // count to the secured-deleted count and is retyped RECOVERED.
                if (f_objRecord.m_RecordType.Equals(FileItems.RECORD_TYPE.DELETED))
                {
                    l_blIsRelevantData = ParseRecordData(f_objRecord);
                    if (l_blIsRelevantData)
                    {
                        f_objTbl.m_uiNO_of_DeletedRecords -= 1;
                        f_objTbl.m_uiNO_of_SecuredDelRecords += 1;
                        f_objRecord.m_RecordType = FileItems.RECORD_TYPE.RECOVERED;
                    }
                }

                // Only new records within the one-extra-column limit reach eRecordFound; the
                // return is 1 when the event is raised, otherwise 0.
                if (l_blIsNewRecord && eRecordFound != null
                    && f_objRecord.m_ColumnList.Length <= (f_objTbl.DataTypeList.Count + 1))
                {
                    f_objRecord.m_objDatabaseRecordTypes = FileItems.DatabaseRecordTypes.Database;
                    eRecordFound(f_objRecord);
                    l_intReturn += 1;
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "readTblRecords", p_err);
            }
            return l_intReturn;
        }

        /// <summary>
        /// is data is completely empty
        /// </summary>
        /// <param name="f_objRecord">record to check</param>
        /// <returns>true if no column holds a value</returns>
        private bool ParseRecordData(SQLiteRecord f_objRecord)
        {
            bool blretValue = true;
            try
            {
                for (int i = 0; i < f_objRecord.m_ColumnList.Length; i++)
                {
                    if (!String.IsNullOrEmpty(f_objRecord.m_ColumnList[i].m_strColumnValue)
                        && f_objRecord.m_ColumnList[i].m_strColumnValue != "<Null>")
                    {
                        blretValue = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ParseRecordData", ex);
            }
            return blretValue;
        }

        /// <summary>
        /// Walks the page's freeblock chain, carving deleted records out of each block.
        /// </summary>
        private void GetDeletedRecord(ulong p_iPageStartOffest, PageHeader f_objPageHeader, DatabaseTable p_objTable)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun GetDeletedRecord() ");

            byte[] FreeBlockData = null;
            int l_intFreeBlockOffset = 0;
            try
            {
                // Page header offset of the first freeblock; zero means the page has none.
                l_intFreeBlockOffset = f_objPageHeader.m_objPageHeader.M_FreeBlock_offset;
                if (l_intFreeBlockOffset > 0)
                {
                    SQLiteRecord l_objResultRecords = new SQLiteRecord(m_strFilePath);

                    while ((l_intFreeBlockOffset != 0) && (!m_objStopScanFlag))
                    {
                        // Each freeblock begins with a 2-byte next-block offset and a 2-byte size,
                        // read here from page start plus block offset.
                        byte[] FreeHeaderData = readData(p_iPageStartOffest + (ulong)l_intFreeBlockOffset, 4);

                        DeleteRecord_Header FreeBlockHeader = l_objResultRecords.ReadFreeBlockHeader(FreeHeaderData);

                        // The whole block, header included, is read and carved.
                        FreeBlockData = readData(p_iPageStartOffest + (ulong)l_intFreeBlockOffset, (uint)FreeBlockHeader.M_FreeBlock_Size);

                        // The next-block offset is passed on as the search pattern for cell starts
                        // inside this block.
                        byte[] l_bOffSetData = BitConverter.GetBytes(FreeBlockHeader.M_FreeBlock_offset);
                        ReadDeletedRecords(FreeBlockData, l_bOffSetData, p_iPageStartOffest, p_iPageStartOffest + (ulong)l_intFreeBlockOffset, p_objTable);

                        //Move to next free block
                        l_intFreeBlockOffset = FreeBlockHeader.M_FreeBlock_offset;

                        // A next offset larger than the page size ends the walk, so reads stay
                        // within this page.
                        if (l_intFreeBlockOffset > m_intPageSize)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetDeletedRecord", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun GetDeletedRecord() ");
        }

        /// <summary>
        /// Carves one free region in three steps: find candidate cell starts, keep those whose
        /// sizes chain consistently, then try header-length combinations at each one.
        /// </summary>
        private void ReadDeletedRecords(byte[] FreeBlockData, byte[] p_objFreeBlockOffset, ulong p_intPageStartOffset, ulong p_intStartOffset, DatabaseTable p_objTable)
        {
            ArrayList l_objOffsetList = null;
            ArrayList l_objValidateOffsetList = null;

            try
            {
                l_objOffsetList = new ArrayList();

                SearchOffsetInFreeBlock(FreeBlockData, p_objFreeBlockOffset, ref l_objOffsetList);
                l_objValidateOffsetList = GetValidateOffset(l_objOffsetList, p_intStartOffset, FreeBlockData, p_intPageStartOffset);
                // The block's end in file offsets bounds the bytes of the last candidate.
                ReadRecordValidOffsets(l_objValidateOffsetList, p_objTable, p_intStartOffset + (ulong)FreeBlockData.Length);
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadDeletedRecords", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadDeletedRecords() ");
        }

        /// <summary>
        /// Filters candidate offsets inside a freeblock, keeping those whose size fields chain back
        /// from the block end; returns file offsets.
        /// </summary>
        private ArrayList GetValidateOffset(ArrayList OffsetList, ulong p_intStartOffset, byte[] FreeBlockData, ulong p_intPageStartOffset)
        {
            ArrayList l_objValidOffsetList = new ArrayList();

            ulong l_iFreeBlockStartOffset = 0;
            ulong l_iEndOffset = 0;

            byte[] l_objRemainingData;
            byte[] FreeBlockOffset;
            byte[] l_ObjTemp;
            int l_iControl = 0;
            ulong l_iPrevOffset = 0;
            bool l_blOffsetFlag = true;
            // End of the block in file offsets; candidates are checked backwards from here.
            long offsetValue = (long)p_intStartOffset + FreeBlockData.Length;
            l_iFreeBlockStartOffset = (ulong)(offsetValue);
            l_iEndOffset = (ulong)offsetValue;
            // The size field of the freeblock header, bytes 2–3 of the block, big-endian.
            byte[] l_objFreeBlockHeader = readData((ulong)p_intStartOffset + 2, 2);
            Array.Reverse(l_objFreeBlockHeader);
            int l_iFreeBlockSize = BitConverter.ToInt16(l_objFreeBlockHeader, 0);

            try
            {
                // Candidates are examined from the last found backwards; after a match i is set to
                // the list count, so the loop restarts from the entries the nested search just
                // added.
                for (int i = OffsetList.Count - 1; i >= 0; i--)
                {
                    if (m_objStopScanFlag)
                    {
                        break;
                    }

                    int l_intBlockOffset = Convert.ToInt32(OffsetList[i]);
                    ulong l_intStartindex = p_intStartOffset + (ulong)l_intBlockOffset;

                    // Each candidate is read as a freeblock-style header whose size sits two bytes
                    // in.
                    byte[] l_FreeBlockSize = readData(l_intStartindex + 2, 2);
                    Array.Reverse(l_FreeBlockSize);
                    int Size = BitConverter.ToUInt16(l_FreeBlockSize, 0);

                    // A zero size is passed over, since it cannot mark a block.
                    if (Size != 0)
                    {
                        //valid logic when start index + free block size = end index
                        if (!l_objValidOffsetList.Contains(l_intStartindex))
                        {

                            ulong l_EndIndex = l_intStartindex + (ulong)Size;

                            // Accepted if the candidate ends where the last accepted one begins
                            // (first the block end), if accumulated sizes plus the gap to the
                            // previous offset equal the freeblock size, or if it ends at the block
                            // end. Example: block end 5000, candidate 4900 with size 100 is
                            // accepted, and the next must end at 4900.
                            if (((l_EndIndex).Equals(l_iEndOffset))
                            || ((decimal)l_iControl + Math.Abs((decimal)(l_intStartindex - l_iPrevOffset))).Equals((decimal)l_iFreeBlockSize) || (l_EndIndex).Equals(l_iFreeBlockStartOffset))
                            {

                                if (!l_objValidOffsetList.Contains(l_intStartindex))
                                {
                                    l_objValidOffsetList.Add(l_intStartindex);
                                }

                                l_iPrevOffset = l_intStartindex;
                                l_iControl += Size;

                                l_iEndOffset = l_intStartindex;

                                // The leading part of the block, all but this candidate's size, is
                                // searched again for further cells, using the candidate's
                                // page-relative offset as the pattern.
                                l_objRemainingData = new byte[FreeBlockData.Length - Size];
                                Array.Copy(FreeBlockData, 0, l_objRemainingData, 0, l_objRemainingData.Length);

                                FreeBlockOffset = BitConverter.GetBytes((short)(l_intStartindex - p_intPageStartOffset));


                                int len = OffsetList.Count;

                                //search for other alocated blocks in deleted block 
                                if (l_objRemainingData.Length == 0)
                                {
                                    l_objRemainingData = FreeBlockData;
                                }

                                SearchOffsetInFreeBlock(l_objRemainingData, FreeBlockOffset, ref OffsetList);


                                // If nothing new turned up, the chain is followed one step: the
                                // two bytes at the candidate give a page offset, and the two bytes
                                // found there become the next search pattern.
                                if (OffsetList.Count == len)
                                {
                                    l_ObjTemp = readData(l_intStartindex, 2);
                                    Array.Reverse(l_ObjTemp);
                                    int t = BitConverter.ToUInt16(l_ObjTemp, 0);
                                    ulong index = p_intPageStartOffset + (ulong)t;
                                    l_ObjTemp = readData(index, 2);
                                    Array.Reverse(l_ObjTemp);

                                    SearchOffsetInFreeBlock(l_objRemainingData, l_ObjTemp, ref OffsetList);

                                }
                                i = OffsetList.Count;
                            }
                            else if (l_blOffsetFlag)
                            {
                                // Once per call, a candidate that fails is retried one byte
                                // earlier when the byte before it is zero.
                                byte[] lr = readData(l_intStartindex - 1, 1);

                                int temp = lr[0];

                                if (temp.Equals(0))
                                {
                                    OffsetList.Add(l_intStartindex - p_intStartOffset - 1);
                                }

                                i = OffsetList.Count;
                                l_blOffsetFlag = false;
                            }

                        }
                    }
                }

            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ValidateOffset", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ValidateOffset() ");
            return l_objValidOffsetList;
        }

        /// <summary>
        /// Tries to decode a deleted record at each validated offset, counting one for each that
        /// parses with some header combination.
        /// </summary>
        private void ReadRecordValidOffsets(ArrayList p_objValidOffsetList, DatabaseTable p_objTable, ulong p_BlockEndIndex)
        {
            int datalen = 0;
            int l_intOffset = 0;
            int l_intEndOffset = 0;
            ArrayList l_objCombLength = new ArrayList();

            try
            {
                // Sorted so each candidate's bytes run up to the next candidate; the last runs to
                // the block end. Example: candidates 4100 and 4180 with block end 4250 give 80 and
                // 70 bytes.
                p_objValidOffsetList.Sort();

                // All 9*9*2*9 = 1458 header-length combinations are tried in order at each
                // candidate until one parses.
                GetCombinationLength(ref l_objCombLength);

                byte[] buff;

                for (int l_intCount = 0; l_intCount < p_objValidOffsetList.Count; l_intCount++)
                {
                    if (m_objStopScanFlag)
                    {
                        break;
                    }

                    // Offsets at or above 2^31 make Convert.ToInt32 throw, which ends this call
                    // through the catch.
                    l_intOffset = Convert.ToInt32(p_objValidOffsetList[l_intCount]);

                    if (p_objValidOffsetList.Count != (l_intCount + 1))
                    {
                        l_intEndOffset = Convert.ToInt32(p_objValidOffsetList[(l_intCount + 1)]);
                    }
                    else
                    {
                        l_intEndOffset = (int)p_BlockEndIndex;
                    }

                    datalen = l_intEndOffset - l_intOffset;

                    buff = readData((ulong)l_intOffset, (uint)datalen);

                    for (int h = 0; h < l_objCombLength.Count; h++)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }

                        string l_strCombination = (string)l_objCombLength[h];

                        PageParams l_objPageParams = new PageParams();
                        l_objPageParams.m_intPageStartIndex = (ulong)l_intOffset;
                        l_objPageParams.m_objPageData = buff;
                        l_objPageParams.m_blIsReadData = m_blIsReadData;
                        l_objPageParams.m_blIsMasterPage = IsMasterPage;

                        bool result = ParseRecordData(l_strCombination, l_objPageParams, p_objTable);

                        // An invalid-record flag set while decoding abandons the candidate without
                        // trying the remaining combinations.
                        if (l_objPageParams.m_IsInvalidRecord)
                        {
                            break;
                        }
                        // The first combination that parses counts one deleted record and ends the
                        // search for this candidate.
                        if (result)
                        {
                            p_objTable.m_uiNO_of_DeletedRecords++;
                            break;
                        }
                    }

                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadValidOffset", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadValidOffset() ");
        }

        #region Variant Methods

        /// <summary>
        /// to parse record data
        /// </summary>
        /// <param name="p_strCombinationEntry">combination of header field lengths</param>
        /// <param name="p_objPageParams">data of the region to parse</param>
        /// <param name="p_objTable">table the record belongs to</param>
        private bool ParseRecordData(string p_strCombinationEntry, PageParams p_objPageParams, DatabaseTable p_objTable)
        {
            bool l_retstatus = false;
            VarintRecordDataInfo l_objVarRecordDataInfo = new VarintRecordDataInfo();

            // The combination carries four lengths in order: payload varint, rowid varint,
            // column-count field, first column; for example "2,1,1,3".
            string[] combinationLength = p_strCombinationEntry.Split(new char[] { ',' });
            l_objVarRecordDataInfo.m_intPayloadLength = Convert.ToInt16(combinationLength[0]);
            l_objVarRecordDataInfo.m_intRowIDLength = Convert.ToInt16(combinationLength[1]);
            l_objVarRecordDataInfo.m_intNOOFColumnsLength = Convert.ToInt16(combinationLength[2]);
            l_objVarRecordDataInfo.m_intFirstColumnLength = Convert.ToInt16(combinationLength[3]);
            // The expected column count is the schema's column count, which the header checks
            // compare against.
            l_objVarRecordDataInfo.m_NoOfColumns = p_objTable.ColumnList.Count;
            SQLiteRecord l_objTempResultRecord = new SQLiteRecord(m_strFilePath);
            l_objTempResultRecord.m_iRecordStartOffset = (ulong)p_objPageParams.m_intPageStartIndex;
            // The temporary record spans the whole candidate buffer: start offset plus length
            // minus one.
            l_objTempResultRecord.m_iRecordEndOffset = l_objTempResultRecord.m_iRecordStartOffset + (ulong)p_objPageParams.m_objPageData.Length - 1;
            try
            {
                if (!m_objStopScanFlag)
                {
                    // The overflow test works in opposite directions by payload length: above 1
                    // the candidate is dropped unless an overflow page is found; at 1, finding one
                    // returns true at once without decoding.
                    if (l_objVarRecordDataInfo.m_intPayloadLength > 1)
                    {
                        l_retstatus = CheckOverFlowPageExist(p_objPageParams, l_objVarRecordDataInfo);
                        if (!l_retstatus)
                        {
                            return l_retstatus;
                        }
                    }
                    else
                    {
                        l_retstatus = CheckOverFlowPageExist(p_objPageParams, l_objVarRecordDataInfo);
                        if (l_retstatus)
                        {
                            return l_retstatus;
                        }
                    }
                    // Decides which header field the surviving bytes start in, given that the
                    // freeblock header covers the first four bytes of the deleted cell.
                    CheckCellType(l_objVarRecordDataInfo);
                    switch (l_objVarRecordDataInfo.RecordHeaderStart)
                    {
                        case IDatabaseFile.RecordHeader.PAYLOAD_RECORD:
                            bool ret = ReadRecordFromPayload(p_objPageParams, l_objVarRecordDataInfo);
                            if (ret == true)
                            {
                                l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref l_objTempResultRecord);
                                if (l_retstatus)
                                {
                                    // Combination and column lengths are kept on the record so
                                    // GetRecordData can decode it again later.
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_ColumnLength = l_objVarRecordDataInfo.m_ColumnLengthList;
                                    String l_strRecordGuid = Guid.NewGuid().ToString();
                                    l_objTempResultRecord.m_RecordType = FileItems.RECORD_TYPE.DELETED;
                                    AssignColumnDataToRecord(p_objTable, l_objTempResultRecord, null);

                                }
                            }
                            else
                            {
                                break;
                            }
                            break;
                        case IDatabaseFile.RecordHeader.ROWID_RECORD:
                            ret = ReadRecordFromRowID(p_objPageParams, l_objVarRecordDataInfo);
                            if (ret == true)
                            {
                                l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref l_objTempResultRecord);
                                if (l_retstatus)
                                {
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_ColumnLength = l_objVarRecordDataInfo.m_ColumnLengthList;
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    String l_strRecordGuid = Guid.NewGuid().ToString();
                                    l_objTempResultRecord.m_RecordType = FileItems.RECORD_TYPE.DELETED;
                                    AssignColumnDataToRecord(p_objTable, l_objTempResultRecord, null);
                                }
                            }
                            else
                            {
                                break;
                            }
                            break;
                        case IDatabaseFile.RecordHeader.COLUMNCOUNT_RECORD:
                            ret = ReadRecordFrmColumnCount(p_objPageParams, l_objVarRecordDataInfo);
                            if (ret == true)
                            {
                                l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref l_objTempResultRecord);
                                if (l_retstatus)
                                {
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_ColumnLength = l_objVarRecordDataInfo.m_ColumnLengthList;

                                    String l_strRecordGuid = Guid.NewGuid().ToString();
                                    l_objTempResultRecord.m_RecordType = FileItems.RECORD_TYPE.DELETED;
                                    AssignColumnDataToRecord(p_objTable, l_objTempResultRecord, null);
                                }

                            }
                            else
                            {
                                break;
                            }
                            break;
                        // Here the first column's serial type is lost, so its type is taken from
                        // the schema's first data type and its length is inferred in
                        // ReadDataOfColumn.
                        case IDatabaseFile.RecordHeader.FIRSTCOLUMN_RECORD://ignoring error - Need refinement 
                            ret = ReadRecordFrmFirstClmnLeng(p_objPageParams, l_objVarRecordDataInfo);
                            l_objVarRecordDataInfo.m_strFirstColumnDataType = p_objTable.DataTypeList[0].ToString();
                            if (ret == true)
                            {
                                l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref l_objTempResultRecord);
                                if (l_retstatus)
                                {
                                    // A new DeletedRecordInfo holds the first column's length
                                    // followed by the other column lengths.
                                    l_objTempResultRecord.m_objDeletedRecordInfo = new FileItems.DeletedRecordInfo();
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_ColumnLength = new ArrayList();
                                    l_objTempResultRecord.m_objDeletedRecordInfo.m_ColumnLength.Add(l_objVarRecordDataInfo.m_intFirstColumnLength);

                                    foreach (object l_objClmn in l_objVarRecordDataInfo.m_ColumnLengthList)
                                    {
                                        l_objTempResultRecord.m_objDeletedRecordInfo.m_ColumnLength.Add(l_objClmn);
                                    }
                                    String l_strRecordGuid = Guid.NewGuid().ToString();
                                    l_objTempResultRecord.m_RecordType = FileItems.RECORD_TYPE.DELETED;
                                    AssignColumnDataToRecord(p_objTable, l_objTempResultRecord, null);
                                }
                            }

                            break;

                    }
                }

            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ParseRecordData", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ParseRecordData() ");
            return l_retstatus;

        }

        /// <summary>
        /// to parse record data into the given record
        /// </summary>
        /// <param name="p_strCombinationEntry">combination of header field lengths</param>
        /// <param name="p_objPageParams">data of the record to parse</param>
        /// <param name="p_objTable">table the record belongs to</param>
        /// <param name="p_objRecord">record receiving the column data</param>
        private bool ParseRecordData(string p_strCombinationEntry, PageParams p_objPageParams, DatabaseTable p_objTable, ref SQLiteRecord p_objRecord)
        {
            bool l_retstatus = false;
            VarintRecordDataInfo l_objVarRecordDataInfo = new VarintRecordDataInfo();

            string[] combinationLength = p_strCombinationEntry.Split(new char[] { ',' });
            l_objVarRecordDataInfo.m_intPayloadLength = Convert.ToInt16(combinationLength[0]);
            l_objVarRecordDataInfo.m_intRowIDLength = Convert.ToInt16(combinationLength[1]);
            l_objVarRecordDataInfo.m_intNOOFColumnsLength = Convert.ToInt16(combinationLength[2]);
            l_objVarRecordDataInfo.m_intFirstColumnLength = Convert.ToInt16(combinationLength[3]);
            l_objVarRecordDataInfo.m_NoOfColumns = p_objTable.ColumnList.Count;

            try
            {
                if (l_objVarRecordDataInfo.m_intPayloadLength > 1)
                {
                    l_retstatus = CheckOverFlowPageExist(p_objPageParams, l_objVarRecordDataInfo);
                    if (!l_retstatus)
                    {
                        return l_retstatus;
                    }
                }
                else
                {
                    l_retstatus = CheckOverFlowPageExist(p_objPageParams, l_objVarRecordDataInfo);
                    if (l_retstatus)
                    {
                        return l_retstatus;
                    }
                }
                CheckCellType(l_objVarRecordDataInfo);
                switch (l_objVarRecordDataInfo.RecordHeaderStart)
                {
                    case IDatabaseFile.RecordHeader.PAYLOAD_RECORD:
                        bool ret = ReadRecordFromPayload(p_objPageParams, l_objVarRecordDataInfo);
                        if (ret == true)
                        {
                            l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref p_objRecord);
                            if (l_retstatus)
                            {
                                AssignColumnDataToRecord(p_objTable, p_objRecord, null);
                            }
                        }

                        break;
                    case IDatabaseFile.RecordHeader.ROWID_RECORD:
                        ret = ReadRecordFromRowID(p_objPageParams, l_objVarRecordDataInfo);
                        if (ret == true)
                        {
                            l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref p_objRecord);
                            if (l_retstatus)
                            {
                                AssignColumnDataToRecord(p_objTable, p_objRecord, null);
                            }
                        }

                        break;
                    case IDatabaseFile.RecordHeader.COLUMNCOUNT_RECORD:
                        ret = ReadRecordFrmColumnCount(p_objPageParams, l_objVarRecordDataInfo);
                        if (ret == true)
                        {
                            l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref p_objRecord);
                            if (l_retstatus)
                            {
                                AssignColumnDataToRecord(p_objTable, p_objRecord, null);
                            }
                        }

                        break;
                    case IDatabaseFile.RecordHeader.FIRSTCOLUMN_RECORD://ignoring error - Need refinement 
                        ret = ReadRecordFrmFirstClmnLeng(p_objPageParams, l_objVarRecordDataInfo);
                        l_objVarRecordDataInfo.m_strFirstColumnDataType = p_objTable.DataTypeList[0].ToString();
                        if (ret == true)
                        {
                            l_retstatus = ReadDataOfColumn(p_objPageParams, l_objVarRecordDataInfo, ref p_objRecord);
                            if (l_retstatus)
                            {
                                AssignColumnDataToRecord(p_objTable, p_objRecord, null);
                            }
                        }
                        break;
                }


            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ParseRecordData", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ParseRecordData() ");
            return l_retstatus;

        }

        /// <summary>
        /// Checks whether the record continues on an overflow page and notes that page
        /// </summary>
        /// <param name="p_objPageParams">data of the record</param>
        /// <param name="objVarRecordDataInfo">record header information</param>
        private bool CheckOverFlowPageExist(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo)
        {
            bool blnverFlowpage = false;
            // The last four bytes of the candidate are read as a big-endian page number, where a
            // spilling cell keeps its first overflow page number.
            long l_intOffset = (long)p_objPageParams.m_intPageStartIndex + (long)p_objPageParams.m_objPageData.Length - 4;
            byte[] l_objbytes = readData((ulong)l_intOffset, 4);
            Array.Reverse(l_objbytes);
            long l_intOverFlowPageNo = BitConverter.ToInt32(l_objbytes, 0);
            ulong l_iOverFlowOffset = (ulong)(l_intOverFlowPageNo - 1) * (ulong)m_intPageSize;
            // Counts as an overflow page only if a full page can be read: with 4096-byte pages,
            // page 7 is read from offset 24576, and a number past end of file gives a short read
            // and false.
            byte[] l_bPageData = readData(l_iOverFlowOffset, (uint)m_intPageSize);
            if (l_bPageData != null && l_bPageData.Length == m_intPageSize)
            {
                objVarRecordDataInfo.IsOverFlowPage = true;
                objVarRecordDataInfo.m_intOverFlowPageNo = (ulong)l_intOverFlowPageNo;
                blnverFlowpage = true;
            }
            else
            {
                return false;
            }
            return blnverFlowpage;
        }

        /// <summary>
        /// Decodes column values from a candidate buffer using the serial types in
        /// m_ColumnLengthList, either backwards within the buffer or forwards across overflow
        /// pages.
        /// </summary>
        private bool ReadDataOfColumn(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo, ref SQLiteRecord p_objSQLiteRecord)
        {
            bool retVallue = false;
            String l_strColumnValue = string.Empty;
            int j = -1;
            try
            {


                // Without overflow, columns are decoded from the end of the buffer backwards.
                // Example: 20 bytes with types [1, 15], both one byte long, read the text at byte
                // 19 and the integer at byte 18.
                if (!objVarRecordDataInfo.IsOverFlowPage)
                {
                    int l_intPageSize = p_objPageParams.m_objPageData.Length;
                    // Slot 0 is kept for a first column whose serial type was lost; the decoded
                    // columns fill slots 1..n.
                    p_objSQLiteRecord.m_ColumnList = new FileItems.Column[objVarRecordDataInfo.m_ColumnLengthList.Count + 1];

                    for (int l_intCount = objVarRecordDataInfo.m_ColumnLengthList.Count; l_intCount > 0; l_intCount--)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }

                        j++;

                        p_objSQLiteRecord.m_ColumnList[l_intCount] = new FileItems.Column();

                        p_objSQLiteRecord.m_ColumnList[l_intCount].m_bIsOverFlowPage = false;

                        int l_intKey = Convert.ToInt32(objVarRecordDataInfo.m_ColumnLengthList[l_intCount - 1]);

                        int l_length = p_objSQLiteRecord.getColumnLength(l_intKey);

                        // A column that would leave exactly three bytes before it rejects the
                        // candidate.
                        if (l_intPageSize - l_length == 3)
                        {
                            retVallue = false;
                            return retVallue;
                        }
                        p_objSQLiteRecord.m_ColumnList[l_intCount].m_iColumnStartIndex = (((ulong)(l_intPageSize - l_length))) + p_objSQLiteRecord.m_iRecordStartOffset;
                        p_objSQLiteRecord.m_ColumnList[l_intCount].m_iColumnEndIndex = ((ulong)(l_intPageSize)) + p_objSQLiteRecord.m_iRecordStartOffset;
                        byte[] l_bData = p_objSQLiteRecord.GetRange((int)(l_intPageSize - l_length), l_intPageSize - 1, p_objPageParams.m_objPageData);
                        l_strColumnValue = ReadDataBasedOnSerialtype(l_intKey, l_bData, m_objDB_Header.M_Text_Encoding, objVarRecordDataInfo);
                        p_objSQLiteRecord.m_ColumnList[l_intCount].m_strColumnValue = l_strColumnValue;
                        // The remaining length shrinks by each column so the next one ends where
                        // this one began.
                        l_intPageSize = l_intPageSize - l_length;

                        // Running past the start of the buffer marks the candidate invalid, which
                        // stops ReadRecordValidOffsets from trying more combinations.
                        if (l_intPageSize <= 0)
                        {
                            p_objPageParams.m_IsInvalidRecord = true;
                            retVallue = false;
                            return retVallue;
                        }
                    }

                    // For FIRSTCOLUMN_RECORD the first column is whatever lies between the header
                    // and the decoded columns, read with a length inferred from the schema type.
                    if (objVarRecordDataInfo.RecordHeaderStart.Equals(IDatabaseFile.RecordHeader.FIRSTCOLUMN_RECORD))
                    {
                        objVarRecordDataInfo.m_NoOfColumns++;
                        j++;
                        p_objSQLiteRecord.m_ColumnList[0] = new FileItems.Column();
                        p_objSQLiteRecord.m_ColumnList[0].m_bIsOverFlowPage = false;
                        p_objSQLiteRecord.m_ColumnList[0].m_iColumnStartIndex = p_objPageParams.m_intPageStartIndex + 1 + p_objSQLiteRecord.m_iRecordStartOffset;
                        p_objSQLiteRecord.m_ColumnList[0].m_iColumnEndIndex = ((ulong)l_intPageSize) + p_objSQLiteRecord.m_iRecordStartOffset;
                        byte[] l_bData = p_objSQLiteRecord.GetRange((int)p_objPageParams.m_intPageStartIndex + 1, l_intPageSize - 1, p_objPageParams.m_objPageData);
                        string l_strDataType = objVarRecordDataInfo.m_strFirstColumnDataType;
                        int l_intLength = -1;
                        if (l_bData != null)
                        {
                            l_intLength = l_bData.Length;
                        }
                        else
                        {
                            p_objPageParams.m_IsInvalidRecord = true;
                            retVallue = false;
                            return retVallue;
                        }
                        // Text types get 2*len+13 and blob types 2*len+12, the serial types for
                        // values of that many bytes: 5 text bytes give 23. Other types use the raw
                        // byte count as the serial type.
                        if (!ChangeLengthForSerialType(l_bData, l_strDataType, ref l_intLength))
                        {
                            l_intLength = l_bData.Length;
                        }
                        l_strColumnValue = ReadDataBasedOnSerialtype(l_intLength, l_bData, m_objDB_Header.M_Text_Encoding, objVarRecordDataInfo);
                        try
                        {
                            // If serial decoding gave nothing, the raw bytes are decoded with the
                            // header's text encoding: 1 UTF-8, 2 UTF-16LE, 3 UTF-16BE.
                            if (String.IsNullOrEmpty(l_strColumnValue))
                            {
                                switch (m_objDB_Header.M_Text_Encoding)//encoding can be vary according to database creator so handle accordingly
                                {
                                    case 1:
                                        l_strColumnValue = Encoding.UTF8.GetString(l_bData);
                                        break;
                                    case 2:
                                        l_strColumnValue = Encoding.Unicode.GetString(l_bData);
                                        break;
                                    case 3:
                                        l_strColumnValue = Encoding.BigEndianUnicode.GetString(l_bData);
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //dont throw becasue this exception is not needed.
                        }

                        if (l_strColumnValue != "<Null>")
                        {

                            bool blReturn = false;
                            // A first column made only of zero bytes is reported as <Null>.
                            blReturn = CheckAllBytesZero(l_bData);
                            if (blReturn)//if all bytes are null make as null
                            {
                                l_strColumnValue = "<Null>";
                            }


                        }


                        p_objSQLiteRecord.m_ColumnList[0].m_strColumnValue = l_strColumnValue;
                        objVarRecordDataInfo.m_ColumnDataList.Reverse();
                        j++;
                    }
                    int RecordColoLength;
                    RecordColoLength = p_objSQLiteRecord.m_ColumnList.Length;

                    // Success requires the number of slots to equal m_NoOfColumns.
                    if (RecordColoLength.Equals(objVarRecordDataInfo.m_NoOfColumns))
                    {

                        retVallue = true;
                        return retVallue;
                    }
                }
                // With an overflow page, columns are read forwards from the header; a column
                // longer than what is left is completed from overflow pages, each starting with a
                // 4-byte next-page number.
                if (objVarRecordDataInfo.IsOverFlowPage)
                {
                    int l_intPrevOffset = (int)p_objPageParams.m_intPageStartIndex;

                    int l_intMaxData = p_objPageParams.m_objPageData.Length - (int)p_objPageParams.m_intPageStartIndex - 1;
                    ulong l_intVarStartOffset = objVarRecordDataInfo.m_intOverFlowPageNo;

                    p_objSQLiteRecord.m_ColumnList = new FileItems.Column[objVarRecordDataInfo.m_ColumnLengthList.Count];

                    for (int l_intIndex = 0; l_intIndex < objVarRecordDataInfo.m_ColumnLengthList.Count; l_intIndex++)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }

                        p_objSQLiteRecord.m_ColumnList[++j] = new FileItems.Column();

                        int l_Key = Convert.ToInt32(objVarRecordDataInfo.m_ColumnLengthList[l_intIndex]);
                        int l_length = p_objSQLiteRecord.getColumnLength(l_Key);

                        int l_intNxtOffset = l_intPrevOffset + 1;
                        l_intPrevOffset = l_intNxtOffset + l_length - 1;
                        if ((l_intPrevOffset - l_intNxtOffset) >= l_intMaxData)
                        {
                            byte[] data;
                            int tempLen = 0;
                            int l_intChkOffSetVar = 0;
                            // The part of the column still in this buffer runs to the buffer's
                            // last usable byte; the rest is collected from overflow pages.
                            l_intChkOffSetVar = l_intMaxData + l_intNxtOffset - 1;
                            System.IO.MemoryStream l_objMemStream;
                            l_objMemStream = new System.IO.MemoryStream();

                            p_objSQLiteRecord.m_ColumnList[j].m_iColumnStartIndex = (ulong)l_intNxtOffset;
                            data = p_objSQLiteRecord.GetRange(l_intNxtOffset, l_intChkOffSetVar,
                                                p_objPageParams.m_objPageData);
                            if (data != null)
                            {
                                tempLen = l_length - l_intMaxData;

                                l_objMemStream.Write(data, 0, data.Length);

                                l_intMaxData = (l_intMaxData - data.Length);
                                p_objSQLiteRecord.m_ColumnList[j].m_iColumnEndIndex = (ulong)l_intChkOffSetVar;
                                p_objSQLiteRecord.m_ColumnList[j].m_iColumnPaylodIndex = (ulong)l_intChkOffSetVar;
                                data = null;


                            }
                            else
                            {
                                tempLen = l_length;
                            }
                            p_objPageParams.m_objPageData = null;


                            l_intPrevOffset = 0;
                            // Loads the overflow page into the buffer; reading resumes after its
                            // 4-byte next-page pointer.
                            l_intVarStartOffset = p_objSQLiteRecord.getOverFlowPageData(l_intVarStartOffset, m_intPageSize,
                                    ref p_objPageParams.m_objPageData);
                            l_intPrevOffset = l_intPrevOffset + 4;
                            l_intNxtOffset = l_intPrevOffset;
                            l_intPrevOffset = l_intPrevOffset + l_length - 1;

                            if (tempLen == l_length)
                            {
                                p_objSQLiteRecord.m_ColumnList[j].m_iColumnStartIndex = (ulong)l_intNxtOffset;
                                p_objSQLiteRecord.m_ColumnList[j].m_iColumnEndIndex = (ulong)l_intPrevOffset - 1;
                                data = p_objSQLiteRecord.GetRange(l_intNxtOffset, l_intPrevOffset - 1,
                                            p_objPageParams.m_objPageData);
                            }
                            else
                            {
                                int l_intLastOffSet = 0;
                                // Copies page by page until the column's remaining length is
                                // covered, collecting the pieces in the memory stream.
                                while (tempLen > 0)
                                {
                                    if (m_objStopScanFlag)
                                    {
                                        break;
                                    }

                                    if (tempLen < p_objPageParams.m_objPageData.Length)
                                    {
                                        l_intLastOffSet = (l_intNxtOffset + tempLen);
                                        p_objSQLiteRecord.m_ColumnList[j].m_iColumnStartIndex = (ulong)l_intNxtOffset;
                                        p_objSQLiteRecord.m_ColumnList[j].m_iColumnEndIndex = (ulong)l_intLastOffSet - 1;
                                        data = p_objSQLiteRecord.GetRange(l_intNxtOffset, l_intLastOffSet - 1, p_objPageParams.m_objPageData);
                                        l_objMemStream.Write(data, 0, data.Length);
                                        data = null;
                                        data = l_objMemStream.ToArray();
                                        l_intMaxData += (p_objPageParams.m_objPageData.Length - l_intLastOffSet);
                                        l_intPrevOffset = l_intLastOffSet - 1;
                                        l_objMemStream.Close();
                                        l_objMemStream.Dispose();
                                        tempLen = 0;
                                    }
                                    else
                                    {
                                        p_objSQLiteRecord.m_ColumnList[j].m_iColumnStartIndex = (ulong)l_intNxtOffset;
                                        p_objSQLiteRecord.m_ColumnList[j].m_iColumnEndIndex = (ulong)(p_objPageParams.m_objPageData.Length - 1);
                                        data = p_objSQLiteRecord.GetRange(l_intNxtOffset, (p_objPageParams.m_objPageData.Length - 1),
                                                    p_objPageParams.m_objPageData);
                                        l_objMemStream.Write(data, 0, data.Length);
                                        tempLen = (tempLen - data.Length);
                                        p_objPageParams.m_objPageData = null;
                                        l_intPrevOffset = 0;
                                        if (tempLen > 0)
                                        {
                                            l_intVarStartOffset = p_objSQLiteRecord.getOverFlowPageData(l_intVarStartOffset,
                                                    m_intPageSize, ref p_objPageParams.m_objPageData);
                                            l_intPrevOffset = l_intPrevOffset + 4;
                                            l_intNxtOffset = l_intPrevOffset;
                                            l_intPrevOffset = l_intPrevOffset + l_length - 1;
                                        }
                                    }
                                }
                            }
                            l_strColumnValue = ReadDataBasedOnSerialtype(l_Key, data, m_objDB_Header.M_Text_Encoding, objVarRecordDataInfo);

                            p_objSQLiteRecord.m_ColumnList[j].m_strColumnValue = l_strColumnValue;
                        }
                        else
                        {
                            // A column that fits in the buffer is read in place and taken off the
                            // remaining budget.
                            byte[] l_tempdata = p_objSQLiteRecord.GetRange((int)l_intNxtOffset, (int)l_intPrevOffset, p_objPageParams.m_objPageData);
                            l_intMaxData -= l_tempdata.Length;
                            l_strColumnValue = ReadDataBasedOnSerialtype(l_Key, l_tempdata, m_objDB_Header.M_Text_Encoding, objVarRecordDataInfo);
                            p_objSQLiteRecord.m_ColumnList[j].m_strColumnValue = l_strColumnValue;
                        }
                    }

                    if (objVarRecordDataInfo.m_ColumnDataList.Count.Equals(objVarRecordDataInfo.m_NoOfColumns))
                    {

                        retVallue = true;
                        return retVallue;
                    }

                }
            }
            catch (Exception)
            {
                //to ignore the error
            }


            return retVallue;
        }

        /// <summary>
        /// this method used to check the values all zero
        /// </summary>
        /// <param name="data">bytes to check</param>
        /// <returns>true if every byte is zero</returns>
        private bool CheckAllBytesZero(byte[] data)
        {
            bool blReturn = true;
            int i = 0;
            try
            {

                for (; i < data.Length; i++)
                {
                    if (data[i] != 0)
                    {
                        blReturn = false;
                        break;
                    }

                }
            }
            catch (Exception)
            {

                throw;
            }
            return blReturn;
        }

        /// <summary>
        /// Turns a byte count into the serial type a text or blob value of that length would have;
        /// returns false for other types.
        /// </summary>
        private static bool ChangeLengthForSerialType(byte[] data, string f_dataType, ref int f_length)
        {
            String[] dbType;
            // A length suffix such as (50) is cut off before comparing.
            if (f_dataType.Contains("("))
            {
                dbType = f_dataType.Split(new char[] { '(' });
                f_dataType = dbType[0];
            }

            if (f_dataType.ToUpper() == "CHAR" || f_dataType.ToUpper() == "varchar(MAX)"
                                            || f_dataType.ToUpper() == "VARCHAR" || f_dataType.ToUpper() == "NVARCHAR"
                                            || f_dataType.ToUpper() == "NTEXT" || f_dataType.ToUpper() == "VARCHAR2"
                                            || f_dataType.ToUpper() == "NVARCHAR2" || f_dataType.ToUpper() == "NCHAR"
                                            || f_dataType.ToUpper() == "TEXT")
            {
                int l_length = data.Length;
                f_length = ((l_length * 2) + 13);
                return true;

            }
            else if (f_dataType.ToUpper() == "BINARY" || f_dataType.ToUpper() == "BLOB" || f_dataType.ToUpper() == "VARBINARY(max)"
                || f_dataType.ToUpper() == "IMAGE" || f_dataType.ToUpper() == "PICTURE"
                || f_dataType.ToUpper() == "BLOB_TEXT" || f_dataType.ToUpper() == "PHOTO")
            {
                int l_length = data.Length;
                f_length = ((l_length * 2) + 12);
                return true;
            }
            return false;
        }

        /// <summary>
        /// to read data based on serial type of the column, data types specified in documentation
        /// </summary>
        /// <param name="f_intLen">serial type</param>
        /// <param name="f_objData">column bytes</param>
        /// <returns>column value as text</returns>
        private string ReadDataBasedOnSerialtype(long f_intLen, byte[] f_objData, int p_objEncodingType, VarintRecordDataInfo p_objVariantRecordInfo)//BOOLEAN-->bool, FLOAT-->double
        {
            string l_strRetData = null;
            try
            {

                long l_intSerialType = f_intLen;

                // Fixed serial types: 0 NULL, 1–6 big-endian signed integers of 1, 2, 3, 4, 6 and
                // 8 bytes, 7 a big-endian double, 8 and 9 the constants 0 and 1.
                if (l_intSerialType <= 13 && l_intSerialType >= 0) //original
                {
                    switch (l_intSerialType)
                    {
                        case 0:
                            l_strRetData = "<Null>";
                            break;
                        case 1:
                            l_strRetData = BitConverter.ToString(f_objData).Replace("-", string.Empty);
                            // Only the first byte is used, read as signed: 0xFF gives -1.
                            l_strRetData = ((sbyte)f_objData[0]).ToString();
                            break;
                        case 2:
                            // Array.Reverse changes the caller's buffer in place before
                            // conversion.
                            Array.Reverse(f_objData);
                            l_strRetData = BitConverter.ToInt16(f_objData, 0).ToString();
                            break;
                        case 3:
                            String binValue = null;
                            try
                            {
                                foreach (byte b in f_objData)
                                {
                                    String s = System.Convert.ToString(b, 2);
                                    if (s.Length < 8)
                                    {
                                        int IntLen = s.Length;
                                        for (int os = 0; os < 8 - IntLen; os++)
                                        {
                                            s = "0" + s;
                                        }
                                    }

                                    binValue += s;
                                }
                            }
                            catch (Exception p_err)
                            {
                                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadDataBasedOnSerialtype()", p_err);
                            }
                            // Three bytes become a 24-bit binary string; shifting left 8 and back
                            // right 8 sign-extends it: bytes FF FF FE give -2.
                            l_strRetData = ((Convert.ToInt32(binValue, 2) << 8) >> 8).ToString();
                            break;
                        case 4:
                            Array.Reverse(f_objData);
                            l_strRetData = BitConverter.ToInt32(f_objData, 0).ToString();
                            break;
                        case 5:
                            String binValue1 = null;

                            try
                            {
                                foreach (byte b in f_objData)
                                {
                                    String s = System.Convert.ToString(b, 2);
                                    if (s.Length < 8)
                                    {
                                        int IntLen = s.Length;
                                        for (int os = 0; os < 8 - IntLen; os++)
                                        {
                                            s = "0" + s;
                                        }
                                    }

                                    binValue1 += s;
                                }
                            }
                            catch (Exception p_err)
                            {
                                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadDataBasedOnSerialtype()", p_err);
                            }
                            // Six bytes are read the same way into 64 bits and sign-extended by
                            // shifting 16 each way.
                            l_strRetData = ((Convert.ToInt64(binValue1, 2) << 16) >> 16).ToString();
                            break;
                        case 6:
                            Array.Reverse(f_objData);
                            l_strRetData = BitConverter.ToInt64(f_objData, 0).ToString();
                            break;
                        case 7:
                            Array.Reverse(f_objData);
                            l_strRetData = BitConverter.ToDouble(f_objData, 0).ToString();
                            break;
                        case 8:
                            Array.Reverse(f_objData);
                            l_strRetData = "0";
                            break;
                        case 9:
                            Array.Reverse(f_objData);
                            l_strRetData = "1";
                            break;
                        // Serial type 12 is an empty blob shown as two quotes; 13 is an empty
                        // string.
                        case 12:
                            l_strRetData = "''";
                            break;
                        case 13:
                            l_strRetData = string.Empty;
                            break;
                    }
                }

                // From 12 up, even types are blobs of (N-12)/2 bytes shown as quoted hex such as
                // 'AB-CD', and odd types above 13 are text of (N-13)/2 bytes in the database
                // encoding.
                if (f_intLen > 12)
                {
                    if (f_intLen % 2 == 0)
                    {
                        l_strRetData = BitConverter.ToString(f_objData);
                        l_strRetData = "'" + l_strRetData + "'";
                    }
                    else if (f_intLen != 13)
                    {

                        try
                        {
                            switch (p_objEncodingType)//encoding can be vary according to database creator so handle accordingly
                            {
                                case 1:
                                    l_strRetData = Encoding.UTF8.GetString(f_objData);
                                    break;
                                case 2:
                                    l_strRetData = Encoding.Unicode.GetString(f_objData);
                                    break;
                                case 3:
                                    l_strRetData = Encoding.BigEndianUnicode.GetString(f_objData);
                                    break;
                            }

                            // Single quotes are doubled as in SQL literals: it's becomes it''s.
                            if (l_strRetData.Contains("'"))
                            {
                                l_strRetData = l_strRetData.Replace("'", "''");
                            }
                        }
                        catch (Exception p_err)
                        {
                            SQLiteLog.Instance.LogError(CLASS_NAME, "ReadDataBasedOnSerialtype()", p_err);
                        }


                        // NUL characters at either end of the text are trimmed.
                        l_strRetData = l_strRetData.Trim('\0');
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ReadDataBasedOnSerialtype()", p_err);
            }

            return l_strRetData;
        }

        /// <summary>
        /// Handles candidates whose surviving bytes start within the first column's serial type;
        /// finds where the column metadata begins and reads it.
        /// </summary>
        private bool ReadRecordFrmFirstClmnLeng(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo)
        {
            bool l_blStatus = false;
            try
            {
                if (!m_objStopScanFlag)
                {
                    if (objVarRecordDataInfo.m_intFirstColumnLength > 1 && objVarRecordDataInfo.m_intPayloadLength == 1)
                    {
                        return false;
                    }

                    int Payload;
                    if (!objVarRecordDataInfo.IsOverFlowPage)
                    {
                        // Bytes of the 4-byte overlap left after the header fields; zero or less
                        // means they reached past it. Example: 2,1,1,3 gives 4-7 = -3, so metadata
                        // reading starts at index 6.
                        Payload = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength - objVarRecordDataInfo.m_intNOOFColumnsLength - objVarRecordDataInfo.m_intFirstColumnLength;
                        objVarRecordDataInfo.m_NoOfColumns = objVarRecordDataInfo.m_NoOfColumns - 1; //-1 for col count column which is just huge length and is not useful
                    }
                    else
                    {
                        Payload = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength - objVarRecordDataInfo.m_intNOOFColumnsLength;
                    }

                    if (Payload <= 0)
                    {
                        int l_intReducedPayload = 4 + (Math.Abs(Payload));
                        int l_intRecStartindex = l_intReducedPayload;
                        p_objPageParams.m_intPageStartIndex = (ulong)l_intRecStartindex - 1;

                        l_blStatus = ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "Fun ReadRecordFrmFirstClmnLeng()", p_err);
            }

            return l_blStatus;
        }

        private bool ReadRecordFrmColumnCount(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo)
        {
            bool l_blStatus = false;
            try
            {
                if (!m_objStopScanFlag)
                {
                    // With 3,2,1 the sum is 6, giving -2: the count byte sits at 6 and serial
                    // types start at 7. The count read there must equal the table's column count.
                    int l_intPayload = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength - objVarRecordDataInfo.m_intNOOFColumnsLength;

                    if (l_intPayload < 0)
                    {
                        int l_intReducedPayload = 4 + (Math.Abs(l_intPayload));
                        byte[] l_bytes = readData(p_objPageParams.m_intPageStartIndex + (ulong)l_intReducedPayload, (uint)objVarRecordDataInfo.m_intNOOFColumnsLength);
                        Array.Reverse(l_bytes);
                        int colCount = BitConverter.ToInt16(l_bytes, 0);
                        if (!objVarRecordDataInfo.m_NoOfColumns.Equals(colCount))
                        {
                            return false;
                        }

                        //starting from next int val
                        int l_intRecStartindex = l_intReducedPayload + objVarRecordDataInfo.m_intNOOFColumnsLength;
                        p_objPageParams.m_intPageStartIndex = (ulong)l_intRecStartindex;

                        l_blStatus = ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "Fun ReadRecordFrmColumnCount()", p_err);
            }

            SQLiteLog.Instance.LogDebug("OUT: Fun ReadRecordFrmColumnCount() ");
            return l_blStatus;

        }

        private bool ReadRecordFromRowID(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo)
        {
            bool l_blStatus = false;
            try
            {
                if (!m_objStopScanFlag)
                {
                    // The rowid must reach past the overlap; the number of header bytes counted
                    // must then equal the table's column count.
                    int l_intPayload = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength;

                    if (l_intPayload < 0)
                    {
                        int l_intReducedPayload = 4 + (Math.Abs(l_intPayload));
                        int colCount = GetColumnLengCount(p_objPageParams, objVarRecordDataInfo, l_intReducedPayload);
                        if (!objVarRecordDataInfo.m_NoOfColumns.Equals(colCount))
                        {
                            return false;
                        }

                        //starting from next int val
                        int l_intRecStartindex = l_intReducedPayload + objVarRecordDataInfo.m_intNOOFColumnsLength;
                        p_objPageParams.m_intPageStartIndex = (ulong)l_intRecStartindex;

                        l_blStatus = ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "Fun ReadRecordFromRowID()", p_err);
            }

            SQLiteLog.Instance.LogDebug("OUT: Fun ReadRecordFromRowID() ");
            return l_blStatus;
        }

        private bool ReadRecordFromPayload(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo)
        {
            bool l_blStatus = false;

            try
            {
                if (!m_objStopScanFlag)
                {
                    int l_intPayload = 4 - objVarRecordDataInfo.m_intPayloadLength;

                    if (l_intPayload < 0)
                    {
                        // A payload longer than four bytes: its rest and the rowid are skipped, so
                        // 5,1,... gives 4+1+1 = 6 before the header bytes are counted.
                        int l_intReducedPayload = 4 + (Math.Abs(l_intPayload)) + objVarRecordDataInfo.m_intRowIDLength;
                        int colCount = GetColumnLengCount(p_objPageParams, objVarRecordDataInfo, l_intReducedPayload);
                        //rowid will be null at this point so ignore the last bit of colcount
                        if (!objVarRecordDataInfo.m_NoOfColumns.Equals(colCount - 1))
                        {
                            return false;
                        }
                        int l_intRecStartindex = l_intReducedPayload + objVarRecordDataInfo.m_intNOOFColumnsLength;
                        p_objPageParams.m_intPageStartIndex = (ulong)l_intRecStartindex;

                        l_blStatus = ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);
                    }

                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "Fun ReadRecordFromPayload()", p_err);
            }
            return l_blStatus;
        }

        /// <summary>
        /// Counts the header bytes after skipPayload, decoding multi-byte varints on the way;
        /// returns zero when fewer bytes than expected columns would be read.
        /// </summary>
        private int GetColumnLengCount(PageParams p_objPageParams, VarintRecordDataInfo objVarRecordDataInfo, int skipPayload)
        {
            SQLiteRecord l_objTempRecord = null;
            GetVariantParams l_objVarDTO = null;
            ArrayList l_objReturnValue = new ArrayList();

            try
            {
                l_objTempRecord = new SQLiteRecord(m_strFilePath);
                int count = (objVarRecordDataInfo.m_intNOOFColumnsLength - 1);
                if (count >= (objVarRecordDataInfo.m_NoOfColumns))
                {

                    byte[] l_objbytes = readData(p_objPageParams.m_intPageStartIndex + (ulong)skipPayload, (uint)count);
                    for (int j = 0; j < l_objbytes.Length; j++)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }

                        long l_intFirstVarInt = Convert.ToInt64(l_objbytes[j]);
                        if (l_intFirstVarInt > 128)
                        {
                            l_objVarDTO = new GetVariantParams();
                            l_objVarDTO.m_intFirstVarint = l_intFirstVarInt;
                            l_objVarDTO.VarintValue = l_intFirstVarInt;
                            l_objVarDTO.m_intCount = 0;
                            l_objVarDTO.m_strBitString = null;
                            l_objTempRecord.getVarintValue(l_objVarDTO, p_objPageParams);
                        }
                        l_objReturnValue.Add(l_objVarDTO.VarintValue);
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "Fun ReadRecordFromPayload()", p_err);
            }

            SQLiteLog.Instance.LogDebug("OUT: Fun ReadRecordFromPayload() ");

            return l_objReturnValue.Count;
        }

        /// <summary>
        /// Fills m_ColumnLengthList with one serial type per expected column, reading bytes after
        /// the start index and following overflow pages when the buffer runs out.
        /// </summary>
        private bool ReadColumnMetaData(PageParams p_objPageParams, VarintRecordDataInfo p_objVarRecordDataInfo)
        {

            GetVariantParams l_objVarDTO = new GetVariantParams();
            int l_intCount = p_objPageParams.m_objPageData.Length;
            int counter = 0;
            bool l_blIsVarCorrect = true;
            bool status = false;
            SQLiteRecord l_objTempRecord = new SQLiteRecord(m_strFilePath);

            if (p_objVarRecordDataInfo.IsOverFlowPage)
            {
                l_intCount = p_objPageParams.m_objPageData.Length - 4;
            }
            try
            {
                if (!p_objVarRecordDataInfo.IsOverFlowPage)
                {
                    // Reads one serial type per byte until as many types as expected columns are
                    // collected; a byte above 128 starts a multi-byte varint decoded by
                    // getVarintValue.
                    while (p_objVarRecordDataInfo.m_NoOfColumns != p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }

                        long l_intFirstVarInt = Convert.ToInt64(p_objPageParams.m_objPageData[++p_objPageParams.m_intPageStartIndex]);
                        counter += 1;
                        l_objVarDTO.m_intFirstVarint = l_intFirstVarInt;
                        l_objVarDTO.VarintValue = l_intFirstVarInt;
                        l_objVarDTO.m_intCount = 0;
                        l_objVarDTO.m_strBitString = null;
                        if (l_intFirstVarInt > 128)
                        {
                            l_objTempRecord.getVarintValue(l_objVarDTO, p_objPageParams);
                            l_intCount--;
                        }
                        else if (counter == p_objVarRecordDataInfo.m_intFirstColumnLength)
                        {
                            if (l_blIsVarCorrect)
                            {
                                status = true;
                            }

                        }

                        p_objVarRecordDataInfo.m_ColumnLengthList.Add(l_objVarDTO.VarintValue);
                        l_blIsVarCorrect = false;
                    }
                    // Also succeeds when every type was read and l_intCount, lowered for each
                    // multi-byte varint, went below zero.
                    if (p_objVarRecordDataInfo.m_NoOfColumns == p_objVarRecordDataInfo.m_ColumnLengthList.Count && l_intCount < 0)
                    {
                        status = true;
                    }
                }
                else
                {
                    //loop til rearch the starting offset of the column
                    while (p_objVarRecordDataInfo.m_NoOfColumns != p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }

                        if (l_intCount > 0)//Not sure where this column is written
                        {
                            long l_intFirstVarInt = Convert.ToInt64(p_objPageParams.m_objPageData[++p_objPageParams.m_intPageStartIndex]);
                            counter += 1;
                            l_objVarDTO.m_intFirstVarint = l_intFirstVarInt;
                            l_objVarDTO.VarintValue = l_intFirstVarInt;
                            l_objVarDTO.m_intCount = 0;
                            l_objVarDTO.m_strBitString = null;
                            if (l_intFirstVarInt > 128)
                            {
                                l_objTempRecord.getVarintValue(l_objVarDTO, p_objPageParams);
                                l_intCount--;
                            }
                            else if (counter == p_objVarRecordDataInfo.m_intFirstColumnLength)
                            {
                                if (l_blIsVarCorrect)
                                {
                                    status = true;
                                }
                            }

                            p_objVarRecordDataInfo.m_ColumnLengthList.Add(l_objVarDTO.VarintValue);
                            l_blIsVarCorrect = false;
                        }
                        else
                        {
                            // When the in-buffer budget is spent, type bytes are read from the
                            // overflow chain, skipping each page's 4-byte pointer.
                            ulong l_intVarStartOffset = p_objVarRecordDataInfo.m_intOverFlowPageNo;
                            int l_intPrevOffset = 0;
                            int LeftOverFlowLimit = p_objVarRecordDataInfo.m_OverFlowPageData.Length;
                            byte[] l_bOverFlowPageData = p_objVarRecordDataInfo.m_OverFlowPageData;
                            while ((l_intVarStartOffset != 0) || (p_objVarRecordDataInfo.m_NoOfColumns != p_objVarRecordDataInfo.m_ColumnLengthList.Count))
                            {
                                if (m_objStopScanFlag)
                                {
                                    break;
                                }

                                l_intVarStartOffset = l_objTempRecord.getOverFlowPageData(l_intVarStartOffset, m_intPageSize,
                                                                                                    ref l_bOverFlowPageData);

                                l_intPrevOffset = l_intPrevOffset + 4;

                                if (LeftOverFlowLimit > 0)
                                {
                                    long l_intFirstVarInt = Convert.ToInt64(l_bOverFlowPageData[++l_intPrevOffset]);
                                    counter += 1;
                                    l_objVarDTO.m_intFirstVarint = l_intFirstVarInt;
                                    l_objVarDTO.VarintValue = l_intFirstVarInt;
                                    l_objVarDTO.m_intCount = 0;
                                    l_objVarDTO.m_strBitString = null;
                                    if (l_intFirstVarInt > 128)
                                    {
                                        l_objTempRecord.getVarintValue(l_objVarDTO, p_objPageParams);
                                        LeftOverFlowLimit--;
                                    }
                                    else if (counter == p_objVarRecordDataInfo.m_intFirstColumnLength && l_blIsVarCorrect != false)
                                    {
                                        status = true;
                                    }
                                    else
                                    {
                                        // In the overflow chain any single-byte type other than
                                        // the expected first one ends the read with false.
                                        return false;
                                    }

                                    p_objVarRecordDataInfo.m_ColumnLengthList.Add(l_objVarDTO.VarintValue);
                                    l_blIsVarCorrect = false;
                                }
                            }
                        }


                    }
                    if (p_objVarRecordDataInfo.m_NoOfColumns == p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                    {
                        status = true;
                    }
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "ParseRecordData", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadColumnMetaData() ");

            return status;
        }

        #endregion Variant Methods

        /// <summary>
        /// Subtracts field lengths from 4 to find where surviving data starts. Example: 1,1,1,2
        /// keeps one byte after three fields, so FIRSTCOLUMN_RECORD; payload 5 gives
        /// PAYLOAD_RECORD; 2,3 gives ROWID_RECORD; 2,2 leaves nothing for the count, so
        /// COLUMNCOUNT_RECORD.
        /// </summary>
        private void CheckCellType(VarintRecordDataInfo objVarRecordDataInfo)
        {
            int remainPayload = 0;
            try
            {
                if (!m_objStopScanFlag)
                {
                    if (objVarRecordDataInfo.m_intPayloadLength <= 4)
                    {
                        objVarRecordDataInfo.IsPayloadLengOccupied = true;
                        remainPayload = 4 - objVarRecordDataInfo.m_intPayloadLength;
                        if (remainPayload > 0 && objVarRecordDataInfo.m_intRowIDLength <= remainPayload)
                        {
                            objVarRecordDataInfo.IsRowIDLengOccupied = true;
                            remainPayload = remainPayload - objVarRecordDataInfo.m_intRowIDLength;
                            if (remainPayload > 0 && objVarRecordDataInfo.m_intNOOFColumnsLength <= remainPayload)
                            {
                                objVarRecordDataInfo.IsNoOfColumnsLengOccupied = true;
                                remainPayload = remainPayload - objVarRecordDataInfo.m_intNOOFColumnsLength;
                                if (remainPayload > 0 && objVarRecordDataInfo.m_intFirstColumnLength <= remainPayload)
                                {
                                    objVarRecordDataInfo.IsFirstColumnLengOccupied = true;
                                    objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.FIRSTCOLUMN_RECORD;
                                }
                                else
                                {
                                    objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.FIRSTCOLUMN_RECORD;
                                }
                            }
                            else
                            {
                                objVarRecordDataInfo.IsNoOfColumnsLengOccupied = false;
                                objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.COLUMNCOUNT_RECORD;
                            }
                        }
                        else
                        {
                            objVarRecordDataInfo.IsRowIDLengOccupied = false;
                            objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.ROWID_RECORD;
                        }
                    }
                    else
                    {
                        objVarRecordDataInfo.IsPayloadLengOccupied = false;
                        objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.PAYLOAD_RECORD;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "CheckCellType", ex);
            }


            SQLiteLog.Instance.LogDebug("OUT: Fun CheckCellType() ");
        }

        /// <summary>
        /// to get combination of Total reserved bytes & length of record
        /// </summary>
        /// <param name="CombinationLen">total number of combOfColumns</param>
        private void GetCombinationLength(ref ArrayList CombinationLen)
        {
            try
            {
                // Payload 1–9, rowid 1–9, column count 1–2 and first column 1–9 nest in that
                // order, giving 1458 strings that start "1,1,1,1", "1,1,1,2".
                for (int l_intPayloadLength = 1; l_intPayloadLength <= 9; l_intPayloadLength++)
                {
                    if (m_objStopScanFlag)
                    {
                        break;
                    }
                    for (int l_intRowIDLength = 1; l_intRowIDLength <= 9; l_intRowIDLength++)
                    {
                        if (m_objStopScanFlag)
                        {
                            break;
                        }
                        for (int l_intNOOFColumnsLength = 1; l_intNOOFColumnsLength <= 2; l_intNOOFColumnsLength++)
                        {
                            if (m_objStopScanFlag)
                            {
                                break;
                            }
                            for (int l_intFirstColumnLength = 1; l_intFirstColumnLength <= 9; l_intFirstColumnLength++)
                            {
                                if (m_objStopScanFlag)
                                {
                                    break;
                                }
                                CombinationLen.Add(l_intPayloadLength + "," + l_intRowIDLength + "," + l_intNOOFColumnsLength + "," + l_intFirstColumnLength);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetCombinationLength", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun GetCombinationLength() ");
        }

        /// <summary>
        /// Searching for offsets part in freeblock data which has to parsed to create record
        /// </summary>
        /// <param name="FreeBlockData">free block bytes to search</param>
        /// <param name="p_objSearchPattern">Search pattern to locate offset in free block data</param>
        /// <param name="OffsetList">list receiving the offsets found</param>
        private void SearchOffsetInFreeBlock(byte[] FreeBlockData, byte[] p_objSearchPattern, ref ArrayList OffsetList)
        {
            byte[] l_objPattern = new byte[2];
            SQLiteRecord SQLrecord;

            SQLrecord = new SQLiteRecord(m_strFilePath);
            try
            {
                // The pattern is reversed in place, turning a little-endian value from
                // BitConverter.GetBytes into big-endian as stored in pages; the caller's array is
                // changed.
                Array.Reverse(p_objSearchPattern);

                for (int i = 0; i < FreeBlockData.Length; i++)
                {
                    if (m_objStopScanFlag)
                    {
                        break;
                    }

                    if (((FreeBlockData[i] == p_objSearchPattern[0]) && (FreeBlockData[i + 1] == p_objSearchPattern[1])) ||
                        ((FreeBlockData[i] == l_objPattern[0]) && (FreeBlockData[i + 1] == l_objPattern[1])))
                    {
                        // The next two bytes are a big-endian size; a position is kept when that
                        // size is over 4 and fits in the block, and the search jumps past the
                        // 4-byte header.
                        byte[] l_objDataLen = SQLrecord.GetRange(i + 2, i + 3, FreeBlockData);
                        Array.Reverse(l_objDataLen);
                        int l_intDataLength = BitConverter.ToInt16(l_objDataLen, 0);

                        if (l_intDataLength != 0 && l_intDataLength > 4 && l_intDataLength <= FreeBlockData.Length)
                        {
                            if (!OffsetList.Contains(i))
                            {
                                OffsetList.Add(i);
                                i += 3;//i+4 for incrementing the offset
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "SearchOffsetInFreeBlock", ex);
            }
        }

        /// <summary>
        /// To read record based on page type
        /// </summary>
        /// <param name="p_objPageParams">page data and cell offset</param>
        /// <param name="p_objResultRecords">list collecting the records read</param>
        /// <param name="p_objPagesQueue">queue collecting the child pages</param>
        /// <returns>number of records read</returns>
        private int ReadRecordAccPageType(PageParams p_objPageParams,
                                            ref ArrayList p_objResultRecords,
                                            ref Queue<int> p_objPagesQueue)
        {
            IDatabaseFile.pageType l_EnumPgType;
            SQLiteRecord l_objSqliteRecord = null;
            int l_intReadCount = 0;
            l_objSqliteRecord = new SQLiteRecord(m_strFilePath);

            byte[] l_objPgData = p_objPageParams.m_objPageData;
            l_EnumPgType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), p_objPageParams.m_objPageHeader.m_objPageHeader.m_Page_Type.ToString());
            p_objPageParams.m_intPageSize = m_intPageSize;
            p_objPageParams.m_objPageType = l_EnumPgType;
            p_objPageParams.m_intEncodingType = m_objDB_Header.M_Text_Encoding;
            switch (l_EnumPgType)
            {
                case IDatabaseFile.pageType.TABLE_LEAF:
                case IDatabaseFile.pageType.INDEX_LEAF:

                    p_objPageParams.m_IsStopScan = m_objStopScanFlag;
                    l_objSqliteRecord.readRecord(p_objPageParams);
                    l_intReadCount++;
                    p_objResultRecords.Add(l_objSqliteRecord);
                    break;

                case IDatabaseFile.pageType.TABLE_INTERIOR:
                case IDatabaseFile.pageType.INDEX_INTERIOR:

                    try
                    {
                        p_objPageParams.m_IsStopScan = m_objStopScanFlag;
                        l_objSqliteRecord.readRecord(p_objPageParams);
                        p_objPagesQueue.Enqueue(l_objSqliteRecord.m_left_child_pointer);
                    }
                    catch (Exception p_err)
                    {
                        SQLiteLog.Instance.LogError(CLASS_NAME, "readPage()", p_err);
                    }
                    break;
            }
            return l_intReadCount;
        }

        /// <summary>
        /// fetching one page no from que to read record, this is recursive in nature
        /// since a page can have n number of child pages
        /// </summary>
        /// <param name="p_objResultRecords">list collecting the records read</param>
        /// <param name="p_objPagesQueue">queue of pages still to read</param>
        private void ReadEnQuePages(ref ArrayList p_objResultRecords, ref Queue<int> p_objPagesQueue)
        {
            try
            {
                // Each dequeued page goes through readPage, whose visited check skips pages that
                // turn up twice.
                for (int i = 0; i < p_objPagesQueue.Count; i++)
                {
                    int l_intChildPageNumber = p_objPagesQueue.Peek();
                    p_objPagesQueue.Dequeue();
                    readPage(l_intChildPageNumber, ref p_objResultRecords, ref p_objPagesQueue);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "readPage()", p_err);
            }
        }

        /// <summary>
        /// AddRightPointerToQue function checks if the current page is an interior index or table
        /// if yes, it reads the right pointer(last or fourth byte of the page header data)and adds it
        /// to Page queue
        /// </summary>
        /// <param name="p_objPageParams">page data and header</param>
        /// <param name="p_objPagesQueue">queue collecting the child pages</param>
        private static void AddRightPointerToQue(PageParams p_objPageParams, ref Queue<int> p_objPagesQueue)
        {
            IDatabaseFile.pageType l_EnumPgType = p_objPageParams.m_objPageType;
            try
            {
                if (l_EnumPgType.Equals(IDatabaseFile.pageType.TABLE_INTERIOR) ||
                    l_EnumPgType.Equals(IDatabaseFile.pageType.INDEX_INTERIOR))
                {
                    ArrayList l_objDataArr = new ArrayList();
                    // The header's big-endian pointer is reversed in place before conversion, so
                    // it is decoded only once per header.
                    Array.Reverse(p_objPageParams.m_objPageHeader.m_RightPointer);
                    int iRightMostPtr = BitConverter.ToInt32(p_objPageParams.m_objPageHeader.m_RightPointer, 0);
                    p_objPagesQueue.Enqueue(iRightMostPtr);
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "AddRightPointerToQue()", p_err);
            }
        }

        /// <summary>
        /// Indicates the pageno is 1st page or a regular page and reads the data
        /// </summary>
        /// <param name="p_intPageNumber">page number which has to be processed</param>
        private void GetDataOfPage(int p_intPageNumber, out bool p_objIsMasterPage, out byte[] p_objPageData)
        {
            ulong l_intStartOffset = 0;
            p_objIsMasterPage = false;
            p_objPageData = null;

            try
            {
                // Page 1's buffer is pageSize-100 bytes long: 3996 for a 4096-byte page.
                if (p_intPageNumber == 1)
                {
                    p_objIsMasterPage = true;
                    l_intStartOffset = 100;
                    p_objPageData = readData(l_intStartOffset, (uint)(m_intPageSize - 100));
                }
                else
                {
                    if (p_intPageNumber > 0)
                    {
                        l_intStartOffset = ((ulong)p_intPageNumber - 1) * ((ulong)m_intPageSize);
                        p_objPageData = readData(l_intStartOffset, (uint)m_intPageSize);
                    }
                }

            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "GetDataOfPage()", p_err);
            }
        }



        /// <summary>
        /// The header value 1 stands for 65536, which a two-byte field cannot hold; every other
        /// value is used as given.
        /// </summary>
        private void SetPageSize()
        {
            SQLiteLog.Instance.LogDebug("IN: Fun SetPageSize() ");

            try
            {
                if (m_objDB_Header.M_pageSize == 1)
                {
                    m_intPageSize = 65536;
                }
                else
                {
                    m_intPageSize = m_objDB_Header.M_pageSize;
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "SetPageSize()", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun SetPageSize()");
        }

        /// <summary>
        /// to check if the file is SQLite database file
        /// </summary>
        /// <param name="p_strFilePath">path of the source file</param>
        /// <returns>true if SQLite db file</returns>
        private bool CheckForValidSQLiteFile(string p_strFilePath)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun CheckForValidSQLiteFile() ");
            bool result = false;
            byte[] l_objDbHeader = null;
            string l_strHeader = string.Empty;

            try
            {
                // The first 15 bytes must match the signature text exactly; a shorter file fails
                // the comparison.
                l_objDbHeader = readData(0, 15);
                l_strHeader = System.Text.Encoding.UTF8.GetString(l_objDbHeader);

                if (l_strHeader.Equals("SQLite format 3"))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "CheckForValidSQLiteFile()", p_err);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun CheckForValidSQLiteFile()");
            return result;
        }

        /// <summary>
        /// Reads p_intNumBytes bytes of the source file starting at p_intStartOffset
        /// </summary>
        /// <returns>bytes read</returns>
        private byte[] readData(ulong p_intStartOffset, uint p_intNumBytes)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun readData() ");
            System.IO.FileStream l_objFileStream = null;
            System.IO.BinaryReader l_objBinaryReader = null;
            byte[] l_objData = null;
            try
            {
                // ReadWrite sharing lets the file be read while other handles hold it open for
                // writing.
                l_objFileStream = new System.IO.FileStream(m_strFilePath, System.IO.FileMode.Open,
                                            System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                l_objBinaryReader = new System.IO.BinaryReader(l_objFileStream);

                l_objFileStream.Position = (long)p_intStartOffset;

                // ReadBytes returns fewer bytes near end of file and an empty array past it; on
                // error null is returned.
                l_objData = l_objBinaryReader.ReadBytes((int)p_intNumBytes);


            }
            catch (Exception p_err)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "readData()", p_err);
            }
            finally
            {
                if (l_objBinaryReader != null)
                {
                    l_objBinaryReader.Close();
                }
                if (l_objFileStream != null)
                {
                    l_objFileStream.Close();
                }
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun readData()");
            return l_objData;
        }

        /// <summary>
        /// Only sets the flag; running loops notice it at their next check, and GetTableRecord or
        /// getPageInfo clear it again.
        /// </summary>
        public bool StopScan(StopParam p_StopParams)
        {
            m_objStopScanFlag = true;
            return m_objStopScanFlag;
        }
        #endregion Functions

        #region Sys File Reader Implementation

        /// <summary>
        /// All three interface properties throw on both get and set.
        /// </summary>
        public Guid m_ReaderGuid
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public string m_strDestinationFolderPath
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public string m_strSrcFilePath
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
