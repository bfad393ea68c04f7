/*
 * Wraps a journal file reader and re-raises its table, record, table-completion and
 * scan-completion events, with journal tables and records matched to the original database tables.
 * When the reader reports a table, its page number finds the original table that owns that data
 * page. The first journal table found for an original is given that table's name and columns and
 * reported. Every journal table ID is then mapped to its original, so records read later through
 * getTableRecords can take column names from it. Records raised while scanJournal runs are
 * dropped. Completed tables are collected by ID and reported again, with their final counts, just
 * before the scan-complete event.
 */
using SQLite_JournalFileReader;
using FileItems;
using Forensic.FileReader;
using Forensic.FileCommon;
using System.Collections.Generic;

namespace SQLiteReader
{
    public class JournalReaderMapper
    {
        #region Declaration Section

        #region Local Members
        /// <summary>
        /// Created in the constructor; every event it raises is handled by a method of this class.
        /// </summary>
        private SQLite_JournalFileReader.SQLite_JournalFileReader m_objJournalReader;
        /// <summary>
        /// Maps a journal table ID to its original database table and is filled only by the
        /// table-found handler. A repeated ID makes Add throw, which is logged, so the first
        /// mapping stays.
        /// </summary>
        private Dictionary<string, DatabaseTable> m_objTableMap;
        /// <summary>
        /// IDs of original tables that already have a reported journal table, so later journal
        /// tables for the same original are not renamed or reported.
        /// </summary>
        private List<string> m_objJournalTablesList;
        /// <summary>
        /// Completed tables keyed by journal table ID. The first completion stores the table, and
        /// later ones only copy their record counts onto the stored entry.
        /// </summary>
        private Dictionary<string, DatabaseTable> m_objUpdatedJournalList;
        /// <summary>
        /// The database's own tables, searched by data page number to find which one a journal
        /// table belongs to.
        /// </summary>
        private Dictionary<FileItems.TableID, DatabaseTable> m_objSqliteTableList;
        /// <summary>
        /// True while the journal is scanned: the records it raises then are read again, with their
        /// table's column names, when the journal table's records are read.
        /// </summary>
        private bool m_blIsScanning;
        #endregion

        #region Events and Delegates

        /// <summary>
        /// Need of making a delegate whose signature matches with the eventhandler delegate so that it can be given as target in the event
        /// when the event is being initialized
        /// </summary>        
        public delegate void JournalRecordFound(object p_Record);
        public event JournalRecordFound eJournalRecordFound;

        public delegate void JournalTableComplete(object p_Table);
        public event JournalTableComplete eJournalTableCompleted;

        public delegate void JournalTableFound(object p_Table);
        public event JournalTableFound eJournalTableFound;

        public delegate void JournalScanComplete(object p_objScanCompleteParam);
        public event JournalScanComplete eJournalScanComplete;

        #endregion

        #endregion Declaration Section  

        #region Constructor
        /// <summary>
        /// Events are subscribed here, so the reader's events are handled from the first scan or
        /// record read on.
        /// </summary>
        public JournalReaderMapper(Dictionary<FileItems.TableID, DatabaseTable> p_objTableList)
        {
            m_objJournalReader = new SQLite_JournalFileReader.SQLite_JournalFileReader();
            m_objTableMap = new Dictionary<string, DatabaseTable>();
            m_objJournalTablesList = new List<string>();
            m_objUpdatedJournalList = new Dictionary<string, DatabaseTable>();
            m_objSqliteTableList = p_objTableList;
            RegisterJournalEvent();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// If subscribing throws, the error is logged and the mapper keeps whichever handlers were
        /// already attached.
        /// </summary>
        private void RegisterJournalEvent()
        {
            try
            {
                m_objJournalReader.eGetTable +=
                new IDatabaseFile.TableFound(this.m_objJournalReader_eGetTable);
                m_objJournalReader.eRecordFound +=
                    new IDatabaseFile.RecordFound(this.m_objJournalReader_eRecordFound);
                m_objJournalReader.eScanCompleted +=
                    new ScanCompleted(this.m_objJournalReader_eScanCompleted);
                m_objJournalReader.eTableComplete +=
                    new IDatabaseFile.TableCompletion(this.m_objJournalReader_eTableComplete);
                return;
            }
            catch (System.Exception ex)
            {
                SQLiteLog.Instance.LogError("JournalReaderMapper", "RegisterJournalEvent", ex);
            }
        }

        /// <summary>
        /// For example, the first completion for ID "A" stores that table, and a second completion
        /// for "A" copies its deleted, securely deleted and total counts onto the stored table. In
        /// both cases the event passes on the table just completed. A table that is not a
        /// SQLiteJournalTable fails the cast and the exception goes back to the reader.
        /// </summary>
        private void m_objJournalReader_eTableComplete(object p_objTable)
        {
            DatabaseTable objChildTable = null;
            SQLiteJournalTable objParentTable = null;
            try
            {
                objParentTable = (SQLiteJournalTable)p_objTable;
                if (m_objUpdatedJournalList.TryGetValue(objParentTable.m_ObjTableID.m_strTableID, out objChildTable))
                {
                    objChildTable.m_uiNO_of_DeletedRecords = objParentTable.m_uiNO_of_DeletedRecords;
                    objChildTable.m_uiNO_of_SecuredDelRecords = objParentTable.m_uiNO_of_SecuredDelRecords;
                    objChildTable.m_uiNo_of_TotalRecords = objParentTable.m_uiNo_of_TotalRecords;
                }
                else
                {
                    m_objUpdatedJournalList.Add(objParentTable.m_ObjTableID.m_strTableID, objParentTable);
                }
                if (this.eJournalTableCompleted != null)
                {
                    this.eJournalTableCompleted(p_objTable);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Any exception from the reader is swallowed and null is returned, so callers must handle
        /// a null result.
        /// </summary>
        internal PageInfo getPageInfo(PageInfo p_objPageInfo)
        {
            PageInfo objPageInfo = null;
            try
            {
                objPageInfo = m_objJournalReader.getPageInfo(p_objPageInfo);
            }
            catch (System.Exception)
            {
            }
            return objPageInfo;
        }


        #endregion Private Methods

        /// <summary>
        /// The flag is reset in finally, so records read after a failed scan are still raised.
        /// </summary>
        public void scanJournal(ScanParams p_scanParams)
        {
            m_blIsScanning = true;
            try
            {
                m_objJournalReader.Scan(p_scanParams);
            }
            finally
            {
                m_blIsScanning = false;
            }
        }

        /// <summary>
        /// Records read here reach eJournalRecordFound with column names set, provided their
        /// journal table was mapped by an earlier table event.
        /// </summary>
        public void getTableRecords(FileItems.Table p_objTable, RecordParams p_ObjRecordParams)
        {
            m_objJournalReader.GetTableRecord(p_objTable, p_ObjRecordParams);
        }

        private void m_objJournalReader_eGetTable(object p_objTable)
        {
            SQLiteJournalTable objJournalTable = null;
            DatabaseTable objReportTable = null;
            try
            {
                // The journal table keeps its own table ID, which becomes the map key, so its
                // records can later be matched by it; it takes the original's name and columns.
                objJournalTable = (SQLiteJournalTable)p_objTable;
                int intpageNo = objJournalTable.m_iTablePageNo;
                // If no original table owns the page, this is null and the next line throws. The
                // exception is logged, and the journal table is then neither reported nor mapped.
                objReportTable = GetOriginalTable(intpageNo);
                // Only the first journal table for an original table is renamed and reported.
                if (!m_objJournalTablesList.Contains(objReportTable.m_ObjTableID.m_strTableID))
                {
                    objJournalTable.m_strTableName = objReportTable.m_strTableName;
                    objJournalTable.ColumnList = objReportTable.ColumnList;
                    m_objJournalTablesList.Add(objReportTable.m_ObjTableID.m_strTableID);
                    if (this.eJournalTableFound != null)
                    {
                        this.eJournalTableFound(objJournalTable);
                    }
                }

                // Runs for every journal table, including ones that were not renamed, so all of
                // their records can find the original table.
                m_objTableMap.Add(objJournalTable.m_ObjTableID.m_strTableID, objReportTable);
            }
            catch (System.Exception ex)
            {
                SQLiteLog.Instance.LogError("JournalReaderMapper", "m_objJournalReader_eGetTable", ex);
            }
        }

        /// <summary>
        /// Linear search in the dictionary's enumeration order. It returns the first table whose
        /// page list contains the page, or null if none does.
        /// </summary>
        private DatabaseTable GetOriginalTable(int p_intPageNo)
        {
            DatabaseTable objTable = null;
            try
            {
                foreach (DatabaseTable objTab in m_objSqliteTableList.Values)
                {
                    if (objTab.DataPageNumberList.Contains(p_intPageNo))
                    {
                        objTable = objTab;
                        break;
                    }

                }
                return objTable;
            }
            catch (System.Exception ex)
            {
                SQLiteLog.Instance.LogError("JournalReaderMapper", "getOriginalTableName", ex);
                return objTable;
            }
        }

        /// <summary>
        /// Completion is raised again for each collected table before the scan-complete event, so
        /// listeners have the final counts when the scan ends.
        /// </summary>
        private void m_objJournalReader_eScanCompleted(object p_objScanCompleted)
        {
            try
            {
                foreach (DatabaseTable objTable in m_objUpdatedJournalList.Values)
                {
                    if (this.eJournalTableCompleted != null)
                    {
                        this.eJournalTableCompleted(objTable);
                    }
                }

                if (this.eJournalScanComplete != null)
                {
                    this.eJournalScanComplete(p_objScanCompleted);
                }
            }
            catch (System.Exception ex)
            {
                SQLiteLog.Instance.LogError("JournalReaderMapper", "m_objJournalReader_eScanCompleted", ex);
            }
        }

        private void m_objJournalReader_eRecordFound(object p_objRecord)
        {
            DatabaseTable objDatabaseTable = null;
            try
            {
                // Records raised during Scan are dropped here; the same records are raised once
                // read through getTableRecords.
                if (m_blIsScanning)
                    return;
                Record p_objRecord1 = (Record)p_objRecord;
                // A record keeps its journal table ID; one whose table was never mapped keeps its
                // unnamed columns, but is still raised.
                m_objTableMap.TryGetValue(p_objRecord1.m_objRecordID.m_ObjTableID.m_strTableID, out objDatabaseTable);
                // With no mapped table, the record keeps its columns as read but is still tagged
                // and raised.
                if (objDatabaseTable != null)
                {
                    SetColumnNames(objDatabaseTable, ref p_objRecord1);
                }
                // Every raised record is tagged FreeList, whether or not its table was found.
                p_objRecord1.m_objDatabaseRecordTypes = DatabaseRecordTypes.FreeList;
                if (this.eJournalRecordFound != null)
                {
                    this.eJournalRecordFound(p_objRecord1);
                }
            }
            catch (System.Exception ex)
            {
                SQLiteLog.Instance.LogError("JournalReaderMapper", "m_objJournalReader_eRecordFound", ex);
            }            
        }
        /// <summary>
        /// Names are copied by position only when the column counts match exactly. A table with 3
        /// columns and a record with 4 leaves the record unchanged. Only a primary-key value of
        /// "&lt;Null&gt;" triggers the cast to SQLiteJournalRecord.
        /// </summary>
        private void SetColumnNames(DatabaseTable f_objTable, ref Record f_record)
        {
            if (f_objTable.ColumnList.Count == f_record.m_ColumnList.Length)
            {
                for (int f_loopCounter = 0; f_loopCounter < f_objTable.ColumnList.Count; f_loopCounter++)
                {
                    f_record.m_ColumnList[f_loopCounter].m_strColumnName = f_objTable.ColumnList[f_loopCounter].ToString();
                    // A NULL in the integer-primary-key column stands for the cell's rowid.
                    if (f_record.m_ColumnList[f_loopCounter].m_strColumnName == f_objTable.PrimaryKey_Clmn_name && f_record.m_ColumnList[f_loopCounter].m_strColumnValue == "<Null>")
                        f_record.m_ColumnList[f_loopCounter].m_strColumnValue = ((SQLiteJournalRecord)f_record).m_rowId.ToString();
                }
            }
        }

        /// <summary>
        /// Returns the mapped original table for a journal table ID, or null if the ID was never
        /// mapped.
        /// </summary>
        private DatabaseTable GetNewTableId(string p_TableId)
        {
            DatabaseTable objTable = null;
            try
            {
                if (m_objTableMap.ContainsKey(p_TableId))
                {
                    objTable = m_objTableMap[p_TableId];
                }

            }
            catch (System.Exception ex)
            {
                SQLiteLog.Instance.LogError("JournalReaderMapper", "GetNewTableName", ex);
            }
            return objTable;
        }

  
    }
}
