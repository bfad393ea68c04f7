/*
 * Recovers tables and records from an SQLite rollback journal file. Scan settles on a page size,
 * taken from an associated database file's header, from the journal header, or from powers of two
 * upward from 512. It then walks the journal's page records backwards from the end of the file.
 * Each internalTable page becomes a table whose cells are read into records, and each parsed
 * page's unallocated gap and free-block chain are searched for deleted records by trying 1458
 * guesses at the byte widths of a record's header fields. Results leave only through events, and
 * every read reopens the file in m_strFilePath and refreshes m_iFileSize, so Scan has to run on
 * the same instance before GetTableRecord or getPageInfo.
 */
using System;
using System.Collections;
using System.IO;
using SQLiteReader;
using IDatabaseFile;
using FileItems;
using System.Text;
using System.Globalization;
using Forensic.FileCommon;
using Forensic.FileReader;

namespace SQLite_JournalFileReader
{

   /// <summary>
   /// Implements both reader interfaces over one journal at a time. The members that look up stored
   /// procedures, triggers, views or tables by ID, generate reports, fetch record data or expose
   /// the GUID and path properties throw NotSupportedException; only scanning, stopping, table
   /// rereads and page information do real work.
   /// </summary>
   public class SQLite_JournalFileReader : IDatabaseFile.IDatabaseReader, Forensic.FileReader.ISysFileReader
    {

        #region "Private Members"
        /// <summary>
        /// Class name passed to SQLiteLog with each logged error so the log shows which reader it
        /// came from.
        /// </summary>
        private string CLASS_NAME = "SQLite_JournalFileReader";
        /// <summary>
        /// Path of the journal being read. Scan sets it from its parameters, and the readData
        /// overload without a path argument opens this file on every call, so it has to be set
        /// before any page or record read.
        /// </summary>
        private string m_strFilePath;
        /// <summary>
        /// Copied from the scan parameters on each pass of Scan's loop.
        /// </summary>
        private Forensic.FileCommon.ScanType m_eScanType; 
        /// <summary>
        /// Page size in bytes, -1 until known. Scan sets it from the database header or a
        /// power-of-two guess, CheckValidationOfJournalHeader replaces it with the journal header's
        /// value when that is non-zero, and GetTableRecord sets it to the span of the table it
        /// rereads; every offset derived from a page number uses its current value.
        /// </summary>
        private int m_iPageSize;
        /// <summary>
        /// Size of the journal's header sector, 512 until the journal header gives a non-zero
        /// value. ReadJournalRecords walks backwards until its index lands exactly on this offset.
        /// </summary>
        private int m_iJournalSecSize;
        /// <summary>
        /// Length of whichever file readData opened last, written as a side effect of every read.
        /// Scan, ReadJournalRecords and CheckMasterPointerExist use it as the journal's length,
        /// which holds because a journal read comes right before them.
        /// </summary>
        private ulong m_iFileSize;
        /// <summary>
        /// Path of the database file the journal belongs to. When it is non-empty and passes the
        /// header check, Scan takes the page size and text encoding from that file's header instead
        /// of guessing.
        /// </summary>
        private string m_strAssociateFilePath;        
        /// <summary>
        /// SQLite text encoding code used to decode text values: set from the creation parameters
        /// or the database header, and -1 when neither supplied one.
        /// </summary>
        private int m_iEncodingType;
        /// <summary>
        /// Journal header as last parsed by Scan; CheckValidationOfJournalHeader reads its magic
        /// and sizes.
        /// </summary>
        private JournalDB_Header m_objJournalDB_Header;
        /// <summary>
        /// Header of the associated database file, kept when that file passed the header check.
        /// </summary>
        private DB_Header m_objDB_Header;        
        /// <summary>
        /// Two fresh GUIDs per reader instance. Every table found links to this ID through its
        /// TableID, and Scan reports its m_strFileID as the source file ID.
        /// </summary>
        private FileItems.FileID m_objCurrentFileID;
        /// <summary>
        /// Set by StopScan, cleared at the start of Scan and of GetTableRecord. Loops throughout
        /// the class poll it, so a stop takes effect at the next page, cell, offset or header-width
        /// combination, not in the middle of one.
        /// </summary>
        private bool m_objStopScanFlag;
        /// <summary>
        /// Counter behind the generated names Table1, Table2 and so on. It is only ever
        /// incremented, so names keep counting across scans on the same instance.
        /// </summary>
        private int m_iSequenceNoForTable;

        #endregion

        #region "Event Declaration"

        /// <summary>
        /// Raised from readPageData when the first record of a new table has given the table its
        /// column names; that record has already gone out through eRecordFound by then.
        /// </summary>
        public event TableFound eGetTable;
        public event TriggerFound eGetTrigger;
        public event ViewFound eGetView;
        /// <summary>
        /// Raised by AssignColumnDataToRecord for a record the first time it receives an ID,
        /// whether live, deleted or securely deleted.
        /// </summary>
        public event RecordFound eRecordFound;
        public event StoredProcedureFound eStoredProcedureFound;
        /// <summary>
        /// Raised at the end of a Scan that ran without an exception, carrying page size, journal
        /// length, page count and the source file ID.
        /// </summary>
        public event ScanCompleted eScanCompleted;
        /// <summary>
        /// Raised by ReadJournalRecords after each page that counted as content, with the
        /// accumulated percentage.
        /// </summary>
        public event ScanProgress eScanProgress;
        /// <summary>
        /// Raised once a table's cells and carved regions have all been handled, from readPageData
        /// and from GetTableRecord.
        /// </summary>
        public event TableCompletion eTableComplete;
        #endregion

        #region "Function"
        /// <summary>
        /// Function for getting Page information. 
        /// </summary>
        /// <param name="p_objPageInfo"></param>
        /// <returns></returns>
        public FileItems.PageInfo getPageInfo(FileItems.PageInfo p_objPageInfo)
        {
            // Stays null unless the page has one of the four B-tree page types, or when reading or
            // parsing fails and the catch logs it.
            FileItems.PageInfo p_ObjPageLocationInfo = null;
            ulong offset = 0;
            PageHeader objPageHeader = new PageHeader();
            try
            {

                // A negative page number skips the offset computation, so the page is read from
                // byte 0 of the journal.
                if (p_objPageInfo.m_iPageNo >= 0)
                {
                    // Page 2 with 1024-byte pages gives 2 * 1024 + 516 + 2 * 4 = 2572.
                    offset = (ulong)(p_objPageInfo.m_iPageNo * m_iPageSize + (516 + (p_objPageInfo.m_iPageNo * 4)));
                    objPageHeader.m_intPageNo = p_objPageInfo.m_iPageNo;
                }
                // The whole page is read so ReadHeader has every byte of it; near the end of the
                // file readData returns fewer bytes than asked.
                byte[] f_objPageHeader = readData(offset, m_iPageSize);
                objPageHeader.ReadHeader(f_objPageHeader);
                // Only the type bytes 2, 5, 10 and 13, the four B-tree page kinds of the SQLite
                // format, get unallocated offsets; Convert.ToByte parses each decimal string
                // before the comparison.
                if (objPageHeader.m_objPageHeader.m_Page_Type.Equals(Convert.ToByte("10")) || objPageHeader.m_objPageHeader.m_Page_Type.Equals(Convert.ToByte("2")) || objPageHeader.m_objPageHeader.m_Page_Type.Equals(Convert.ToByte("13")) || objPageHeader.m_objPageHeader.m_Page_Type.Equals(Convert.ToByte("5")))
                {                   
                    p_ObjPageLocationInfo = getUnAllocatedPageOffsets(objPageHeader, offset);
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "getPageInfo()", ex);
            }
            return p_ObjPageLocationInfo;
        }

        /// <summary>
        /// Function for getting Unallocated offset of the page
        /// </summary>
        /// <param name="p_objPageHeader"></param>
        /// <param name="p_iPageStartOffset"></param>
        /// <returns></returns>
        internal FileItems.PageInfo getUnAllocatedPageOffsets(PageHeader p_objPageHeader, ulong p_iPageStartOffset)
        {
            // The gap runs from the end of an 8-byte page header plus two bytes per cell pointer
            // up to the start of the cell content area, and is returned as absolute journal
            // offsets.
            FileItems.PageInfo p_objPageInfo = new FileItems.PageInfo();
            uint iPageHeaderEnd = 0;
            uint p_iUnAllocatedRegionSize = 0;
            int p_iCellCount = 0;
            uint p_iCellAreaOffset = 0;

            try
            {
                p_iCellCount = p_objPageHeader.m_objPageHeader.M_Cell_Number;
                p_iCellAreaOffset = (uint)p_objPageHeader.m_objPageHeader.M_Content_area_offset;
                // With 5 cells the header ends at 8 + 5 * 2 = 18; with the content area at 900 the
                // gap is 882 bytes, stored as page start + 18 to page start + 900.
                iPageHeaderEnd = (uint)(8 + (p_iCellCount * 2));
                // Both operands are uint, so a content area offset below the header end wraps
                // around to a very large size instead of going negative.
                p_iUnAllocatedRegionSize = (p_iCellAreaOffset - iPageHeaderEnd);
                ulong iUnAllocatedOffsetStart = p_iPageStartOffset + iPageHeaderEnd;
                ulong UnAllocatedOffsetEnd = p_iPageStartOffset + iPageHeaderEnd + p_iUnAllocatedRegionSize;
                // Offsets are positions in the journal file, not relative to the page.
                p_objPageInfo.m_PageUnAllocatedStartOffset = iUnAllocatedOffsetStart;
                p_objPageInfo.m_PageUnAllocatedEndOffset = UnAllocatedOffsetEnd;
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "getPageInfo()", ex);
            }
            return p_objPageInfo;
        }
     


        /// <summary>
        /// Constructor
        /// </summary>
        public SQLite_JournalFileReader()
        {            
            // Page size -1 and encoding -1 mean unknown; Scan supplies the page size before any
            // page is read, and -1 as encoding is decoded as UTF-8.
            m_strFilePath = string.Empty;
            m_iPageSize = -1;            
            // 512 is the sector size assumed until a journal header supplies a non-zero one.
            m_iJournalSecSize = 512 ;
            m_strAssociateFilePath = string.Empty; 
            m_iEncodingType = -1;
            m_objCurrentFileID = new FileItems.FileID(Guid.NewGuid().ToString(), Guid.NewGuid().ToString());            
        }

        /// <summary>
        /// Used by SQLiteJournalFileReaderFactory. An empty key or source path throws, which the
        /// factory logs before returning a null reader.
        /// </summary>
        public SQLite_JournalFileReader(CreateDatabaseParams p_objCreateInstanceParams, string p_strkey)
        {
            m_strFilePath = string.Empty;
            m_iPageSize = -1;            
            m_iJournalSecSize = 512;
            m_strAssociateFilePath = string.Empty;            
            m_iEncodingType = -1;

            if (string.IsNullOrEmpty(p_strkey))
            {
                throw new ArgumentNullException(p_strkey);
            }
            // The source path is only checked here, not stored; Scan takes the journal path from
            // its own parameters.
            if (string.IsNullOrEmpty(p_objCreateInstanceParams.m_strSourcePath))
            {
                throw new ArgumentNullException(p_objCreateInstanceParams.m_strSourcePath);
            }

            m_objCurrentFileID = new FileItems.FileID(Guid.NewGuid().ToString(), Guid.NewGuid().ToString());            
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on text that
            // is not a number, which also ends in the factory's catch.
            m_iEncodingType = Convert.ToInt32(p_objCreateInstanceParams.m_strEncoding);
        }
        #endregion
        /// <summary>
        /// Lookups of stored procedures, tables, triggers and views by ID are explicit interface
        /// members that throw NotSupportedException; tables and records reach callers through the
        /// events instead.
        /// </summary>
        FileItems.StoredProcedure IDatabaseFile.IDatabaseReader.GetStoredProcedure(FileItems.StoredProcedureID p_objProcedureID)
        {
            throw new NotSupportedException();
        }

        uint IDatabaseFile.IDatabaseReader.GetStoredProcedureList(FileItems.StoredProcedureID[] p_objProcedureIDs)
        {
            throw new NotSupportedException();
        }

        FileItems.Table IDatabaseFile.IDatabaseReader.GetTable(FileItems.TableID p_objTableID)
        {
            throw new NotSupportedException();
        }

        uint IDatabaseFile.IDatabaseReader.GetTableList(FileItems.TableID[] p_objTableIDs)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only raises the flag. The scan or table read in progress notices it at its next check
        /// and returns; Scan still raises eScanCompleted after breaking out of its loop.
        /// </summary>
        public bool StopScan(Forensic.FileCommon.StopParam p_StopParams)
        {
            m_objStopScanFlag = true;
            return m_objStopScanFlag;
        }

        /// <summary>
        /// Clears the counters a table read is about to recount, so reading the same table again
        /// does not add to the totals of the earlier read.
        /// </summary>
        private void ResetCounter(FileItems.Table p_objTable, Forensic.FileCommon.RecordParams.RECORD_TYPE p_RECORD_TYPE)
        {
            try
            {
                switch (p_RECORD_TYPE)
                {
                    // All records: deleted, secured-deleted and total counts start again from
                    // zero.
                    case RecordParams.RECORD_TYPE.ALL_RECORD:
                        {
                            p_objTable.m_uiNO_of_DeletedRecords = 0;
                            p_objTable.m_uiNO_of_SecuredDelRecords = 0;
                            p_objTable.m_uiNo_of_TotalRecords = 0;
                            break;
                        }
                    // For the deleted and secured-deleted kinds only the deleted count is cleared.
                    case RecordParams.RECORD_TYPE.DELETED_RECORD:
                        {
                            p_objTable.m_uiNO_of_DeletedRecords = 0;
                            break;
                        }
                    case RecordParams.RECORD_TYPE.SECURED_DELETED_RECORD:
                        {
                            p_objTable.m_uiNO_of_DeletedRecords = 0;
                            break;
                        }
                    // Live records only: only the total is cleared.
                    case RecordParams.RECORD_TYPE.TABLE_RECORD:
                        {
                            p_objTable.m_uiNo_of_TotalRecords = 0;
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
     

      /// <summary>
      /// Rereads one table found by Scan from its page in the journal: live cells first, then,
      /// depending on the record type asked for, the unallocated gap and the free-block chain,
      /// raising eRecordFound per record and eTableComplete at the end. A null p_ObjRecordParams
      /// returns 0 and raises nothing.
      /// </summary>
      public uint GetTableRecord(FileItems.Table p_objTable, Forensic.FileCommon.RecordParams p_ObjRecordParams)
        {
            uint p_iRecordCount = 0;
            ulong pageStartOffest = 0;
            
            SQLiteJournalRecord p_objRecord = null;
            // A new read clears any earlier stop so a StopScan issued before does not end this
            // read at once.
            m_objStopScanFlag = false;
            SQLiteJournalTable p_objTbl = null;
            if (p_ObjRecordParams != null)
            {                
                // A table of any other type throws InvalidCastException here, which this method
                // does not catch.
                p_objTbl = (SQLiteJournalTable)p_objTable;
                ResetCounter(p_objTbl, p_ObjRecordParams.m_RecordType);
                PageHeader PageHeader = new PageHeader();
                JournalPageParams pageParams = new JournalPageParams();
                // readPageData sets the table's end to its start plus the page size then in use,
                // so this span restores that page size even if Scan settled on another one later.
                m_iPageSize = (int)(p_objTbl.TableEndOffset - p_objTbl.TableStartOffset);
                byte[] pageData = readData(p_objTbl.TableStartOffset, m_iPageSize);
                pageStartOffest = p_objTbl.TableStartOffset;
                PageHeader.ReadHeader(pageData);                
                if (p_ObjRecordParams.m_RecordType == RecordParams.RECORD_TYPE.TABLE_RECORD || p_ObjRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALL_RECORD)
                {                   
                    // Each entry of m_cellOffsets is a two-byte big-endian cell offset; reversing
                    // it puts it in the order BitConverter.ToUInt16 reads on a little-endian
                    // machine.
                    foreach (byte[] celloffset in PageHeader.m_cellOffsets)
                    {
                        if (!m_objStopScanFlag)
                        {
                            ushort iStartOffset = 0;
                            p_objRecord = new SQLiteJournalRecord(m_strFilePath);
                            // Reversing changes the array held by this PageHeader in place, so a
                            // second pass over the same header would read the bytes reversed back;
                            // each read builds a fresh PageHeader.
                            Array.Reverse(celloffset);
                            iStartOffset = BitConverter.ToUInt16(celloffset, 0);
                            // The same pageParams object is refilled for every cell; readRecord
                            // writes m_intRecordEndIndex back into it, which is read two lines
                            // below.
                            pageParams.m_intPageStartIndex = iStartOffset;
                            pageParams.m_objCellOffsets = celloffset;
                            pageParams.m_objPageData = pageData;
                            pageParams.m_intEncodingType = m_iEncodingType;
                            pageParams.m_intPageSize = m_iPageSize;
                            // Enum.Parse accepts the decimal text of the type byte, and a numeric
                            // string parses even when no named member has that value.
                            pageParams.m_objPageType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), Convert.ToString(PageHeader.m_objPageHeader.m_Page_Type));
                            // Page index from the byte position: a table starting at 2576 with
                            // 1024-byte pages gives 2.
                            pageParams.m_PageNo = (int)(pageStartOffest / (ulong)this.m_iPageSize);
                            p_objRecord.readRecord(pageParams);
                            // Cell offsets are relative to the page, so the page's journal
                            // position is added to get the record's file offset.
                            p_objRecord.m_iRecordStartOffset = iStartOffset + pageStartOffest;
                            p_objRecord.m_iRecordEndOffset = pageParams.m_intRecordEndIndex;
                            p_objRecord.m_RecordType = FileItems.RECORD_TYPE.TABLE_RECORD;

                            // Names the columns, counts the record as live on the table and raises
                            // eRecordFound; the return is 1 when the event was raised and 0
                            // otherwise.
                            p_iRecordCount = (uint)this.AssignColumnDataToRecord(p_objTbl, p_objRecord, null);
                        }
                    }
                }
                
                if (p_ObjRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALL_RECORD)
                {
                    // The unallocated gap is carved only for ALL_RECORD; the table's current
                    // column count tells the carver how many columns a recovered record must have.
                    GetUnallocatedRegion(PageHeader, pageStartOffest, p_objTbl, p_objTbl.ColumnList.Count);
                }
                if (p_ObjRecordParams.m_RecordType == RecordParams.RECORD_TYPE.ALL_RECORD || p_ObjRecordParams.m_RecordType == RecordParams.RECORD_TYPE.DELETED_RECORD || p_ObjRecordParams.m_RecordType == RecordParams.RECORD_TYPE.SECURED_DELETED_RECORD)
                {
                    // Free blocks are carved for every record type except TABLE_RECORD.
                    GetDeletedRecord(pageStartOffest, PageHeader, p_objTbl, p_objTbl.ColumnList.Count);
                }
                // Raised even when the stop flag ended the cell loop early.
                if (this.eTableComplete != null && p_objTbl != null)
                {
                    this.eTableComplete(p_objTbl);
                }
            }
            return p_iRecordCount;
        }

        FileItems.Trigger IDatabaseFile.IDatabaseReader.GetTrigger(FileItems.TriggerID p_objTriggerID)
        {
            throw new NotSupportedException();
        }

        uint IDatabaseFile.IDatabaseReader.GetTriggerList(FileItems.TriggerID[] p_objTriggerIDs)
        {
            throw new NotSupportedException();
        }

        FileItems.View IDatabaseFile.IDatabaseReader.GetView(FileItems.ViewID p_objViewID)
        {
            throw new NotSupportedException();
        }

        uint IDatabaseFile.IDatabaseReader.GetViewList(FileItems.ViewID[] p_objViewIDs)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Report generation, per-record data and the GUID and path properties are not offered
        /// through ISysFileReader either.
        /// </summary>
        void Forensic.FileReader.ISysFileReader.GenerateReport(Forensic.FileCommon.ReportParams p_ReportParams)
        {
            throw new NotSupportedException();
        }

        void Forensic.FileReader.ISysFileReader.GetRecordData(ref Forensic.FileCommon.RecordMetaData p_RecordMetaData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both interfaces' StopScan set the one shared flag.
        /// </summary>
        bool Forensic.FileReader.ISysFileReader.StopScan(Forensic.FileCommon.StopParam p_StopParams)
        {
            return StopScan(p_StopParams);
        }

        Guid Forensic.FileReader.ISysFileReader.m_ReaderGuid
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string Forensic.FileReader.ISysFileReader.m_strDestinationFolderPath
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string Forensic.FileReader.ISysFileReader.m_strSrcFilePath
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #region "Journal Reading"
        /// <summary>
        /// Opens the file anew on each call and closes it in finally, so no handle stays open
        /// between reads; FileShare.ReadWrite lets the read go ahead while another process has the
        /// file open for writing. Any exception, such as an offset above long.MaxValue, is logged
        /// and null is returned.
        /// </summary>
        byte[] readData(ulong p_intStartOffset, int p_intNumBytes)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun readData() ");
            FileStream fsrSourceFile = null;
            BinaryReader brFileReader = null;
            byte[] objData = null;
            try
            {
                fsrSourceFile = new FileStream(m_strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                brFileReader = new BinaryReader(fsrSourceFile);
                // Every read refreshes m_iFileSize with this file's length, which is how Scan and
                // ReadJournalRecords learn the journal's size.
                m_iFileSize = Convert.ToUInt64(fsrSourceFile.Length);
                fsrSourceFile.Position = Convert.ToInt64(p_intStartOffset);
                // A 3000-byte file read from 2900 for 512 bytes yields 100 bytes; a read that
                // starts at or past the end yields an empty array rather than null.
                long lRemaining = Math.Max(0L, fsrSourceFile.Length - fsrSourceFile.Position);
                if (p_intNumBytes > lRemaining)
                {
                    p_intNumBytes = (int)lRemaining;
                }
                // A negative count makes ReadBytes throw, so the method returns null.
                objData = brFileReader.ReadBytes(p_intNumBytes);
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "readData()", ex);
            }
            finally
            {
                if (brFileReader != null)
                    brFileReader.Close();
                if (fsrSourceFile != null)
                    fsrSourceFile.Close();
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun readData()");
            return objData;
        }

        /// <summary>
        /// Same read against any file path with an int offset, used for the associated database
        /// file. It too overwrites m_iFileSize, with that file's length.
        /// </summary>
        byte[] readData(string p_strFilePath, int p_intStartOffset, int p_intNumBytes)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun readData() ");

            FileStream fsrSourceFile = null;
            BinaryReader brFileReader = null;
            byte[] objData = null;
            try
            {
                fsrSourceFile = new FileStream(p_strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                brFileReader = new BinaryReader(fsrSourceFile);
                m_iFileSize = Convert.ToUInt64(fsrSourceFile.Length);
                fsrSourceFile.Position = p_intStartOffset;
                long lRemaining = Math.Max(0L, fsrSourceFile.Length - fsrSourceFile.Position);
                if (p_intNumBytes > lRemaining)
                {
                    p_intNumBytes = (int)lRemaining;
                }
                objData = brFileReader.ReadBytes(p_intNumBytes);
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "readData()", ex);
            }
            finally
            {
                if (brFileReader != null)
                    brFileReader.Close();
                if (fsrSourceFile != null)
                    fsrSourceFile.Close();
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun readData()");
            return objData;
        }



        /// <summary>
        /// True only when the first 15 bytes decode as UTF-8 to the text SQLite writes at the start
        /// of every database file; a shorter file gives different text and false.
        /// </summary>
        bool CheckForValidSQLiteFile(string p_strFilePath)
        {
            SQLiteLog.Instance.LogDebug("IN: Fun CheckForValidSQLiteFile() ");
            bool p_blnIsValidSQLite = false;
            byte[] objSQLiteFileHeader = null;
            string iValidString = string.Empty;
            try
            {
                // A failed read returns null, GetString then throws, and the catch leaves the
                // result false.
                objSQLiteFileHeader = readData(p_strFilePath, 0, 15);
                iValidString = Encoding.UTF8.GetString(objSQLiteFileHeader);
                if (iValidString.Equals("SQLite format 3"))
                {
                    p_blnIsValidSQLite = true;
                }
                else
                {
                    p_blnIsValidSQLite = false;
                }            
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "CheckForValidSQLiteFile()", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun CheckForValidSQLiteFile()");
            return p_blnIsValidSQLite;
        }

        /// <summary>
        /// Searches for a page size under which the journal yields B-tree pages, then reports sizes
        /// through eScanCompleted. Tables and records reach callers through events raised during
        /// ReadJournalRecords; the returned flag is never changed, so it is true even when an
        /// exception was logged.
        /// </summary>
        public bool Scan(Forensic.FileCommon.ScanParams p_objScanParams)
        {
            bool flag = true;
            JournalDBFileHeader objJournalDbFileHdr = null;
            byte[] objJournalHdrBytes = null;            
            bool blnValidJournalHdr = false;           
            int iStartOffset = -1;
            bool validSQLite = false;
            DBFileHeader objDbHdr = null;            
            int iNoOfPageSizes = 0;
            bool blnAssociateDBFileFound = false;
            bool blnIsContentFound = false;
            Forensic.FileCommon.ScanCompletedParams p_objScanCompleted = null ;
            try
            {
                // These fields are used by every later readData, GetTableRecord and getPageInfo
                // call, so they are set before anything else.
                this.m_strFilePath = p_objScanParams.m_strFilePath;
                this.m_strAssociateFilePath = p_objScanParams.m_strAssociateFilePath;
                this.m_objStopScanFlag = false;
                p_objScanCompleted = new ScanCompletedParams(m_strFilePath);
                objJournalDbFileHdr = new JournalDBFileHeader();
                // With a database file the page size and encoding come from its 100-byte header;
                // without one the first guess is getNextPageSize(0), 512 bytes.
                if (!string.IsNullOrEmpty(this.m_strAssociateFilePath))
                {
                    objDbHdr = new DBFileHeader();
                    blnAssociateDBFileFound = true;
                    // An associated file that fails the header check leaves page size and encoding
                    // as they were.
                    validSQLite = CheckForValidSQLiteFile(this.m_strAssociateFilePath);
                    if (validSQLite)
                    {
                        // This read sets m_iFileSize to the database file's length; the journal
                        // read at the top of the loop sets it back to the journal's before it is
                        // used.
                        objJournalHdrBytes = readData(this.m_strAssociateFilePath, 0, 100);
                        objDbHdr.readDBHeader(objJournalHdrBytes);
                        this.m_objDB_Header = objDbHdr.m_db_Header;
                        this.m_iEncodingType = this.m_objDB_Header.M_Text_Encoding;
                        // Taken from the database header, but the journal header read in the loop
                        // replaces it whenever its page size is non-zero.
                        this.m_iPageSize =this.m_objDB_Header.M_pageSize;
                    }
                }
                else
                {
                    this.m_iPageSize = Convert.ToInt32(this.getNextPageSize(ref iNoOfPageSizes));
                }

                // Each pass rereads the journal header and walks the whole journal once under the
                // current page size.
                while (!blnIsContentFound)
                {
                    if (this.m_objStopScanFlag)
                    {
                        break;
                    }
                    this.m_eScanType = p_objScanParams.m_ObjScanType;                    
                    // The first 28 bytes are parsed as the journal header; this read is also what
                    // makes m_iFileSize the journal's length before CheckMasterPointerExist uses
                    // it.
                    objJournalHdrBytes = this.readData((ulong)0, 28);
                    objJournalDbFileHdr.readDBHeader(objJournalHdrBytes);
                    this.m_objJournalDB_Header = objJournalDbFileHdr.m_objJournalDB_Header;
                    // Besides comparing the magic, this replaces m_iPageSize and m_iJournalSecSize
                    // with the header's values when they are non-zero, on every pass.
                    blnValidJournalHdr = CheckValidationOfJournalHeader(m_objJournalDB_Header);
                    // A valid header only confirms the page and sector size: the records are read
                    // back from the end of the journal either way.
                    iStartOffset = this.CheckMasterPointerExist();
                    // True when the last page record handled was a B-tree page of a recognised
                    // kind.
                    blnIsContentFound = this.ReadJournalRecords(iStartOffset);
                    if (!blnIsContentFound)
                    {
                        // With a valid database file a pass that found nothing ends the loop; its
                        // header fixed the page size, so no other size is tried.
                        if (validSQLite)
                        {
                            break;
                        }
                    }
                    // Without a database file a pass that found nothing moves on to the next power
                    // of two. The header check runs first on the next pass, so a non-zero page
                    // size in the journal header replaces the new guess again.
                    if ((!blnAssociateDBFileFound && !blnIsContentFound))
                    {
                        iNoOfPageSizes++;
                        this.m_iPageSize = Convert.ToInt32(this.getNextPageSize(ref iNoOfPageSizes));
                    }
                }
                // The page size the last pass used and the journal's byte length.
                p_objScanCompleted.m_objDatabaseInfo.Page_Size = this.m_iPageSize.ToString();
                p_objScanCompleted.m_objDatabaseInfo.Database_Size = this.m_iFileSize.ToString();
                // The 512-byte header sector is left out of the count: a 4608-byte journal with
                // 1024-byte pages reports (4608 - 512) / 1024 = 4 pages.
                p_objScanCompleted.m_objDatabaseInfo.No_Of_Pages = Convert.ToString((this.m_iFileSize - 512) / (ulong)m_iPageSize);
                p_objScanCompleted.m_strSrcFileID = this.m_objCurrentFileID.m_strFileID;

                // Reached also after a stop, with the sizes known at that point.
                if (this.eScanCompleted != null)
                {
                    this.eScanCompleted(p_objScanCompleted);
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "Scan()", ex);
            }
            return flag;
        }

        /// <summary>
        /// Returns 2 to the power (9 + p_iCount): count 0 gives 512 and count 7 gives 65536. Count
        /// 8 reaches exponent 17, where -1 is returned instead.
        /// </summary>
        private double getNextPageSize(ref int p_iCount)
        {
            double p_iNextPageSize = -1;
            int p_iPageSizeNextValue = 9;
            int p_iNoOfpageSizes = 17;
            int iPageSize = -1;
            try
            {
                iPageSize = p_iPageSizeNextValue + p_iCount;
                if (iPageSize != p_iNoOfpageSizes)
                {
                    p_iNextPageSize = Math.Pow(2, iPageSize);
                }

            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "getNextPageSize()", ex);
            }
            return p_iNextPageSize;
        }

        /// <summary>
        /// Walks the page records backwards from IndexFromRead to the end of the header sector,
        /// reading each as a 4-byte trailer, the page data, and the 4-byte page number before it.
        /// The walk ends at the first page other than page 1 that is not a recognised B-tree page,
        /// and the return tells whether the last page handled was one.
        /// </summary>
        private bool ReadJournalRecords(int IndexFromRead)
        {
            DatabaseProgressParam progress = null;
            byte[] objPageData = null;
            int p_iPageNo = -1;
            bool blnIsContentFound = false;
            double p_iPercent = -1;
            int iTotalpageNumber = -1;
            try
            {
                progress = new DatabaseProgressParam();
                // Whole pages in the file; zero pages skips the percentage below, leaving it at
                // -1.
                iTotalpageNumber = (int)(m_iFileSize / Convert.ToUInt64(m_iPageSize));
                // 75 / iTotalpageNumber is integer division: 25 pages give 3 per found page, 30
                // pages give 2.
                if (iTotalpageNumber != 0)
                    p_iPercent = 75 / iTotalpageNumber;
                // The loop ends only when the index lands exactly on the sector size. Trace with a
                // 512-byte sector, 1024-byte pages and one page record: the file is 1544 bytes and
                // the walk starts at 1544; minus 4 is 1540, the page is read from 516, the index
                // moves to 516, the page number is read from 512, and the index reaches 512.
                while (IndexFromRead != m_iJournalSecSize)
                {
                    if (m_objStopScanFlag)
                    {
                        break;
                    }
                    // Steps over the 4 bytes that follow the page data.
                    IndexFromRead = IndexFromRead - 4;
                    objPageData = readData((ulong)(IndexFromRead - m_iPageSize), m_iPageSize);
                    IndexFromRead = IndexFromRead - m_iPageSize;
                    // The page number sits in the 4 bytes just before the page data.
                    byte[] pageNo = readData((ulong)(IndexFromRead - 4), 4);
                    Array.Reverse(pageNo);
                    // After the reverse, ToUInt16 keeps only the low two bytes of the big-endian
                    // number, so page 65537 reads as 1.
                    p_iPageNo = BitConverter.ToUInt16(pageNo, 0);
                    IndexFromRead = IndexFromRead - 4;
                    // Page 1 is never parsed here; it neither adds content nor ends the walk, and
                    // the found flag keeps its value from the page before.
                    if (!p_iPageNo.Equals(1))
                    {
                        // IndexFromRead + 4 is the journal offset of the page data just read.
                        blnIsContentFound = readPageData(objPageData, (ulong)IndexFromRead + 4, p_iPageNo);
                    }
                    if (blnIsContentFound.Equals(true))
                    {
                        // Percentages add up across found pages on the one progress object, which
                        // is raised after each.
                        progress.m_intPercent += p_iPercent;
                        progress.m_strObjectType = "Table";
                        if (this.eScanProgress != null)
                        {
                            this.eScanProgress(progress);
                        }
                    }
                    // The first page other than page 1 that is not a recognised B-tree page stops
                    // the walk; records before it in the file are not read in this pass.
                    if (!blnIsContentFound && !p_iPageNo.Equals(1))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadJournalRecords()", ex);
            }
            return blnIsContentFound;
        }

        /// <summary>
        /// Read and parse page data.
        /// </summary>
        /// <param name="p_objPageData"></param>
        /// <param name="p_iPageStartIndex"></param>
        /// <param name="p_iPageNo"></param>
        /// <returns></returns>       
        private bool readPageData(byte[] p_objPageData, ulong p_iPageStartIndex, int p_iPageNo)
        {
            // Parses one page taken from the journal: decides whether it is a recognised B-tree
            // page, builds a table for an internalTable page, reads each cell into a record, then
            // carves the unallocated gap and the free-block chain with the last record's column
            // count.
            SQLiteJournalTable objTbl = null;
            PageHeader objPageHeader = null;
            JournalPageParams objPageParams = null;
            SQLiteJournalRecord objSQLiteJournalRecord = null;
            ulong iStartOffset = p_iPageStartIndex;
            // The journal byte position divided by the page size, which differs from p_iPageNo,
            // the number stored before the page: data at 516 with 1024-byte pages gives 0, so the
            // table's root and data page become 1.
            int iPageNo = Convert.ToInt32(p_iPageStartIndex / Convert.ToUInt64(m_iPageSize));
            int iCnt = 0;
            bool blnIsContentFound = false;
            string p_strTableGUID = string.Empty;
            try
            {
                objPageParams = new JournalPageParams();
                objPageHeader = new PageHeader();
                objPageHeader.ReadHeader(p_objPageData);
                IDatabaseFile.pageType currentPageType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), Convert.ToString(objPageHeader.m_objPageHeader.m_Page_Type));
                // Four page kinds count as content; only internalTable also produces a table
                // below.
                if (currentPageType.Equals(IDatabaseFile.pageType.leafTable) || currentPageType.Equals(IDatabaseFile.pageType.internalIndex) || currentPageType.Equals(IDatabaseFile.pageType.internalTable) || currentPageType.Equals(IDatabaseFile.pageType.interiorIndex))
                {
                    blnIsContentFound = true;
                }
                if (currentPageType.Equals(IDatabaseFile.pageType.internalTable))
                {
                    objTbl = new SQLiteJournalTable();
                    // The counter is pre-incremented inside the expression, so the first table is
                    // Table1.
                    objTbl.m_strTableName = "Table" + (this.m_iSequenceNoForTable = this.m_iSequenceNoForTable + 1);
                    p_strTableGUID = Guid.NewGuid().ToString();
                    objTbl.m_ObjTableID = new FileItems.TableID(p_strTableGUID, this.m_objCurrentFileID);
                    objTbl.m_objTableType = SQLiteReader.DatabaseTable.DatabaseTableTypes.UserTable;
                    // The table spans exactly one page of the journal; GetTableRecord later
                    // derives the page size from this span.
                    objTbl.TableStartOffset = p_iPageStartIndex;
                    objTbl.TableEndOffset = p_iPageStartIndex + Convert.ToUInt64(m_iPageSize);
                    // The number stored in the journal before the page is kept beside the computed
                    // index.
                    objTbl.m_iTablePageNo = p_iPageNo;
                    System.Collections.ArrayList dataPageList = new System.Collections.ArrayList();
                    dataPageList.Add(iPageNo + 1);
                    objTbl.DataPageNumberList = dataPageList;
                    objTbl.RootPageNumber = iPageNo + 1;
                }
                foreach (byte[] celloffset in objPageHeader.m_cellOffsets)
                {
                    if (m_objStopScanFlag)
                    {
                        break;
                    }
                    ushort iStartOffset1 = 0;
                    iCnt++;
                    objSQLiteJournalRecord = new SQLiteJournalRecord(m_strFilePath);
                    // Big-endian cell offset turned into the order BitConverter reads, in place in
                    // the header's array.
                    Array.Reverse(celloffset);
                    iStartOffset1 = BitConverter.ToUInt16(celloffset, 0);
                    objPageParams.m_intPageStartIndex = iStartOffset1;
                    objPageParams.m_objCellOffsets = celloffset;
                    objPageParams.m_objPageData = p_objPageData;
                    objPageParams.m_intEncodingType = m_iEncodingType;
                    objPageParams.m_intPageSize = m_iPageSize;
                    objPageParams.m_objPageType = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), Convert.ToString(objPageHeader.m_objPageHeader.m_Page_Type));
                    // The stop flag is copied in so the record reader sees a stop issued before
                    // this cell.
                    objPageParams.m_IsStopScan = this.m_objStopScanFlag;
                    // Cells are decoded only for the two table page kinds; for other kinds
                    // readRecord is not called.
                    if (objPageParams.m_objPageType.Equals(IDatabaseFile.pageType.leafTable) || objPageParams.m_objPageType.Equals(IDatabaseFile.pageType.internalTable))
                    {
                        objPageParams.m_PageNo = Convert.ToInt32(iPageNo);
                        objSQLiteJournalRecord.readRecord(objPageParams);
                        objSQLiteJournalRecord.m_iRecordStartOffset = iStartOffset1 + iStartOffset;
                        objSQLiteJournalRecord.m_iRecordEndOffset = objPageParams.m_intRecordEndIndex;
                        objSQLiteJournalRecord.m_RecordType = FileItems.RECORD_TYPE.TABLE_RECORD;
                    }
                    // Names the columns Column_1 upward, counts the record as live and raises
                    // eRecordFound.
                    this.AssignColumnDataToRecord(objTbl, objSQLiteJournalRecord, null);
                    // The first record of a new table fixes its column names, and only then is the
                    // table raised through eGetTable, after that record; pages with no cells never
                    // raise it.
                    if (objTbl.ColumnList.Count == 0)
                    {
                        foreach (FileItems.Column clmn in objSQLiteJournalRecord.m_ColumnList)
                        {
                            objTbl.ColumnList.Add(clmn.m_strColumnName);
                        }
                        if (objPageHeader.m_cellOffsets.Count > 0 && this.eGetTable != null && objTbl != null)
                        {
                            this.eGetTable(objTbl);
                        }
                    }

                }
                // The carvers use the table's column count when it has one, else this count from
                // the last cell read, as the number of columns a deleted record must have.
                GetUnallocatedRegion(objPageHeader, iStartOffset, objTbl, Convert.ToInt32(objSQLiteJournalRecord.m_ColumnList.Length));

                GetDeletedRecord(iStartOffset, objPageHeader, objTbl, Convert.ToInt32(objSQLiteJournalRecord.m_ColumnList.Length));

                // Tables built on this page are closed here; pages of other kinds raise nothing.
                if (this.eTableComplete != null && objTbl != null)
                {
                    this.eTableComplete(objTbl);
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "readPageData()", ex);
            }
            return blnIsContentFound;
        }


        /// <summary>
        /// Gets carved record from deleted or free blocks of table
        /// </summary>
        /// <param name="p_iPageStartOffest">Stores the Page start offset</param>
        /// <param name="f_objPageHeader">Stores the page header</param>
        /// <param name="p_objTable">Stores the table object</param>
        private void GetDeletedRecord(ulong p_iPageStartOffest, PageHeader f_objPageHeader, DatabaseTable p_objTable,int p_iColumnCount)
        {
            #region "Local Variables"
            // Follows the page's free-block chain from the header's first free-block offset,
            // handing each block to ReadDeletedRecords together with the next block's offset,
            // which the search uses as a pattern.
            SQLiteLog.Instance.LogDebug("IN: Fun GetDeletedRecord() ");
            byte[] FreeBlockSize = null;
            int freeBlockOffset = 0;
            #endregion "Local Variables"
            try
            {
                freeBlockOffset = f_objPageHeader.m_objPageHeader.M_FreeBlock_offset;
                // Zero means the page has no free block.
                if (freeBlockOffset > 0)
                {
                    byte[] p_intFreeBlockOffset;
                    SQLiteJournalRecord p_objRecord= new SQLiteJournalRecord(m_strFilePath);
                    // Offsets already visited end the walk, so a chain that points back on itself
                    // stops instead of looping.
                    ArrayList visitedOffsets = new ArrayList();
                    while (freeBlockOffset != 0 && !visitedOffsets.Contains(freeBlockOffset))
                    {
                        // An offset outside the page ends the walk; while the page size is not
                        // positive only negative offsets do.
                        if (freeBlockOffset < 0 || (m_iPageSize > 0 && freeBlockOffset >= m_iPageSize))
                        {
                            break;
                        }
                        visitedOffsets.Add(freeBlockOffset);
                        // Free-block offsets are relative to the page: a first free block at 300
                        // on a page at 516 has its 4-byte header read at 816.
                        byte[] freeBlockOffset1 = readData(p_iPageStartOffest + Convert.ToUInt64(freeBlockOffset), 4);
                        DeleteRecord_Header p_objHeader = p_objRecord.ReadFreeBlockHeader(freeBlockOffset1);
                        // The size field covers the whole block including its 4-byte header, so
                        // the block is read from its first byte.
                        FreeBlockSize = readData(p_iPageStartOffest + Convert.ToUInt64(freeBlockOffset), Convert.ToInt32(p_objHeader.M_FreeBlock_Size));
                        // BitConverter gives the bytes in machine order; SearchOffsetInFreeBlock
                        // reverses them back to the big-endian form the file uses.
                        p_intFreeBlockOffset = BitConverter.GetBytes(p_objHeader.M_FreeBlock_offset);
                        // The absolute block start is passed as an int, so it must fit in one.
                        this.ReadDeletedRecords(FreeBlockSize, p_intFreeBlockOffset, p_iPageStartOffest, Convert.ToInt32(Convert.ToInt64(p_iPageStartOffest) + freeBlockOffset), p_objTable,p_iColumnCount);
                        freeBlockOffset = p_objHeader.M_FreeBlock_offset;
                    }
                }


            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "GetDeletedRecord", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun GetDeletedRecord() ");
        }

        /// <summary>
        /// Find Unallocated Region 
        /// </summary>
        /// <param name="p_objPageHeader">Stores page header</param>
        /// <param name="p_iPageStartOffset">Stores page start offset</param>
        /// <param name="p_objSQLiteTable">Stores the table object</param>
        private void GetUnallocatedRegion(PageHeader p_objPageHeader, ulong p_iPageStartOffset, DatabaseTable p_objSQLiteTable,int p_iColumnCount)
        {
            // Carves the gap between the cell pointer array and the cell content area, recording
            // its absolute span on the table before trying to recover records from it.
            SQLiteLog.Instance.LogDebug("IN: Fun GetUnallocatedRegion()");
            int iPageHeaderEnd = 0;
            int p_iUnAllocatedRegionSize = 0;
            int p_iCellCount = 0;
            int p_iCellAreaOffset = 0;
            byte[] p_objUnAllocatedData;
            ulong iUnAllocatedOffsetStart;
            ulong UnAllocatedOffsetEnd;
            // A zero pair as the search pattern, so SearchOffsetInFreeBlock looks only for zero
            // pairs followed by a plausible length in the gap.
            byte[] p_intFreeBlockOffset = new byte[2];
            try
            {
                if (!m_objStopScanFlag)
                    {
                    p_iCellCount = p_objPageHeader.m_objPageHeader.M_Cell_Number;
                    p_iCellAreaOffset = p_objPageHeader.m_objPageHeader.M_Content_area_offset;
                    // Same arithmetic as getUnAllocatedPageOffsets but in int, so a content area
                    // below the header end gives a negative size and readData returns null for it.
                    iPageHeaderEnd = 8 + (p_iCellCount * 2);
                    p_iUnAllocatedRegionSize = p_iCellAreaOffset - iPageHeaderEnd;
                    p_objUnAllocatedData = this.readData(p_iPageStartOffset + Convert.ToUInt64(iPageHeaderEnd), p_iUnAllocatedRegionSize);
                    iUnAllocatedOffsetStart = p_iPageStartOffset + Convert.ToUInt64(iPageHeaderEnd);
                    UnAllocatedOffsetEnd = p_iPageStartOffset + Convert.ToUInt64(iPageHeaderEnd + p_iUnAllocatedRegionSize);
                    // The span is stored before carving, so it is kept even when no record is
                    // recovered from it.
                    p_objSQLiteTable.m_objUnallocatedSpaceOffsetList.Add(iUnAllocatedOffsetStart, UnAllocatedOffsetEnd);                    
                    this.ReadDeletedRecords(p_objUnAllocatedData, p_intFreeBlockOffset, p_iPageStartOffset, Convert.ToInt32(Convert.ToInt64(p_iPageStartOffset) + iPageHeaderEnd), p_objSQLiteTable, p_iColumnCount);
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "GetUnallocatedRegion()", ex);
            }

        }

        /// <summary>
        /// Reads the free blocks of page
        /// </summary>
        /// <param name="FreeBlockData">Stores the free block data</param>
        /// <param name="p_objFreeBlockOffset">Stores the free block offset</param>
        /// <param name="p_intPageStartOffset">Stores the page start offset</param>
        /// <param name="p_intStartOffset">Stores the start offset of free block</param>
        private void ReadDeletedRecords(byte[] FreeBlockData, byte[] p_objFreeBlockOffset, ulong p_intPageStartOffset, int p_intStartOffset, DatabaseTable p_objTable,int p_iColumnCount)
        {
            #region "Local Variable"
            ArrayList ValidOffsetList = null;
            ArrayList OffsetList = null;
            #endregion "Local Variable"
            try
            {
                // Three steps over one block: list positions that look like a two-byte marker
                // followed by a length, keep those that chain to the block's end, then try to
                // parse a record between each kept offset and the next.
                OffsetList = new ArrayList();
                this.SearchOffsetInFreeBlock(FreeBlockData, p_objFreeBlockOffset, ref OffsetList);
                ValidOffsetList = GetValidateOffset(OffsetList, Convert.ToUInt64(p_intStartOffset), FreeBlockData, p_intPageStartOffset);
                // The block end passed on is absolute: block start plus the block's length.
                this.ReadRecordValidOffsets(ValidOffsetList, p_objTable, p_intStartOffset + FreeBlockData.Length, p_iColumnCount);
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadDeletedRecords", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadDeletedRecords() ");
        }

        private ArrayList GetValidateOffset(ArrayList OffsetList, ulong p_intStartOffset, byte[] FreeBlockData, ulong p_intPageStartOffset)
        {
            // Works backwards from the block end. A candidate is kept when the length read at it
            // reaches the offset kept last or the block end, or brings the running length to the
            // block's own size field; each kept offset triggers a search for two bytes pointing at
            // it and restarts the scan from the list's end.
            ArrayList PageOffsetList = new ArrayList();
            ulong iNextBlockStartOffset = 0;
            int p_intRecordLen = 0;
            ulong p_intRecordOffset = 0;
            bool prevOffset = true;

            // Absolute end of the block, where the first kept record must end.
            long num = (long)p_intStartOffset + FreeBlockData.Length;
            iNextBlockStartOffset = Convert.ToUInt64( num);
            ulong iCurrentOffset = Convert.ToUInt64(num);
            // The block's own size field, two bytes after its start, read big-endian from the
            // file.
            byte[] sizeArray = readData(p_intStartOffset + 2, 2);
            Array.Reverse(sizeArray);
            int iSizeNxtRecord = BitConverter.ToInt16(sizeArray, 0);
            try
            {

                // Candidates are tried from the last found to the first.
                for (int i = OffsetList.Count - 1; i >= 0; i--)
                {
                    if (!this.m_objStopScanFlag)
                    {
                        int index = Convert.ToInt32(OffsetList[i]);
                        // Candidates are relative to the block; adding the block start gives the
                        // file offsets that are returned.
                        ulong startoff = p_intStartOffset + (ulong)index;
                        byte[] data = readData(startoff + 2, 2);
                        Array.Reverse(data);
                        int recordLen = BitConverter.ToUInt16(data, 0);
                        // Zero lengths and offsets already kept are passed over.
                        if ((recordLen != 0) && (!PageOffsetList.Contains(startoff)))
                        { //check for | startOffset + recordlen = Next Rec startOffset
                            // Block at 1000 of 100 bytes: a candidate at index 60 with length 40
                            // ends at 1100, the block end, and is kept; one at index 20 with
                            // length 40 then ends at 1060, the offset kept last, and is kept too.
                            ulong genOffset = startoff + (ulong)recordLen;
                            //check the combination  1) Next Initial block start Point            2. diff of current offset & Max of PageOffsetList is 2 byte == Length of next block             3. End of sector Memory
                            if ((genOffset.Equals(iCurrentOffset)) || ((p_intRecordLen + Math.Abs((decimal)startoff - p_intRecordOffset)).Equals(iSizeNxtRecord)) || (genOffset.Equals(iNextBlockStartOffset)))
                            {
                                if (!PageOffsetList.Contains(startoff))
                                {
                                    //valid offset 
                                    PageOffsetList.Add(startoff);
                                }

                                p_intRecordOffset = startoff;
                                // Running total of kept record lengths, compared with the block's
                                // size field above.
                                p_intRecordLen = p_intRecordLen + recordLen;
                                iCurrentOffset = startoff;
                                // Only the first block-length-minus-record bytes are searched
                                // again. A record longer than the block makes the array size
                                // negative, and the exception ends validation with the offsets
                                // kept so far.
                                byte[] afterSearchPattern = new byte[FreeBlockData.Length - recordLen];
                                Array.Copy(FreeBlockData, 0, afterSearchPattern, 0, afterSearchPattern.Length);
                                // The kept offset relative to the page, as two bytes, becomes the
                                // pattern of the next search.
                                byte[] byteArrayOffset = BitConverter.GetBytes((Int16)(startoff - p_intPageStartOffset));
                                SearchOffsetInFreeBlock(afterSearchPattern, byteArrayOffset, ref OffsetList);

                                // Setting i to Count makes the loop's decrement resume at the last
                                // entry, so new candidates are seen. Each restart follows a newly
                                // kept offset or the one-time retry below, so the loop ends.
                                i = OffsetList.Count;

                            }

                            else if (prevOffset)
                            {
                                // Once per block, a rejected candidate is tried again one byte
                                // earlier when that byte is zero.
                                byte[] prevByteData = readData(startoff - 1, 1);
                                var bit = prevByteData[0] == 0;

                                if (bit == Convert.ToBoolean(1))
                                {
                                    // The index one below the candidate is added as a ulong;
                                    // Convert.ToInt32 above reads both these and the int entries.
                                    OffsetList.Add(startoff - p_intStartOffset - 1);
                                }

                                i = OffsetList.Count;
                                prevOffset = false;
                            }
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ValidateOffset", exp);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ValidateOffset() ");
            return PageOffsetList;
        }

        /// <summary>
        /// Gets the combination length
        /// </summary>
        /// <param name="CombinationLen"></param>
        private void GetCombinationLength(ref ArrayList CombinationLen)
        {
            // Fills the list with 9 * 9 * 2 * 9 = 1458 entries "i,j,k,l" in nested order, from
            // "1,1,1,1" through "9,9,2,9". ParseRecordData reads them as the byte widths of the
            // payload length, row ID, column count and first column fields.
            try
            {
                for (int i = 1; i <= 9; i++)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        for (int k = 1; k <= 2; k++)
                        {
                            for (int l = 1; l <= 9; l++)
                            {
                                CombinationLen.Add(i + "," + j + "," + k + "," + l);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "GetCombinationLength", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun GetCombinationLength() ");
        }


        /// <summary>
        /// Read deleted Records based on valid offsets
        /// </summary>
        /// <param name="p_objValidOffsetList">Valid Offset List</param>
        /// <param name="p_objTable">Table to be updated</param>
        /// <param name="p_BlockEndIndex">Block End Offset</param>
        private void ReadRecordValidOffsets(ArrayList p_objValidOffsetList, DatabaseTable p_objTable, int p_BlockEndIndex, int p_iColumnCount)
        {
            // Each kept offset starts a candidate record running to the next kept offset or to the
            // block end. Header-width combinations are tried in their list order, and the first
            // that parses ends the search for that candidate.
            int eLength = 0;
            int StartIndex = 0;
            int EndIndex = 0;
            ArrayList pv_objCombinationLen = new ArrayList();
            try
            {

                // Sorting puts offsets in file order so each candidate ends where the next begins:
                // offsets 1020 and 1060 in a block ending at 1100 give two 40-byte candidates.
                p_objValidOffsetList.Sort();
                //Generate payload - HeaderLen - Rowidlen - ColumnCountlen- FirstColumnlen combinations                
                this.GetCombinationLength(ref pv_objCombinationLen);
                for (int p = 0; p < p_objValidOffsetList.Count; p++)
                {
                    if (this.m_objStopScanFlag)
                        break;

                    StartIndex = Convert.ToInt32(p_objValidOffsetList[p]);
                    if (p_objValidOffsetList.Count != (p + 1))
                    {
                        EndIndex = Convert.ToInt32(p_objValidOffsetList[p + 1]);
                    }
                    else
                    {
                        EndIndex = p_BlockEndIndex;
                    }
                    eLength = EndIndex - StartIndex;
                    // Candidate bytes are read again from the journal file by absolute offset.
                    byte[] FreeBlockData = readData(Convert.ToUInt64(StartIndex), eLength);

                    for (int i = 0; i < pv_objCombinationLen.Count; i++)
                    {
                        if (this.m_objStopScanFlag)
                            break;

                        string p_strCombinationEntry = pv_objCombinationLen[i].ToString();                        
                        JournalPageParams pageParams = new JournalPageParams();
                        pageParams.m_intPageStartIndex = Convert.ToUInt64(StartIndex);
                        pageParams.m_objPageData = FreeBlockData;
                        bool result = ParseRecordData(p_strCombinationEntry, pageParams, p_objTable,p_iColumnCount);
                        if (result)
                        {
                            // A record judged securely deleted has already been taken off this
                            // count and added to the secured count inside ParseRecordData; this
                            // increment cancels the subtraction, so such a record raises only the
                            // secured count.
                            p_objTable.m_uiNO_of_DeletedRecords=p_objTable.m_uiNO_of_DeletedRecords+1;                            
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadValidOffset", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadValidOffset() ");

        }


        /// <summary>
        /// Tries one header-width combination on one candidate: checks for an overflow page, lets
        /// CheckCellType decide which header field the readable bytes start at, reads the serial
        /// types and values, and on success raises the record as deleted.
        /// </summary>
        private bool ParseRecordData(string p_strCombinationEntry, JournalPageParams p_objPageParams, DatabaseTable p_objTable,int p_iColumnCount)
        {
            //Parsing Record data        
            bool flag = false;
            VarintJournalRecordDataInfo objVarRecordDataInfo = new VarintJournalRecordDataInfo();
            string[] strCombinationEntrySplitData = p_strCombinationEntry.Split(',');
            objVarRecordDataInfo.m_intPayloadLength =Convert.ToInt16(strCombinationEntrySplitData[0]);
            objVarRecordDataInfo.m_intRowIDLength = Convert.ToInt16(strCombinationEntrySplitData[1]);
            objVarRecordDataInfo.m_intNOOFColumnsLength = Convert.ToInt16(strCombinationEntrySplitData[2]);
            objVarRecordDataInfo.m_intFirstColumnLength =Convert.ToInt16(strCombinationEntrySplitData[3]);
            // The expected column count is the table's, or the caller's count when the table has
            // no columns yet.
            if (p_objTable.ColumnList.Count != 0)
            {
                objVarRecordDataInfo.m_NoOfColumns = p_objTable.ColumnList.Count;
            }
            else
            {
                objVarRecordDataInfo.m_NoOfColumns = p_iColumnCount;
            }
            // The record spans the whole candidate, first to last byte, in file offsets.
            SQLiteJournalRecord objTblRecords = new SQLiteJournalRecord(this.m_strFilePath);
            objTblRecords.m_iRecordStartOffset = p_objPageParams.m_intPageStartIndex;
            objTblRecords.m_iRecordEndOffset = objTblRecords.m_iRecordStartOffset + Convert.ToUInt64(p_objPageParams.m_objPageData.Length - 1);
            try
            {
                // The two widths treat a found overflow page oppositely: a payload field wider
                // than one byte goes on only when one is found, a one-byte field only when none
                // is.
                if (objVarRecordDataInfo.m_intPayloadLength > 1)
                {
                    flag = this.CheckOverFlowPageExist(p_objPageParams, objVarRecordDataInfo);
                    if (!flag)
                    {
                        return flag;
                    }
                }
                else
                {
                    flag = this.CheckOverFlowPageExist(p_objPageParams, objVarRecordDataInfo);
                    if (flag)
                    {
                        return flag;
                    }
                }
                // Sets RecordHeaderStart, which picks the reading path below.
                this.CheckCellType(objVarRecordDataInfo);
                bool blnIsReadRecord = false;
                switch (objVarRecordDataInfo.RecordHeaderStart)
                {
                    case IDatabaseFile.RecordHeader.PayloadOnly:
                        {
                            blnIsReadRecord = this.ReadRecordFromPayload(p_objPageParams, objVarRecordDataInfo);
                            if (blnIsReadRecord)
                            {
                                flag = this.ReadDataOfColumn(p_objPageParams, objVarRecordDataInfo, ref objTblRecords);
                                if ((flag) )
                                {
                                    // The combination and the serial types used to decode the
                                    // record are stored with it.
                                    objTblRecords.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    objTblRecords.m_objDeletedRecordInfo.m_ColumnLength = objVarRecordDataInfo.m_ColumnLengthList;
                                    objTblRecords.m_RecordType = FileItems.RECORD_TYPE.DELETED_RECORD;
                                    this.AssignColumnDataToRecord(p_objTable, objTblRecords, null);

                                }
                            }
                            break;
                        }
                    case IDatabaseFile.RecordHeader.RowidOnly:
                        {
                            blnIsReadRecord = this.ReadRecordFromRowID(p_objPageParams, objVarRecordDataInfo);
                            if (blnIsReadRecord)
                            {
                                flag = this.ReadDataOfColumn(p_objPageParams, objVarRecordDataInfo, ref objTblRecords);
                                if ((flag))
                                {
                                    objTblRecords.m_objDeletedRecordInfo.m_ColumnLength = objVarRecordDataInfo.m_ColumnLengthList;
                                    objTblRecords.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    objTblRecords.m_RecordType = FileItems.RECORD_TYPE.DELETED_RECORD;
                                    this.AssignColumnDataToRecord(p_objTable, objTblRecords, null);

                                }
                            }
                            break;
                        }
                    case IDatabaseFile.RecordHeader.ColumnCount:
                        {
                            blnIsReadRecord = this.ReadRecordFrmColumnCount(p_objPageParams, objVarRecordDataInfo);
                            if (blnIsReadRecord)
                            {
                                flag = this.ReadDataOfColumn(p_objPageParams, objVarRecordDataInfo, ref objTblRecords);
                                if (flag)
                                {
                                    objTblRecords.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    objTblRecords.m_objDeletedRecordInfo.m_ColumnLength = objVarRecordDataInfo.m_ColumnLengthList;
                                    objTblRecords.m_RecordType = FileItems.RECORD_TYPE.DELETED_RECORD;
                                    this.AssignColumnDataToRecord(p_objTable, objTblRecords, null);

                                }
                            }

                            break;
                        }
                    case IDatabaseFile.RecordHeader.FirstColumnLen:
                        {
                            blnIsReadRecord = this.ReadRecordFrmFirstClmnLeng(p_objPageParams, objVarRecordDataInfo);
                            if (blnIsReadRecord)
                            {
                                flag = this.ReadDataOfColumn(p_objPageParams, objVarRecordDataInfo, ref objTblRecords);                                
                                if (flag)
                                {                                    
                                    // A new DeletedRecordInfo holds the first column's width ahead
                                    // of the other serial types, since ReadColumnMetaData read one
                                    // column fewer on this path.
                                    objTblRecords.m_objDeletedRecordInfo = new DeletedRecordInfo();
                                    objTblRecords.m_objDeletedRecordInfo.m_RecordHeaderComb = p_strCombinationEntry;
                                    objTblRecords.m_objDeletedRecordInfo.m_ColumnLength = new System.Collections.ArrayList();
                                    objTblRecords.m_objDeletedRecordInfo.m_ColumnLength.Add(objVarRecordDataInfo.m_intFirstColumnLength);
                                    foreach (object item in objVarRecordDataInfo.m_ColumnLengthList)
                                    {
                                        objTblRecords.m_objDeletedRecordInfo.m_ColumnLength.Add(item);
                                    }
                                    objTblRecords.m_RecordType = FileItems.RECORD_TYPE.DELETED_RECORD;
                                    this.AssignColumnDataToRecord(p_objTable, objTblRecords, null);
                                }
                            }
                            break;
                        }                 
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ParseRecordData", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ParseRecordData() ");
            return (flag);
        }

        private bool ReadRecordFrmFirstClmnLeng(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo)
        {
            // For candidates whose first four bytes hold all four header fields: finds where the
            // serial types begin and reads them with ReadColumnMetaData. Any exception gives
            // false.
            bool flag = false;
            int iLen = 0;
            try
            {
                if (!m_objStopScanFlag)
                {                   
                    // A first column wider than one byte after a one-byte payload field is
                    // rejected outright.
                    if (objVarRecordDataInfo.m_intFirstColumnLength > 1 && objVarRecordDataInfo.m_intPayloadLength == 1)
                    { return false; }
                    else
                    {
                        if (!objVarRecordDataInfo.IsOverFlowPage)
                        {
                            // Without overflow, iLen is what remains of the first four bytes after
                            // the four fields, and the expected column count drops by one because
                            // ReadDataOfColumn reads the first column apart and adds the one back.
                            iLen = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength - objVarRecordDataInfo.m_intNOOFColumnsLength - objVarRecordDataInfo.m_intFirstColumnLength;
                            objVarRecordDataInfo.m_NoOfColumns = objVarRecordDataInfo.m_NoOfColumns - 1;
                        }
                        else
                        {
                            iLen = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength - objVarRecordDataInfo.m_intNOOFColumnsLength;
                        }

                        // Fields that use up or overrun the four bytes move the start: widths
                        // 1,1,1,1 give iLen 0 and a start of 3, so the first serial type is read
                        // from index 4.
                        if (iLen <= 0)
                        {
                            int iOffset = 4 + Math.Abs(iLen);
                            int iStartIndex = iOffset;
                            p_objPageParams.m_intPageStartIndex = (ulong)iStartIndex - 1;
                            flag = this.ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            return (flag);
        }
        private bool ReadRecordFrmColumnCount(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo)
        {
            // For candidates whose column count field runs past the first four bytes: reads that
            // field and goes on only when it equals the expected column count.
            bool flag = false;
            try
            {
                if (!m_objStopScanFlag)
                {                    
                    // Widths 2, 2, 1 give 4 - 5 = -1, so the field is read from byte 5 of the
                    // candidate.
                    int iLen = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength - objVarRecordDataInfo.m_intNOOFColumnsLength;
                    if (iLen < 0)
                    {
                        int iOffset = 4 + Math.Abs(iLen);

                        // m_intPageStartIndex is the candidate's file offset at this point, so the
                        // field comes from the journal file, not from the candidate bytes.
                        byte[] bytesToRead = readData(p_objPageParams.m_intPageStartIndex + Convert.ToUInt64(iOffset), objVarRecordDataInfo.m_intNOOFColumnsLength);
                        Array.Reverse(bytesToRead);
                        // ToInt16 needs two bytes; a one-byte field throws, which the catch turns
                        // into false.
                        int colmnLen = BitConverter.ToInt16(bytesToRead, 0);
                        if (!objVarRecordDataInfo.m_NoOfColumns.Equals(colmnLen))
                        {
                            return false;
                        }
                        Int64 int64 = (((Int64)p_objPageParams.m_intPageStartIndex + iOffset) + objVarRecordDataInfo.m_intNOOFColumnsLength);
                        // The start moves past the count field before the serial types are read.
                        p_objPageParams.m_intPageStartIndex = Convert.ToUInt64(int64);
                        flag = this.ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);

                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "Fun ReadRecordFrmColumnCount()", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadRecordFrmColumnCount() ");
            return (flag);
        }

        private int GetColumnLengCount(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo, int skipPayload)
        {
            // Counts serial type entries after the given skip: when the column count field's width
            // minus one is at least the expected column count, that many bytes are read from the
            // file and each adds an entry, bytes above 128 going through getVarintValue. The catch
            // falls through to the return, so the count covers entries added before any exception,
            // and 0 when the width is too small.
            SQLiteJournalRecord objSQLiteRecord = null;
            GetVariantParams objVarintParams = null;
            ArrayList objColumns = new ArrayList();
            try
            {
                objSQLiteRecord = new SQLiteJournalRecord(m_strFilePath);
                int noOfColumnDataLen = objVarRecordDataInfo.m_intNOOFColumnsLength - 1;
                if (noOfColumnDataLen >= objVarRecordDataInfo.m_NoOfColumns)
                {
                    byte[] fullbytedata = readData(p_objPageParams.m_intPageStartIndex + Convert.ToUInt64(skipPayload), noOfColumnDataLen);
                    foreach (byte columnLen in fullbytedata)
                    {
                        long columnLength = Convert.ToInt64(columnLen);
                        if (columnLength > 128)
                        {                            
                            objVarintParams = new GetVariantParams();
                            objVarintParams.m_intFirstVarint = columnLength;
                            objVarintParams.VarintValue = columnLength;
                            objVarintParams.m_intCount = 0;
                            objVarintParams.m_strBitString = null;
                            objSQLiteRecord.getVarintValue(objVarintParams, p_objPageParams);
                        }
                        objColumns.Add(objVarintParams.VarintValue);
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "Fun ReadRecordFromPayload()", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadRecordFromPayload() ");
            return objColumns.Count;
        }

        private bool ReadRecordFromRowID(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo)
        {
            // For candidates whose row ID field runs past the first four bytes: the number of
            // serial types found after those bytes must equal the column count. Widths 3 and 2
            // give iLen -1 and a skip of 5.
            bool flag = false;
            try
            {
                if (!m_objStopScanFlag)
                {                    
                    int iLen = 4 - objVarRecordDataInfo.m_intPayloadLength - objVarRecordDataInfo.m_intRowIDLength;
                    if (iLen < 0)
                    {
                        int iOffset = 4 + Math.Abs(iLen);
                        int val = GetColumnLengCount(p_objPageParams, objVarRecordDataInfo, iOffset);
                        if (!objVarRecordDataInfo.m_NoOfColumns.Equals(val))
                        {
                            return false;
                        }
                        int totalOffset = iOffset + objVarRecordDataInfo.m_intNOOFColumnsLength;
                        // This start is relative to the candidate bytes, unlike the file offset it
                        // replaces.
                        p_objPageParams.m_intPageStartIndex = Convert.ToUInt64(totalOffset);
                        flag = this.ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);

                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "Fun ReadRecordFromRowID()", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadRecordFromRowID() ");
            return flag;
        }

        private bool ReadRecordFromPayload(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo)
        {
            // For candidates whose payload length field alone runs past four bytes, a width of 5
            // or more: the entries after the row ID must number one more than the columns. Widths
            // 5, 1, 1 give a skip of 5 + 1 = 6 and a start of 7.
            bool flag = false;
            try
            {
                if (!m_objStopScanFlag)
                {
                    int iLen = 4 - objVarRecordDataInfo.m_intPayloadLength;
                    if (iLen < 0)
                    {
                        int iOffset = 4 + Math.Abs(iLen);
                        int rowID =    objVarRecordDataInfo.m_intRowIDLength ;
                        int val = GetColumnLengCount(p_objPageParams, objVarRecordDataInfo, iOffset + rowID);
                        if (!objVarRecordDataInfo.m_NoOfColumns.Equals(val -1 ))
                        {
                            return false;
                        }
                        int totalOffset = iOffset + objVarRecordDataInfo.m_intRowIDLength + objVarRecordDataInfo.m_intNOOFColumnsLength;
                        p_objPageParams.m_intPageStartIndex = Convert.ToUInt64(totalOffset);
                        flag = this.ReadColumnMetaData(p_objPageParams, objVarRecordDataInfo);
                    }

                }

            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "Fun ReadRecordFromPayload()", ex);
            }
            return (flag);
        }

        private void CheckCellType(VarintJournalRecordDataInfo objVarRecordDataInfo)
        {
            // Decides how many leading header fields fit whole into the first four bytes of a
            // candidate, setting the Occupied flags, and sets RecordHeaderStart from that. Widths
            // 1,1,1,1 leave 3, 2 and 1 bytes and end in FirstColumnLen; 2,2 leave 0 after the row
            // ID, so ColumnCount; 3,2 give RowidOnly; a payload width of 5 or more gives
            // PayloadOnly.
            int iEmptySize = 0;
            try
            {
                if (objVarRecordDataInfo.m_intPayloadLength <= 4)
                {
                    objVarRecordDataInfo.IsPayloadLengOccupied = true;
                    iEmptySize = 4 - objVarRecordDataInfo.m_intPayloadLength;
                    if (iEmptySize > 0 && objVarRecordDataInfo.m_intRowIDLength <= iEmptySize)
                    {
                        objVarRecordDataInfo.IsRowIDLengOccupied = true;
                        iEmptySize = iEmptySize - objVarRecordDataInfo.m_intRowIDLength;
                        if (iEmptySize > 0 && objVarRecordDataInfo.m_intNOOFColumnsLength <= iEmptySize)
                        {
                            objVarRecordDataInfo.IsNoOfColumnsLengOccupied = true;
                            iEmptySize = iEmptySize - objVarRecordDataInfo.m_intNOOFColumnsLength;
                            // Both branches below set FirstColumnLen; only
                            // IsFirstColumnLengOccupied differs.
                            if (iEmptySize > 0 && objVarRecordDataInfo.m_intFirstColumnLength <= iEmptySize)
                            {
                                objVarRecordDataInfo.IsFirstColumnLengOccupied = true;
                                objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.FirstColumnLen;
                            }
                            else
                            {
                                objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.FirstColumnLen;
                            }
                        }
                        else
                        {
                            objVarRecordDataInfo.IsNoOfColumnsLengOccupied = false;
                            objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.ColumnCount;
                        }
                    }
                    else
                    {
                        objVarRecordDataInfo.IsRowIDLengOccupied = false;
                        objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.RowidOnly;
                    }

                }
                else
                {
                    objVarRecordDataInfo.IsPayloadLengOccupied = false;
                    objVarRecordDataInfo.RecordHeaderStart = IDatabaseFile.RecordHeader.PayloadOnly;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "CheckCellType", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun CheckCellType() ");
        }

        private bool ReadColumnMetaData(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo p_objVarRecordDataInfo)
        {
            // Collects serial types into m_ColumnLengthList until it holds m_NoOfColumns entries,
            // byte by byte after m_intPageStartIndex, decoding bytes above 128 through
            // getVarintValue. The list lives on the info object ParseRecordData makes per
            // combination, so nothing carries over between tries; an index past the data throws
            // and the flag reached so far is returned.
            GetVariantParams objVarintParams = new GetVariantParams();
            int p_intTotalBytes = p_objPageParams.m_objPageData.Length;
            int intCount = 0;
            bool flag = false;
            bool blnConditionFlag = true;
            SQLiteJournalRecord objSQLiteRecord = new SQLiteJournalRecord(m_strFilePath);
            // With an overflow page the last 4 bytes hold its number, so they are not counted as
            // data.
            if (p_objVarRecordDataInfo.IsOverFlowPage)
            {
                p_intTotalBytes = p_objPageParams.m_objPageData.Length - 4;
            }

            try
            {
                byte columnLen;
                long columnLength;
                if (!p_objVarRecordDataInfo.IsOverFlowPage)
                {
                    while (p_objVarRecordDataInfo.m_NoOfColumns != p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                    {
                        // The index is increased before it is used, so reading starts one byte
                        // after the stored start and the stored start ends on the last byte read.
                        columnLen = p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1];
                        intCount = intCount + 1;
                        columnLength = Convert.ToInt64(columnLen);
                        objVarintParams.m_intFirstVarint = columnLength;
                        objVarintParams.VarintValue = columnLength;
                        objVarintParams.m_intCount = 0;
                        objVarintParams.m_strBitString = null;
                        if (columnLength > 128)
                        {
                            objSQLiteRecord.getVarintValue(objVarintParams, p_objPageParams);
                            p_intTotalBytes = p_intTotalBytes - 1;
                        }
                        else if (intCount == p_objVarRecordDataInfo.m_intFirstColumnLength)
                        {
                            /* to handle scenario of single data in first column*/
                            if (blnConditionFlag)
                            {
                                flag = true;
                            }
                        }
                        p_objVarRecordDataInfo.m_ColumnLengthList.Add(objVarintParams.VarintValue);
                        blnConditionFlag = false;
                    }
                    // Once set, the flag is never cleared, so the one-byte first-column case above
                    // also counts as success.
                    if ((p_objVarRecordDataInfo.m_NoOfColumns == p_objVarRecordDataInfo.m_ColumnLengthList.Count) && p_intTotalBytes < 0)
                    {
                        flag = true;
                    }


                }
                else
                {
                    // Reads types from the candidate while its data bytes last, then from the
                    // overflow chain, where each page's first 4 bytes are skipped and a one-byte
                    // type other than the first-column case rejects the candidate.
                    while (p_objVarRecordDataInfo.m_NoOfColumns != p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                    {
                        if (p_intTotalBytes > 0)
                        {
                            columnLen = p_objPageParams.m_objPageData[p_objPageParams.m_intPageStartIndex = p_objPageParams.m_intPageStartIndex + 1];
                            intCount = intCount + 1;
                            columnLength = Convert.ToInt64(columnLen);
                            objVarintParams.m_intFirstVarint = columnLength;
                            objVarintParams.VarintValue = columnLength;
                            objVarintParams.m_intCount = 0;
                            objVarintParams.m_strBitString = null;
                            if (columnLength > 128)
                            {
                                objSQLiteRecord.getVarintValue(objVarintParams, p_objPageParams);
                                p_intTotalBytes = p_intTotalBytes - 1;
                            }
                            else if (intCount == p_objVarRecordDataInfo.m_intFirstColumnLength)
                            {
                                /* to handle scenario of single data in first column*/
                                if (blnConditionFlag)
                                {
                                    flag = true;
                                }
                            }
                            p_objVarRecordDataInfo.m_ColumnLengthList.Add(objVarintParams.VarintValue);
                            blnConditionFlag = false;
                        }
                        else
                        {
                            int intPageNo = p_objVarRecordDataInfo.m_intOverFlowPageNo;
                            int intIndx = 0;
                            int intContLen = p_objVarRecordDataInfo.m_OverFlowPageData.Length;
                            byte[] OvrflowPageData = p_objVarRecordDataInfo.m_OverFlowPageData;

                            while (intPageNo != 0 || p_objVarRecordDataInfo.m_NoOfColumns != p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                            {
                                // The return becomes the page number for the next call; the loop
                                // runs while it is non-zero or entries are still missing.
                                intPageNo = objSQLiteRecord.getOverFlowPageData(intPageNo, m_iPageSize, ref OvrflowPageData);
                                intIndx = intIndx + 4;
                                if (intContLen > 0)
                                {
                                    columnLen = OvrflowPageData[intIndx = intIndx + 1];
                                    intCount = intCount + 1;
                                    columnLength = Convert.ToInt64(columnLen);
                                    objVarintParams.m_intFirstVarint = columnLength;
                                    objVarintParams.VarintValue = columnLength;
                                    objVarintParams.m_intCount = 0;
                                    objVarintParams.m_strBitString = null;
                                    if (columnLength > 128)
                                    {
                                        objSQLiteRecord.getVarintValue(objVarintParams, p_objPageParams);
                                        intContLen = intContLen - 1;
                                    }
                                    else if (intCount == p_objVarRecordDataInfo.m_intFirstColumnLength && blnConditionFlag)
                                    {
                                        /* to handle scenario of single data in first column*/
                                        flag = true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                    p_objVarRecordDataInfo.m_ColumnLengthList.Add(objVarintParams.VarintValue);
                                    blnConditionFlag = false;

                                }
                            }
                        }
                    }
                    if (p_objVarRecordDataInfo.m_NoOfColumns == p_objVarRecordDataInfo.m_ColumnLengthList.Count)
                    {
                        flag = true;
                    }
                }

            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ParseRecordData", ex);
            }
            SQLiteLog.Instance.LogDebug("OUT: Fun ReadColumnMetaData() ");
            return (flag);

        }

        private bool ReadDataOfColumn(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo, ref SQLiteJournalRecord p_objSQLiteRecord)
        {
            // Turns serial types into column values. Without overflow it works from the
            // candidate's end backwards, taking each column's bytes off the tail; with overflow it
            // works forwards and follows the overflow chain when a value runs past the bytes in
            // hand. Any exception gives false.
            bool flag = false;
            
            int x = -1;
            try
            {
			
				if (!objVarRecordDataInfo.IsOverFlowPage)
				{
					int length = p_objPageParams.m_objPageData.Length;   
					// One slot more than the types; slot 0 is left for the first column in the
					// FirstColumnLen case.
					p_objSQLiteRecord.m_ColumnList = new FileItems.Column[objVarRecordDataInfo.m_ColumnLengthList.Count + 1];
					for (int i = objVarRecordDataInfo.m_ColumnLengthList.Count; i > 0; i--)
					{
						if (!m_objStopScanFlag)
						{
							x++;
                            p_objSQLiteRecord.m_ColumnList[i] = new FileItems.Column();
                            p_objSQLiteRecord.m_ColumnList[i].m_bIsOverFlowPage = false;
							int iColumnLen = Convert.ToInt32(objVarRecordDataInfo.m_ColumnLengthList[i-1]);

							// iColumnDataLen, from getColumnLength, is how many bytes are taken
							// off the tail for this column.
							int iColumnDataLen = p_objSQLiteRecord.getColumnLength(iColumnLen);
                            
                            // A column that would leave exactly three bytes before it rejects the
                            // candidate.
                            if (length - iColumnDataLen == 3)
                            {
                                    return false;                             
                            }
                            // A 20-byte candidate whose last two columns take 3 and then 5 bytes
                            // yields bytes 17 to 19, then 12 to 16, leaving 12; the stored indices
                            // add the record's file offset.
                            p_objSQLiteRecord.m_ColumnList[i].m_iColumnStartIndex = Convert.ToUInt64(length - iColumnDataLen) + p_objSQLiteRecord.m_iRecordStartOffset;
                            p_objSQLiteRecord.m_ColumnList[i].m_iColumnEndIndex = Convert.ToUInt64(length - 1) + p_objSQLiteRecord.m_iRecordStartOffset;
							byte[] p_objReadUserData = p_objSQLiteRecord.GetRange(length - iColumnDataLen, length - 1, p_objPageParams.m_objPageData);
							string strReadData = ReadDataBasedOnSerialtype(iColumnLen, p_objReadUserData, m_iEncodingType, objVarRecordDataInfo);
                            p_objSQLiteRecord.m_ColumnList[i].m_strColumnValue = strReadData;
							length = length - iColumnDataLen;
                            
						}						
					}

					// The first column is whatever lies between the end of the serial types and
					// the last column taken off the tail, and its byte count is passed as if it
					// were the serial type: 4 leftover bytes decode as a 32-bit integer.
					if (objVarRecordDataInfo.RecordHeaderStart.Equals(IDatabaseFile.RecordHeader.FirstColumnLen))
					{
						// Undoes the decrement made in ReadRecordFrmFirstClmnLeng.
						objVarRecordDataInfo.m_NoOfColumns = objVarRecordDataInfo.m_NoOfColumns + 1;
						x++;
                        p_objSQLiteRecord.m_ColumnList[0] = new FileItems.Column();
                        p_objSQLiteRecord.m_ColumnList[0].m_bIsOverFlowPage = false;
                        p_objSQLiteRecord.m_ColumnList[0].m_iColumnStartIndex = p_objPageParams.m_intPageStartIndex + 1;
                        p_objSQLiteRecord.m_ColumnList[0].m_iColumnEndIndex = Convert.ToUInt64(length -1);
                        byte[] p_objReadUserData = p_objSQLiteRecord.GetRange(Convert.ToInt32(p_objPageParams.m_intPageStartIndex + 1), length - 1, p_objPageParams.m_objPageData);
						int iColumnLen = p_objReadUserData.Length;
						string strReadData = ReadDataBasedOnSerialtype(iColumnLen, p_objReadUserData, m_iEncodingType, objVarRecordDataInfo);
                        p_objSQLiteRecord.m_ColumnList[0].m_strColumnValue = strReadData;
						objVarRecordDataInfo.m_ColumnDataList.Reverse();
						x++;
					}
					// The array is one longer than the type list; in the first-column case the
					// count was lowered by one before the types were read and raised again above,
					// so the two agree.
					if (p_objSQLiteRecord.m_ColumnList.Length.Equals(objVarRecordDataInfo.m_NoOfColumns))
					{
						flag = true;
					}
                    return flag;
				}
				// length3 counts the bytes left in the current buffer after the serial types.
				int intStartIndex = Convert.ToInt32(p_objPageParams.m_intPageStartIndex);
				int length3 = p_objPageParams.m_objPageData.Length - (int)p_objPageParams.m_intPageStartIndex - 1;
				int intOverFLowpage = objVarRecordDataInfo.m_intOverFlowPageNo;
                p_objSQLiteRecord.m_ColumnList = new FileItems.Column[objVarRecordDataInfo.m_ColumnLengthList.Count];
                
				for (int i = 0; i < objVarRecordDataInfo.m_ColumnLengthList.Count; i++)
				{
					if (!(this.m_objStopScanFlag))
					{
                        p_objSQLiteRecord.m_ColumnList[++x] = new FileItems.Column();
						int iColumnLen = Convert.ToInt32(objVarRecordDataInfo.m_ColumnLengthList[i]);
                        int iColumnDataLen = p_objSQLiteRecord.getColumnLength(iColumnLen);                        
						int intStartOffset = intStartIndex + 1;
						
						intStartIndex = (intStartOffset + iColumnDataLen) - 1;
						// The value runs past this buffer: the part in hand goes to a memory
						// stream and the rest comes from the overflow chain.
						if (((intStartIndex - intStartOffset) >= length3))						
						{						
							int p_intBytesRead = 0;
							int intEndIndex = 0;
							intEndIndex = (length3 + intStartOffset) - 1;
							MemoryStream objMemoryStream = new MemoryStream();
							
							p_objSQLiteRecord.m_ColumnList[x].m_iColumnStartIndex =Convert.ToUInt64( intStartOffset);
							byte[] p_objReadUserData = p_objSQLiteRecord.GetRange(intStartOffset, intEndIndex, p_objPageParams.m_objPageData);
							if (p_objReadUserData != null)
                            {
                                p_intBytesRead = iColumnDataLen - length3;
								objMemoryStream.Write(p_objReadUserData, 0, p_objReadUserData.Length);
								length3 = length3 - p_objReadUserData.Length;
                                p_objSQLiteRecord.m_ColumnList[x].m_iColumnEndIndex = Convert.ToUInt64( intEndIndex);
                                p_objSQLiteRecord.m_ColumnList[x].m_iColumnPaylodIndex = Convert.ToUInt64(intEndIndex);
                                p_objReadUserData = null;
                            }
                            else
                            {
                                p_intBytesRead = iColumnDataLen;
                            }
							// The parameters' buffer is replaced by the overflow page, so after
							// this the caller's parameters no longer hold the candidate bytes.
							p_objPageParams.m_objPageData = null;
							intStartIndex = 0;							
							
							intOverFLowpage = p_objSQLiteRecord.getOverFlowPageData(intOverFLowpage, m_iPageSize, ref p_objPageParams.m_objPageData);
							// Each overflow page's first 4 bytes are skipped before the value
							// continues.
							intStartIndex = intStartIndex + 4;
							intStartOffset = intStartIndex;
							intStartIndex = (intStartIndex + iColumnDataLen) - 1;
							
							if (p_intBytesRead == iColumnDataLen)
							{								
                                p_objSQLiteRecord.m_ColumnList[x].m_iColumnStartIndex =Convert.ToUInt64(intStartOffset);
                                p_objSQLiteRecord.m_ColumnList[x].m_iColumnEndIndex =Convert.ToUInt64(intStartIndex) -1;                                
								p_objReadUserData = p_objSQLiteRecord.GetRange(intStartOffset, intStartIndex - 1, p_objPageParams.m_objPageData);
							}
							else
							{
								
								int z = 0;
                                // Copies from successive overflow pages until the value's missing
                                // bytes are read or a stop is issued.
                                while (p_intBytesRead > 0 && (!m_objStopScanFlag))
								{
                                    if (p_intBytesRead < p_objPageParams.m_objPageData.Length)
                                    {
                                        z = (intStartOffset + p_intBytesRead);
                                        p_objSQLiteRecord.m_ColumnList[x].m_iColumnStartIndex = Convert.ToUInt64(intStartOffset);
                                        p_objSQLiteRecord.m_ColumnList[x].m_iColumnEndIndex = Convert.ToUInt64(z) - 1;
                                        p_objReadUserData = p_objSQLiteRecord.GetRange(intStartOffset, z - 1, p_objPageParams.m_objPageData);
                                        
                                        objMemoryStream.Write(p_objReadUserData, 0, p_objReadUserData.Length);

                                        p_objReadUserData = null;
                                        
                                        p_objReadUserData = objMemoryStream.ToArray();
                                        length3 = length3 + (p_objPageParams.m_objPageData.Length - z);
                                        intStartIndex = z - 1;
                                        objMemoryStream.Close();
                                        objMemoryStream.Dispose();
                                        p_intBytesRead = 0;
                                    }
                                    else
                                    {
                                        p_objSQLiteRecord.m_ColumnList[x].m_iColumnStartIndex = Convert.ToUInt64(intStartOffset);
                                        p_objSQLiteRecord.m_ColumnList[x].m_iColumnEndIndex = Convert.ToUInt64(p_objPageParams.m_objPageData.Length - 1);
                                        p_objReadUserData = p_objSQLiteRecord.GetRange(intStartOffset, p_objPageParams.m_objPageData.Length - 1, p_objPageParams.m_objPageData);
                                        objMemoryStream.Write(p_objReadUserData, 0, p_objReadUserData.Length);
                                        p_intBytesRead = p_intBytesRead - p_objReadUserData.Length;
                                        p_objPageParams.m_objPageData = null;
                                        intStartIndex = 0 ;
                                        
                                        if (p_intBytesRead > 0)
                                        {
                                            intOverFLowpage = p_objSQLiteRecord.getOverFlowPageData(intOverFLowpage, m_iPageSize, ref p_objPageParams.m_objPageData);
                                            intStartIndex = intStartIndex + 4;
                                            intStartOffset = intStartIndex;
                                            intStartIndex = (intStartIndex + iColumnDataLen) - 1;
                                        }
									}
                                }
							}
							
							string strReadData = ReadDataBasedOnSerialtype(iColumnLen, p_objReadUserData, m_iEncodingType, objVarRecordDataInfo);
                            p_objSQLiteRecord.m_ColumnList[x].m_strColumnValue = strReadData;


						}
						else
						{
							// The whole value lies in the buffer and is taken directly.
							byte[] p_objReadUserData = p_objSQLiteRecord.GetRange(intStartOffset, intStartIndex, p_objPageParams.m_objPageData);
							length3 = length3 - p_objReadUserData.Length;
							string strReadData = ReadDataBasedOnSerialtype(iColumnLen, p_objReadUserData, m_iEncodingType, objVarRecordDataInfo);
                            p_objSQLiteRecord.m_ColumnList[x].m_strColumnValue = strReadData;


						}

					}
					else
					{
						break;
					}

				}
				if (objVarRecordDataInfo.m_ColumnDataList.Count.Equals(objVarRecordDataInfo.m_NoOfColumns))
				{
					flag = true;
				}	
				                
            }
            catch (Exception)
            {
            }
            return (flag);
        }



        /// <summary>
        /// Gives the serial type SQLite stores for data of a declared type: text types 2n + 13,
        /// blob types 2n + 12, so 5 bytes give 23 as text and 22 as blob. Other types return false
        /// and leave f_length unchanged.
        /// </summary>
        static bool ChangeLengthForSerialType(byte[] data, string f_dataType, ref int f_length)
        {
            if (f_dataType.ToUpper() == "CHAR" || f_dataType.ToUpper() == "varchar(MAX)" || f_dataType.ToUpper() == "VARCHAR" || f_dataType.ToUpper() == "NVARCHAR" || f_dataType.ToUpper() == "NTEXT" || f_dataType.ToUpper() == "VARCHAR2" || f_dataType.ToUpper() == "NVARCHAR2" || f_dataType.ToUpper() == "NCHAR" || f_dataType.ToUpper() == "TEXT")
            {
                f_length = data.Length * 2 + 13;
                return true;
            }

            if (f_dataType.ToUpper() == "BINARY" || f_dataType.ToUpper() == "BLOB" || f_dataType.ToUpper() == "VARBINARY(max)" || f_dataType.ToUpper() == "IMAGE" || f_dataType.ToUpper() == "PICTURE" || f_dataType.ToUpper() == "BLOB_TEXT" || f_dataType.ToUpper() == "PHOTO")
            {
                f_length = data.Length * 2 + 12;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Renders one value as text by SQLite serial type: 0 is the &lt;Null&gt; marker, 1 to 6
        /// big-endian signed integers, 7 a big-endian double, 8 and 9 the constants 0 and 1, even
        /// types from 12 quoted hex, odd types from 13 decoded text. Types 10 and 11 give null.
        /// </summary>
        private string ReadDataBasedOnSerialtype(long f_intLen, byte[] f_objData, int p_objEncodingType, VarintJournalRecordDataInfo p_objVariantRecordInfo)
        {
            string actualValue = null;
            try
            {
                switch (f_intLen)
                {
                    case 0:
                        {
                            // The marker ParseRecordData(SQLiteJournalRecord) treats as an empty
                            // column.
                            actualValue = "<Null>";
                            break;
                        }
                    case 1:
                        {
                            actualValue = ((sbyte)f_objData[0]).ToString();
                            break;
                        }
                    case 2:
                        {
                            // Array.Reverse changes the caller's array in place, turning
                            // big-endian bytes into the order BitConverter reads.
                            Array.Reverse(f_objData);
                            actualValue = BitConverter.ToInt16(f_objData, 0).ToString();
                            break;
                        }
                    case 3:
                        {
                            string valerr = null;
                            try
                            {
                                // Builds a 24-bit binary string from the three bytes, each padded
                                // to 8 digits.
                                foreach (byte value in f_objData)
                                {
                                    string valer = Convert.ToString(value, 2);
                                    if (valer.Length < 8)
                                    {
                                        int len = valer.Length;
                                        for (int i = 0; i < (8 - len); i++)
                                        {
                                            valer = "0" + valer;
                                        }
                                    }
                                    valerr = valerr + valer;
                                }
                            }
                            catch (Exception ex)
                            {
                                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadDataBasedOnSerialtype()", ex);
                            }
                            // Shifting left and then right by 8 sign-extends the 24-bit value: FF
                            // FF FE gives 0xFFFFFE, then 0xFFFFFE00, then -2.
                            actualValue = ((Convert.ToInt32(valerr, 2) << 8) >> 8).ToString();
                            break;
                        }
                    case 4:
                        {
                            Array.Reverse(f_objData);
                            actualValue = BitConverter.ToInt32(f_objData, 0).ToString();
                            break;
                        }
                    case 5:
                        {
                            string valerr = null;
                            try
                            {
                                foreach (byte value in f_objData)
                                {
                                    string valer = Convert.ToString(value, 2);
                                    if (valer.Length < 8)
                                    {
                                        int len = valer.Length;
                                        for (int i = 0; i < (8 - len); i++)
                                        {
                                            valer = "0" + valer;
                                        }
                                    }
                                    valerr = valerr + valer;
                                }
                            }
                            catch (Exception ex)
                            {
                                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadDataBasedOnSerialtype()", ex);
                            }
                            // The same for 48 bits in a 64-bit value, shifting by 16.
                            actualValue = ((Convert.ToInt64(valerr, 2) << 16) >> 16).ToString();
                            break;
                        }
                    case 6:
                        {
                            Array.Reverse(f_objData);
                            actualValue = BitConverter.ToInt64(f_objData, 0).ToString();
                            break;
                        }
                    case 7:
                        {
                            Array.Reverse(f_objData);
                            // ToString uses the current culture, so the decimal separator follows
                            // the machine's settings.
                            actualValue = BitConverter.ToDouble(f_objData, 0).ToString();
                            break;
                        }
                    case 8:
                        {
                            actualValue = "0";
                            break;
                        }
                    case 9:
                        {
                            actualValue = "1";
                            break;
                        }
                    case 12:
                        {
                            // Type 12 is a zero-length blob shown as two quotes; 12 is not above
                            // 12, so the block below leaves it.
                            actualValue = "''";
                            break;
                        }
                    case 13:
                        {
                            actualValue = string.Empty;
                            break;
                        }

                    default:
                        {
                            break;
                        }
                }
                // Above 12 the parity decides: even is a blob, odd is text.
                if ((f_intLen > 12))
                {
                    if ((f_intLen % 2) == 0)
                    {
                        // BitConverter.ToString gives hyphenated hex such as 01-AB, then wrapped
                        // in single quotes.
                        actualValue = BitConverter.ToString(f_objData);
                        actualValue = "'" + actualValue + "'";
                        
                    }
                    else if (f_intLen != 13)
                    {
                        try
                        {
                            // 1, 2 and 3 are SQLite's codes for UTF-8, UTF-16 little-endian and
                            // UTF-16 big-endian.
                            switch (p_objEncodingType)
                            {
                                // -1: no database header was read; SQLite's default, UTF-8, is taken.
                                case -1:
                                case 1:
                                    {
                                        actualValue = Encoding.UTF8.GetString(f_objData);
                                        break;
                                    }
                                case 2:
                                    {
                                        actualValue = Encoding.Unicode.GetString(f_objData);
                                        break;
                                    }
                                case 3:
                                    {
                                        actualValue = Encoding.BigEndianUnicode.GetString(f_objData);
                                        break;
                                    }
                            }
                            // Single quotes are doubled as in an SQL string literal.
                            if (actualValue.Contains("'"))
                            {
                                actualValue = actualValue.Replace("'", "''");
                            }
                        }
                        catch (Exception ex)
                        {
                            SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadDataBasedOnSerialtype()", ex);
                        }
                        // NUL characters at either end are removed.
                        actualValue = actualValue.Trim(new char[] { '\0' });
                    }
                }

            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ReadDataBasedOnSerialtype()", ex);
            }
            return actualValue;
        }

             

        /// <summary>
        /// Reads the candidate's last 4 bytes from the file as a big-endian page number and reports
        /// an overflow page when a full page can be read at (number - 1) times the page size in the
        /// journal: page 3 with 1024-byte pages is looked for at 2048. Only whether those bytes
        /// exist is checked, not what they hold.
        /// </summary>
        private bool CheckOverFlowPageExist(JournalPageParams p_objPageParams, VarintJournalRecordDataInfo objVarRecordDataInfo)
        {
            bool flag = false;
            ulong offset = p_objPageParams.m_intPageStartIndex + ((ulong)p_objPageParams.m_objPageData.Length) - 4;
            
            byte[] VarOverFlowPageNo = readData(offset, 4);
            Array.Reverse(VarOverFlowPageNo);
            int pageno = BitConverter.ToInt32(VarOverFlowPageNo, 0);

            // A number of 0 or below gives a negative product; cast to ulong it lies past any
            // file, so readData returns null and the check fails.
            ulong iOverFlowPageOffset = (ulong)((pageno - 1) * this.m_iPageSize);
            byte[] pageData = readData(iOverFlowPageOffset, m_iPageSize);
            if ((pageData != null) && (pageData.Length == m_iPageSize))
            {
                // The flag and number tell ReadColumnMetaData and ReadDataOfColumn to leave out
                // the last 4 bytes and follow the chain.
                objVarRecordDataInfo.IsOverFlowPage = true;
                objVarRecordDataInfo.m_intOverFlowPageNo = pageno;
                flag = true;
            }
            else return false;
            return (flag);
        }

        /// <summary>
        /// Scans the block for the two-byte pattern or a zero pair followed by a big-endian length
        /// above 4 and no larger than the block, adding each such index once: 00 00 00 1E at index
        /// 8 adds 8, for length 30, and the scan resumes at index 12.
        /// </summary>
        private void SearchOffsetInFreeBlock(byte[] FreeBlockData, byte[] p_objSearchPattern, ref ArrayList OffsetList)
        {
            byte[] intNextOffsetQuery = new byte[] { 0, 0 };
            SQLiteJournalRecord objRecords = new SQLiteJournalRecord(m_strFilePath);
            try
            {
                // The pattern array is reversed in place, so the caller's array is left in the
                // opposite byte order.
                Array.Reverse(p_objSearchPattern);
                for (int i = 0; i < FreeBlockData.Length; i++)
                {
                    if (!m_objStopScanFlag)
                    {
                        // A match test at the last byte reads past the array; the exception ends
                        // the scan with the indices found so far.
                        if ((FreeBlockData[i] == p_objSearchPattern[0] && FreeBlockData[i + 1] == p_objSearchPattern[1]) || (FreeBlockData[i] == intNextOffsetQuery[0] && FreeBlockData[i + 1] == intNextOffsetQuery[1]))
                        {
                            byte[] value = objRecords.GetRange(i + 2, i + 3, FreeBlockData);
                            Array.Reverse(value);
                            int len = BitConverter.ToInt16(value, 0);
                            if (len != 0 && len > 4 && len <= FreeBlockData.Length && (!OffsetList.Contains(i)))
                            {
                                OffsetList.Add(i);
                                i = i + 3;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "SearchOffsetInFreeBlock", ex);
            }
        }

        /// <summary>
        /// Adds index and returns true as soon as any listed offset is at least 4 away from it; an
        /// empty list, or one whose entries all lie within 3, returns false.
        /// </summary>
        private bool IsValidDifferenceBetOffset(ArrayList OffsetList, int index)
        {
            bool flag = true;
            try
            {
                for (int i = 0; i < OffsetList.Count; i++)
                {
                    if (Math.Abs((int)OffsetList[i] - index) >= 4)
                    {
                        OffsetList.Add(index);
                        return true;
                    }
                }
                flag = false;
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "IsValidDifferenceBetOffset", ex);
            }
            return flag;
        }


        /// <summary>
        /// True when every column is empty or the &lt;Null&gt; marker, which
        /// AssignColumnDataToRecord takes as a securely deleted record; a record with no columns
        /// also gives true.
        /// </summary>
        private bool ParseRecordData(SQLiteJournalRecord f_objRecord)
        {
            bool flag = true;
            try
            {
                for (int i = 0; i < f_objRecord.m_ColumnList.Length; i++)
                {
                    if (!(string.IsNullOrEmpty(f_objRecord.m_ColumnList[i].m_strColumnValue) || (f_objRecord.m_ColumnList[i].m_strColumnValue == "<Null>")))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "ParseRecordData", ex);
            }
            return flag;
        }

        #region "Assign Column data to records"
        /// <summary>
        /// Finishes a record: gives it an ID under the table when it has none, names its columns
        /// Column_1 upward with fresh IDs, settles its kind, updates the table's counters and
        /// raises eRecordFound for a record that just got its ID. Returns 1 when it raised the
        /// event, else 0.
        /// </summary>
        private int AssignColumnDataToRecord(DatabaseTable p_objTbl, SQLiteJournalRecord f_objRecord, ArrayList f_objIntClmn)
        {
            int count = 0;
            int clm_no = 0;
            bool isValidRec = false;
            bool recordFound = false;
            int clm_Counter = 0;
            try
            {                
                if (f_objRecord.m_objRecordID == null)
                {
                    f_objRecord.m_objRecordID = new FileItems.RecordID(System.Guid.NewGuid().ToString(), p_objTbl.m_ObjTableID);
                    // Only a record without an ID is raised, so passing the same record twice
                    // raises it once.
                    recordFound = true;
                }
                for (int ct = 0; ct < f_objRecord.m_ColumnList.Length; ct++)
                {
                    f_objRecord.m_ColumnList[ct].m_objColumnID = new FileItems.ColumnID(System.Guid.NewGuid().ToString(), f_objRecord.m_objRecordID);
                    // Column names come from position alone and are rebuilt on each call.
                    f_objRecord.m_ColumnList[ct].m_strColumnName = "Column_" + (++clm_Counter);
                    try
                    {
                        string strColumnValue = f_objRecord.m_ColumnList[ct].m_strColumnValue;
                        clm_no++;
                        if (f_objIntClmn != null)
                        {
                            // Columns listed by 1-based number have decimal values rounded with
                            // Math.Round, which rounds halves to even: 2.6 becomes 3 and 2.5
                            // becomes 2.
                            if (f_objIntClmn.Contains(clm_no))
                            {
                                if (strColumnValue.Contains("."))
                                {
                                    double res = 0.0;
                                    try
                                    {
                                        res = Convert.ToDouble(strColumnValue);
                                    }
                                    catch (Exception ex)
                                    {
                                        SQLiteLog.Instance.LogError(this.CLASS_NAME, "AssignColumnDataToRecord", ex);
                                    }
                                    int Integer = (int)Math.Round(res);
                                    f_objRecord.m_ColumnList[ct].m_strColumnValue = Integer.ToString();

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SQLiteLog.Instance.LogError(this.CLASS_NAME, "AssignColumnDataToRecord", ex);
                    }
                }
                if ((f_objRecord.m_RecordType .Equals(FileItems.RECORD_TYPE.DELETED_RECORD)))
                {
                    // A deleted record whose columns are all empty or null moves from the deleted
                    // count to the secured-deleted count and is marked as such.
                    isValidRec = this.ParseRecordData(f_objRecord);
                    if (isValidRec)
                    {
                        p_objTbl.m_uiNO_of_DeletedRecords = p_objTbl.m_uiNO_of_DeletedRecords - 1;
                        p_objTbl.m_uiNO_of_SecuredDelRecords =p_objTbl.m_uiNO_of_SecuredDelRecords + 1;
                        f_objRecord.m_RecordType = FileItems.RECORD_TYPE.SECURED_DELETED_RECORD;                        
                    }
                }
                if ((f_objRecord.m_RecordType.Equals(FileItems.RECORD_TYPE.TABLE_RECORD)))                   
                {
                    p_objTbl.m_uiNo_of_TotalRecords=p_objTbl.m_uiNo_of_TotalRecords+1;
                }
                // Records that already had an ID update the counters above but are not raised
                // again.
                if (recordFound && this.eRecordFound != null)
                {
                    f_objRecord.m_objDatabaseRecordTypes = FileItems.DatabaseRecordTypes.Record;                    
                    this.eRecordFound(f_objRecord);
                    count++;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(this.CLASS_NAME, "readTblRecords", ex);
            }
            return count;
        }
        #endregion "Assign Column data to Records"


        #region "Journal Addtional Check"
        /// <summary>
        /// Finds where the backward walk starts. If the journal's last 8 bytes equal the magic that
        /// CheckValidationOfJournalHeader compares, the 4 bytes 16 from the end are read big-endian
        /// and the start is that position plus their value plus 4; otherwise the walk starts at the
        /// end of the file. A file under 8 bytes makes the ulong subtraction wrap, the conversion
        /// throws, and -1 is returned.
        /// </summary>
        private int CheckMasterPointerExist()
        {

            byte[] intcheckBytes = null;
            ulong fileEndPointer = 0;
            int startIndex = -1;
            int pagingSizestartIdx = -1;
            try
            {
                fileEndPointer = Convert.ToUInt64(Convert.ToInt64(m_iFileSize - 8));
                intcheckBytes = readData(fileEndPointer, 8);
                if (intcheckBytes != null && BitConverter.ToString(intcheckBytes).Equals("D9-D5-05-F9-20-A1-63-D7"))
                {
                    pagingSizestartIdx = 16;
                    pagingSizestartIdx = Convert.ToInt32(m_iFileSize - Convert.ToUInt64(pagingSizestartIdx));
                    intcheckBytes = readData(Convert.ToUInt64(pagingSizestartIdx), 4);
                    // BitConverter reads in machine order, so the big-endian bytes are reversed
                    // only on a little-endian machine.
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(intcheckBytes);
                    startIndex = pagingSizestartIdx + BitConverter.ToInt32(intcheckBytes, 0);
                    startIndex = startIndex + 4;
                }
                else
                {
                    startIndex = Convert.ToInt32(m_iFileSize);
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "CheckMasterPointerExist()", ex);
            }
            return startIndex;
        }


        /// <summary>
        /// True when the header's magic matches. The page and sector sizes are taken from the
        /// header whenever they are non-zero, whether or not the magic matched.
        /// </summary>
        private bool CheckValidationOfJournalHeader(JournalDB_Header m_objJournalDB_Header)
        {
            bool result = false;
            try
            {
                if (m_objJournalDB_Header.m_iJournal_Magic == unchecked((long)0xd9d505f920a163d7))
                {
                    result = true;
                }
                if (m_objJournalDB_Header.m_iPageSize != 0)
                {
                    m_iPageSize = m_objJournalDB_Header.m_iPageSize;
                }
                if (m_objJournalDB_Header.m_iSectorSize != 0)
                {
                    m_iJournalSecSize = m_objJournalDB_Header.m_iSectorSize;
                }
            }
            catch (Exception ex)
            {
                SQLiteLog.Instance.LogError(CLASS_NAME, "CheckValidationOfJournalHeader()", ex);
            }
            return result;
        }
        #endregion
        #endregion
    }
}
