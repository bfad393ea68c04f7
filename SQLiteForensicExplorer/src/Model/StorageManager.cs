/*
 * Routes every read, write, table creation, update and delete to a StorageBusiness instance, and
 * first picks which SQLite database file the call should touch. Most methods pass an MD5 and a
 * case ID to GetDatabaseFilePath. With both empty it resolves to glb.db under m_strMasterDBPath.
 * With only a case ID it resolves to the case database named in that case's CASE_PROPERTY_INFO
 * row. With both it resolves to the per-file database listed in the case database's
 * USER_HISTORY_FILE_INFO table. That lookup caches the case row and the file row in instance
 * fields keyed by the last case ID and MD5, so calls share state without locking. Writes are
 * queued by Save and committed later by RunTransaction, and most failures are logged and
 * swallowed, so callers see null or false instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Forensic.FileCommon;
using SQLiteForensicExplorer.Common;
using Forensic.StorageFramework;
using Table_Column = Forensic.StorageFramework.Table_Column;

namespace SQLiteForensicExplorer.Model
{
    /// <summary>
    /// This class is used to hold the params for start a thread.
    /// The instance of this class will be passed as the param of  Parameterized thread.
    /// This class will be passed as the param of Read record function.
    /// </summary>
    class ThreadParams
    {
        public string FilePath;
        public SQLiteReader.DatabaseTable objDatabaseTable;
        public RecordParams objRecordParams;

        /// <summary>
        /// This is a constructor for the ThreadParam class
        /// It will initialize all the class variables
        /// </summary>
        public ThreadParams()
        {
            FilePath = string.Empty;
            objDatabaseTable = null;
            // A RecordParams is built here so objRecordParams is never null on a fresh instance,
            // while objDatabaseTable stays null until a caller assigns it.
            objRecordParams = new RecordParams();
        }
    }

    /// <summary>
    /// Description of StorageManager.
    /// </summary>
    public class StorageManager
    {
        /// <summary>
        /// Passed to LogClass as the source name of each error this class logs.
        /// </summary>
        public string CLASS_NAME = "StorageManager";
        /// <summary>
        /// Directory that holds glb.db. GetDatabaseFilePath combines it with that file name for
        /// master lookups, so it must be set before any case-ID lookup. CreateMasterDBFiles does
        /// not set it.
        /// </summary>
        public string m_strMasterDBPath;
        string m_strCaseDBPath;
        /// <summary>
        /// Key of the cached CurrentCaseDB_DT. When a different non-empty MD5 arrives, that cache
        /// is dropped.
        /// </summary>
        string m_PreviousMD5;
        /// <summary>
        /// Cached USER_HISTORY_FILE_INFO rows for m_PreviousMD5, holding that file's
        /// SourceFileDBPath, so repeated calls for the same file skip the case-database query.
        /// </summary>
        System.Data.DataTable CurrentCaseDB_DT ;
        /// <summary>
        /// Cached CASE_PROPERTY_INFO rows for m_PreviousCaseID, giving CaseDirectoryPath,
        /// CaseDatabasePath and CaseDupMD5Path. A new case ID clears it.
        /// </summary>
        System.Data.DataTable MasterDB_DT ;
        /// <summary>
        /// Key of the cached MasterDB_DT. A new non-empty case ID clears both caches.
        /// </summary>
        string m_PreviousCaseID;
        StorageBusiness m_objStorageBusiness;
        /// <summary>
        /// Chooses between file-based storage (true), where every call resolves a database path,
        /// and the MD5-keyed calls on StorageBusiness used in the else branches.
        /// </summary>
        bool IsDataBaseMode;

        public StorageManager()
        {
            m_strMasterDBPath = string.Empty;
            m_strCaseDBPath = string.Empty;
            m_PreviousMD5 = string.Empty;
            CurrentCaseDB_DT = null;
            MasterDB_DT = null;
            m_PreviousCaseID = string.Empty;
            m_objStorageBusiness = null;
            // Cases, custodians, files and tables are kept in the case's databases.
            IsDataBaseMode = true;
            // This is the only assignment of the private field shown, so an instance built here
            // passes the later null checks on m_objStorageBusiness.
            m_objStorageBusiness = new StorageBusiness();
        }

        /// <summary>
        /// DataSets keyed by file MD5. Each holds tables named after TableType values, and getTable
        /// and ReadRecords look them up by TableType.ToString().
        /// </summary>
        System.Collections.Generic.Dictionary<string, DataSet> m_mainDataset = new Dictionary<string, DataSet>();

        public string MasterDBPath = string.Empty;
        /// <summary>
        /// Case directory recorded by CreateCaseWiseDBFiles.
        /// </summary>
        public string m_strCasePath = string.Empty;

        /// <summary>
        /// this function is used to save the record or entry 
        /// it will find the table to be saved on the basis of class name
        /// the columns will be specified by the Table_Column Class
        /// </summary>
        /// <param name="p_objClass"> object of the class Reader or ReaderRecord</param>
        /// <param name="p_enumTabType">Enum of type TableName</param>
        /// <returns></returns>
        internal int Save(string p_ReaderMD5, string p_CaseID,TableType p_enumTabType, object p_objClass)
        {
            string CURRENT_METHOD = "Save";
            string strDBFilePath = string.Empty;
            bool IsDuplicateTable = false;
            bool isSuccess = false;
            int count = 0;

            try
            {
                // In database mode the record is only queued on the resolved file; nothing is
                // written until RunTransaction runs for the same MD5 and case ID.
                if (IsDataBaseMode )
                {
                    if (m_objStorageBusiness != null)
                    {
                        // Passing false keeps the MD5, so the lookup yields the normal database
                        // and not the CaseDupMD5Path one.
                        strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseID, IsDuplicateTable);

                        // If the path is null or the file does not exist, the record is dropped
                        // without any log entry.
                        if (System.IO.File.Exists(strDBFilePath))
                            isSuccess = m_objStorageBusiness.AddRecordsToTransaction(strDBFilePath, p_enumTabType, p_objClass);
                    }
                }
                else
                {
                    if (m_objStorageBusiness != null)
                    {
                        // Outside database mode, a non-empty MD5 is handed to StorageBusiness
                        // directly and no file path is resolved. Only an empty MD5 falls back to
                        // the case-database path.
                        if (!string.IsNullOrEmpty(p_ReaderMD5))
                            m_objStorageBusiness.AddRecord(p_ReaderMD5, p_enumTabType, p_objClass);
                        else
                        {
                            strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseID, IsDuplicateTable);

                            if (System.IO.File.Exists(strDBFilePath))
                                isSuccess = m_objStorageBusiness.AddRecordsToTransaction(strDBFilePath, p_enumTabType, p_objClass);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed save is silent to the
                // caller.
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
                CURRENT_METHOD = null;
                strDBFilePath = null;
            }
            return count;
        }

        /// <summary>
        /// This method is used to add a new row in the currently used Data Table
        /// </summary>
        /// <param name="p_ReaderMD5">MD5 MD5 </param>
        /// <param name="p_enumTabType">DATABASE_TABLE_TYPE enum</param>
        /// <param name="p_objClass">object of class Reader or ReaderRecord</param>
        private void addRow(string p_ReaderMD5, TableType p_enumTabType, object p_objClass)
        {
            System.Data.DataTable dataTable = null;
            System.Data.DataRow dataRow = null;
            Table_Column.RecordInfoValue objRecordInfoValue;
            Table_Column.RecordInfoPropertyValue objRecordInfoPropertyValue;
            try
            {
                //Get the currently used dataTable from DataSet
                getTable(p_ReaderMD5, p_enumTabType, out dataTable);
                // NewRow gives a row with the table's schema. If getTable found no table,
                // dataTable is null and this throws, and the catch below rethrows it.
                dataRow = dataTable.NewRow();
                // COLUMN_INFO and READER_OBJECT_INFO set no columns, so an empty row is still
                // added for them.
                switch (p_enumTabType)
                {
                    case TableType.COLUMN_INFO:
                        break;

                    case TableType.READER_OBJECT_INFO:
                        break;

                    case TableType.RECORD_INFO:

                        // The cast throws InvalidCastException if p_objClass does not match the
                        // table type. The column names must exist in the table, or the indexer
                        // throws ArgumentException.
                        objRecordInfoValue = (Table_Column.RecordInfoValue)p_objClass;
                        dataRow["RecordItem_ID"] = objRecordInfoValue.m_RecordItem_ID;
                        dataRow["RecordItem_Object"] = objRecordInfoValue.m_RecordItem_Object;
                        dataRow["RecordItem_Type"] = objRecordInfoValue.m_RecordItem_Type;
                        dataRow["Table_ID"] = objRecordInfoValue.m_TableItem_ID;
                        break;

                    case TableType.RECORD_PROPERTY_INFO:
                        objRecordInfoPropertyValue = (Table_Column.RecordInfoPropertyValue)p_objClass;

                        dataRow["RecordItem_ID"] = objRecordInfoPropertyValue.Record_ID;
                        dataRow["Table_ID"] = objRecordInfoPropertyValue.Table_ID;
                        dataRow["RecordItem_Type"] = objRecordInfoPropertyValue.Record_Type;
                        dataRow["RecordItem_Object"] = objRecordInfoPropertyValue.Record_Object;
                        dataRow["RecordItem_IsOverFlowPage"] = objRecordInfoPropertyValue.Record_IsOverFlowPage;
                        dataRow["RecordItem_PayloadEnd"] = objRecordInfoPropertyValue.Record_PayloadEnd;
                        dataRow["RecordItem_StartOffset"] = objRecordInfoPropertyValue.Record_StartOffset;
                        dataRow["RecordItem_EndOffset"] = objRecordInfoPropertyValue.Record_EndOffset;
                        break;
                }
                // The row is attached only after every column is filled, so a failed assignment
                // leaves the table unchanged.
                dataTable.Rows.Add(dataRow);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows with the original stack trace, so the caller sees where
                // the row failed.
                throw;
            }
        }

        private void getTable(string p_ReaderMD5, TableType p_enumTabType, out System.Data.DataTable P_dataTable)
        {
            System.Data.DataSet dataSet = null;
            System.Data.DataTable dataTable = null;
            try
            {
                // An unknown MD5 leaves dataSet null and the out value null; a null MD5 makes
                // TryGetValue throw ArgumentNullException.
                this.m_mainDataset.TryGetValue(p_ReaderMD5, out dataSet);

                if (dataSet != null)
                {
                    // The DataTableCollection name indexer returns null when no table has that
                    // name, so a missing table also yields null.
                    dataTable = dataSet.Tables[p_enumTabType.ToString()];
                }
                P_dataTable = dataTable;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other Save, this one inserts straight into a named table from a column-name
        /// to value map through InsertRecords, with no queued transaction.
        /// </summary>
        internal int Save(string p_ReaderMD5, string p_CaseID, string p_strTabName, Dictionary<string, string> p_objColumnValues)
        {
            string CURRENT_METHOD = "Save";
            string strDBFilePath = string.Empty;
            bool IsDuplicateTable = false;
            int rowcount = 0;
            int count = 0;

            try
            {
                if (IsDataBaseMode )
                {
                    if (m_objStorageBusiness != null)
                    {
                        strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseID, IsDuplicateTable);

                        // A missing or unresolved database file makes the insert skip silently.
                        if (System.IO.File.Exists(strDBFilePath))
                            rowcount = m_objStorageBusiness.InsertRecords(strDBFilePath, p_strTabName, p_objColumnValues);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
                CURRENT_METHOD = null;
                strDBFilePath = null;
            }
            return count;
        }

        /// <summary>
        /// The query text is passed unchanged to StorageBusiness.CreateTable. Unlike Save, there is
        /// no File.Exists check before the call.
        /// </summary>
        internal void CreateTable(string p_ReaderMD5, string p_CaseID, StringBuilder p_strQuery)
        {
            string strDBFilePath = string.Empty;
            bool IsDuplicateTable = false;

            try
            {
                if (m_objStorageBusiness != null)
                {
                    strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseID, IsDuplicateTable);
                }
                m_objStorageBusiness.CreateTable(strDBFilePath, p_strQuery);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, "CreateTable", ex);
            }
        }

        internal DataSet GetRecords(string p_ReaderMD5, string p_CaseId, TableType p_TableType, string[] fields, Filter[] p_Filter, Logical_Operator p_objLogOper)
        {
            string CURRENT_METHOD = "GetRecords";
            string strDBFilePath = string.Empty;
            bool IsDuplicateTable = false;
            DataSet objDataSet = null;

            try
            {
                // In database mode the read goes to the resolved file with the requested field
                // list. Otherwise StorageBusiness reads by MD5, and fields is not passed.
                if (IsDataBaseMode)
                {
                    strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseId, IsDuplicateTable);
                    // A missing file leaves objDataSet null, so callers must handle a null result
                    // as well as an empty one.
                    if (System.IO.File.Exists(strDBFilePath))
                        objDataSet = m_objStorageBusiness.ReadRecords(strDBFilePath, p_TableType, fields, p_Filter, p_objLogOper);
                }
                else
                {
                    objDataSet = m_objStorageBusiness.ReadRecords(p_ReaderMD5, p_TableType, p_Filter, p_objLogOper);
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            return objDataSet;
        }


        /// <summary>
        /// Filters the in-memory table for p_ReaderMD5 into a fresh DataSet. Each filter's Operator
        /// is ignored and every condition is an equality.
        /// </summary>
        private DataSet ReadRecords(string p_ReaderMD5, TableType p_TableType, Filter[] p_Filter)
        {
            DataRow[] arrDataRow = null;
            System.Data.DataSet objDataSet = null;

            this.m_mainDataset.TryGetValue(p_ReaderMD5, out objDataSet);

            // An MD5 with no entry leaves objDataSet null, and this line then throws
            // NullReferenceException to the caller, since the method has no catch.
            System.Data.DataTable objDataTable = objDataSet.Tables[p_TableType.ToString()];
            System.Data.DataTable dt = null;
            // Clone copies only the schema, so the result rows are copies and editing them does
            // not change the cached table.
            dt = objDataTable.Clone();
            string filterQuery = string.Empty;

            for (int i = 0; i < p_Filter.Length; i++)
            {
                // Single quotes in values are doubled for the DataTable.Select syntax. For
                // example, filters Table_ID=3 and RecordItem_Type=O'K build "Table_ID='3' and
                // RecordItem_Type='O''K'".
                filterQuery += p_Filter[i].FieldName + "='" + p_Filter[i].Value.ToString().Replace("'", "''") + "'";
                if (i < p_Filter.Length - 1)
                    filterQuery += " and ";
            }

            // An empty filter array leaves filterQuery empty, and Select("") returns every row.
            arrDataRow = objDataTable.Select(filterQuery);

            for (int j = 0; j < arrDataRow.Length; j++)
            {
                DataRow dr = arrDataRow[j];
                dt.ImportRow(dr);
            }

            // The result DataSet holds just this one table, still named after the TableType, so
            // callers can read Tables[0].
            objDataSet = new System.Data.DataSet();
            objDataSet.Tables.Add(dt);
            return objDataSet;
        }

  
        internal DataSet GetFilterDS(string p_ReaderMD5, string p_CaseID, TableType p_objTableType, Filter[] p_objFilter)
        {
            DataSet objDataSet = null;
            string strDBFilePath = null;
            bool IsDuplicateTable = false;

            try
            {
                if (m_objStorageBusiness == null)
                {
                    // Throwing here routes the null case into the catch, so it is logged and null
                    // is returned.
                    throw new Exception("StorageBusiness object is null.");
                }

                strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseID, IsDuplicateTable);

                // Filtering is done by StorageBusiness on the resolved file. A missing file gives
                // a null result.
                if (System.IO.File.Exists(strDBFilePath))
                    objDataSet = m_objStorageBusiness.GetFilteredTable(strDBFilePath, p_objTableType, p_objFilter);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.CLASS_NAME, "GetFilterDS", ex);
            }

            return objDataSet;
        }

        /// <summary>
        /// Resolves the database file for an MD5 and case ID pair, using the cached case and file
        /// rows when the keys match. It returns null when no branch applies or a lookup fails.
        /// </summary>
        private string GetDatabaseFilePath(string p_ReaderMD5, string p_CaseID, bool IsDuplicateTable)
        {
            string METHOD_NAME = "GetDatabaseFilePath";
            string strDBPath = null;
            string strReaderDBName = null;
            string strCaseDirPath = null;
            string strReaderFileDBName = null;

            DataSet MasterDS = null;

            try
            {
                // For the duplicate table the MD5 is dropped, which forces the case-only branch
                // below and makes it read CaseDupMD5Path.
                if (IsDuplicateTable)
                    p_ReaderMD5 = string.Empty;

                // A new case ID invalidates both caches. m_PreviousMD5 is updated here too, so the
                // MD5 check below does not clear the same cache a second time. An empty case ID
                // keeps the caches.
                if (!string.IsNullOrEmpty(p_CaseID) && p_CaseID != m_PreviousCaseID)
                {
                    MasterDB_DT = null;
                    m_PreviousCaseID = p_CaseID;
                    CurrentCaseDB_DT = null;
                    m_PreviousMD5 = p_ReaderMD5;
                }

                // A different MD5 within the same case drops only the file cache. The case row
                // stays valid.
                if (!string.IsNullOrEmpty(p_ReaderMD5) && p_ReaderMD5 != m_PreviousMD5)
                {
                    CurrentCaseDB_DT = null;
                    m_PreviousMD5 = p_ReaderMD5;
                }

                // Case ID only: resolves to the case database, or to its duplicate-MD5 database.
                if (string.IsNullOrEmpty(p_ReaderMD5) && !string.IsNullOrEmpty(p_CaseID))
                {
                    // The master database is queried only when nothing is cached, using CaseID =
                    // p_CaseID against CASE_PROPERTY_INFO in glb.db.
                    if (MasterDB_DT == null || MasterDB_DT.Rows.Count == 0)
                    {
                        Filter filter = new Filter();
                        filter.FieldName = "CaseID";
                        filter.Operator = Operator.Equal_To;
                        filter.Value = p_CaseID;

                        MasterDS = m_objStorageBusiness.GetFilteredTable(Path.Combine(m_strMasterDBPath, "glb.db"), TableType.CASE_PROPERTY_INFO, new Filter[1] { filter });

                        if (MasterDS != null && MasterDS.Tables.Count > 0)
                            MasterDB_DT = MasterDS.Tables[0];
                    }

                    // Only the first matching case row is used.
                    if (MasterDB_DT.Rows.Count > 0)
                    {
                        strCaseDirPath = Convert.ToString(MasterDB_DT.Rows[0]["CaseDirectoryPath"]);
                        if (!IsDuplicateTable)
                            strDBPath = Convert.ToString(MasterDB_DT.Rows[0]["CaseDatabasePath"]);
                        else
                            strDBPath = Convert.ToString(MasterDB_DT.Rows[0]["CaseDupMD5Path"]);

                        // Path.Combine returns the second part unchanged if it is rooted.
                        // Otherwise, for CaseDirectoryPath C:\Cases\A and CaseDatabasePath CM.db,
                        // the result is C:\Cases\A\CM.db.
                        strDBPath = Path.Combine(strCaseDirPath, strDBPath);
                    }
                }
                else if (!string.IsNullOrEmpty(p_ReaderMD5) && !string.IsNullOrEmpty(p_CaseID))
                {
                    if (MasterDB_DT == null || MasterDB_DT.Rows.Count == 0)
                    {
                        Filter filter = new Filter();
                        filter.FieldName = "CaseID";
                        filter.Operator = Operator.Equal_To;
                        filter.Value = p_CaseID;

                        MasterDS = m_objStorageBusiness.GetFilteredTable(Path.Combine(m_strMasterDBPath, "glb.db"), TableType.CASE_PROPERTY_INFO, new Filter[1] { filter });

                        if (MasterDS != null && MasterDS.Tables.Count > 0)
                            MasterDB_DT = MasterDS.Tables[0];
                    }

                    if (MasterDB_DT.Rows.Count > 0)
                    {
                        strReaderDBName = Convert.ToString(MasterDB_DT.Rows[0]["CaseDatabasePath"]);
                        strCaseDirPath = Convert.ToString(MasterDB_DT.Rows[0]["CaseDirectoryPath"]);
                        strReaderDBName = Path.Combine(strCaseDirPath, strReaderDBName);
                    }

                    if (!string.IsNullOrEmpty(strReaderDBName) && !string.IsNullOrEmpty(strCaseDirPath))
                    {
                        // A cached file row with a non-empty SourceFileDBPath is reused, and no
                        // query is made.
                        if (CurrentCaseDB_DT != null && CurrentCaseDB_DT.Rows.Count > 0)
                        {
                            strReaderFileDBName = Convert.ToString(CurrentCaseDB_DT.Rows[0]["SourceFileDBPath"]);
                        }
                        if (CurrentCaseDB_DT == null || string.IsNullOrEmpty(strReaderFileDBName))
                        {
                            // Looks up MD5Value = p_ReaderMD5 in USER_HISTORY_FILE_INFO of the
                            // case database. The result is cached only if at least one row came
                            // back.
                            Filter filter = new Filter();
                            filter.FieldName = "MD5Value";
                            filter.Operator = Operator.Equal_To;
                            filter.Value = p_ReaderMD5;

                            MasterDS = m_objStorageBusiness.GetFilteredTable(strReaderDBName, TableType.USER_HISTORY_FILE_INFO, new Filter[1] { filter });

                            if (MasterDS != null && MasterDS.Tables.Count > 0 && MasterDS.Tables[0].Rows.Count > 0)
                            {
                                CurrentCaseDB_DT = MasterDS.Tables[0];
                                strReaderFileDBName = Convert.ToString(CurrentCaseDB_DT.Rows[0]["SourceFileDBPath"]);
                            }
                        }
                        // With no SourceFileDBPath the result is the case directory itself.
                        // File.Exists returns false for a directory, so callers that check
                        // existence skip the operation.
                        if (!string.IsNullOrEmpty(strReaderFileDBName))
                            strDBPath = Path.Combine(strCaseDirPath, strReaderFileDBName);
                        else
                            strDBPath = strCaseDirPath;
                    }
                    else
                    {
                        LogClass.Instance.LogError(CLASS_NAME, METHOD_NAME, "**** CaseDBPath Or CaseDirPath is empty ****");
                    }
                }
                else if (string.IsNullOrEmpty(p_ReaderMD5) && string.IsNullOrEmpty(p_CaseID))
                {
                    // Both keys empty resolve to the master database. An MD5 with no case ID
                    // matches no branch and yields null.
                    strDBPath = Path.Combine(m_strMasterDBPath, "glb.db");
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are logged and null is returned. File.Exists(null) is false, so
                // checking callers then do nothing.
                LogClass.Instance.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            return strDBPath;
        }

        /// <summary>
        /// Reads from an explicit database path and table name. No MD5 or case resolution is done
        /// and the caches are left untouched.
        /// </summary>
        internal DataSet GetRecords(string p_strDBPath, string p_strTableName, string[] fields, Filter[] p_Filter, Logical_Operator p_objLogOper)
        {
            string CURRENT_METHOD = "GetRecords";
            DataSet objDataSet = null;

            try
            {
                objDataSet = (DataSet)m_objStorageBusiness.ReadRecords(p_strDBPath, p_strTableName, fields, p_Filter, p_objLogOper);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            return objDataSet;
        }

        internal DataSet GetPrevPageRecords(string p_strDBPath, string p_strQuery)
        {
            string CURRENT_METHOD = "GetRecords";
            DataSet objDataSet = null;
            string strErrorMessage = string.Empty;

            try
            {
                // Paging is done entirely by StorageBusiness using the caller's query and path.
                // This method only logs failures and returns null for them.
                objDataSet = m_objStorageBusiness.GetPrevPageData(p_strDBPath, p_strQuery);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            return objDataSet;
        }

        internal DataSet GetNextPageRecords(string p_strDBPath, string p_strQuery)
        {
            string CURRENT_METHOD = "GetRecords";
            DataSet objDataSet = null;
            string strErrorMessage = string.Empty;

            try
            {
                // Like GetPrevPageRecords but for the next page. The query and path come from the
                // caller unchanged.
                objDataSet = m_objStorageBusiness.GetNextPageData(p_strDBPath, p_strQuery);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            return objDataSet;
        }

        internal DataSet GetRecords(string p_strDBPath, string p_strQuery, out string p_strErrorMsg)
        {
            string CURRENT_METHOD = "GetRecords";
            DataSet objDataSet = null;
            string strErrorMessage = string.Empty;

            try
            {
                // The error text from StorageBusiness is handed out through p_strErrorMsg. If an
                // exception escapes first, the message stays empty and the DataSet stays null.
                objDataSet = m_objStorageBusiness.ReadEntriesFromDB(p_strDBPath, p_strQuery, out strErrorMessage);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            p_strErrorMsg = strErrorMessage;
            return objDataSet;
        }

        internal byte[] GetSingleEntry(string p_strDBPath, string p_strQuery)
        {
            string CURRENT_METHOD = "GetRecords";
            DataSet objDataSet = null;
            byte[] objContent = null;

            try
            {
                // Returns the raw bytes of a single value from the query, or null on failure.
                objContent = m_objStorageBusiness.ReadSingleEntryFromDB(p_strDBPath, p_strQuery);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            return objContent;
        }

        internal bool CreateMasterDBFiles(string p_strDBPath)
        {
            string CURRENT_METHOD = "CreateMasterDBFiles";
            string strDBPath = string.Empty;
            bool IsSuccess = false;
            try
            {
                // The master database file is always named glb.db inside the given directory. This
                // is the same name GetDatabaseFilePath uses.
                strDBPath = Path.Combine(p_strDBPath, "glb.db");
                m_objStorageBusiness.Create_DataBase_Tables(strDBPath, DatabaseType.MASTER_DB);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, "Save", ex);
            }
            finally
            {
                CURRENT_METHOD = null;
            }
            return IsSuccess;
        }

        internal bool Update(string pFileMD5, string p_CaseID, TableType pTableType, string[] Fields, string[] Data, Filter[] p_Filter, Logical_Operator pOperator)
        {
            bool IsSuccess = false;
            string dbFilePath = string.Empty;
            bool blnIsDuplicateTable = false;

            try
            {
                // As for DeleteRecords: an empty MD5 targets the case database, otherwise the
                // file's own database.
                dbFilePath = GetDatabaseFilePath(pFileMD5, p_CaseID, blnIsDuplicateTable);
                // Unlike most methods here, failures are swallowed without being logged.
                m_objStorageBusiness.UpdateRecord(dbFilePath, pTableType, Fields, Data, p_Filter, pOperator);
            }
            catch (System.Exception)
            {
            }

            return IsSuccess;
        }

        internal bool DeleteRecords(string pFileMD5, string p_CaseID, TableType pTableType, Filter[] p_Filter, Logical_Operator pOperator)
        {
            bool IsSuccess = false;
            string dbFilePath = string.Empty;
            bool blnIsDuplicateTable = false;

            try
            {
                // An empty MD5 is normalised to null. GetDatabaseFilePath treats null and empty
                // the same, so both resolve to the case database.
                if (string.IsNullOrEmpty(pFileMD5))
                    dbFilePath = GetDatabaseFilePath(null, p_CaseID, blnIsDuplicateTable);
                else
                    dbFilePath = GetDatabaseFilePath(pFileMD5, p_CaseID, blnIsDuplicateTable);

                // Exceptions are discarded without logging, so a failed delete cannot be told
                // apart from a successful one.
                m_objStorageBusiness.DeleteRecords(dbFilePath, pTableType, p_Filter, pOperator);
            }
            catch (System.Exception)
            {
            }

            return IsSuccess;
        }

        internal bool CreateCaseWiseDBFiles(string p_strDBPath)
        {
            string CURRENT_METHOD = "CreateCaseWiseDBFiles";
            string strDBPath = string.Empty;
            bool IsSuccess = false;

            try
            {
                // The case directory and its CM.db path are stored on the instance before the
                // tables are created, so they are set even if creation fails.
                m_strCasePath = p_strDBPath;
                m_strCaseDBPath = strDBPath = Path.Combine(p_strDBPath, "CM.db");
                m_objStorageBusiness.Create_DataBase_Tables(strDBPath, DatabaseType.CASE_DB);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
                CURRENT_METHOD = null;
            }
            return IsSuccess;
        }

        internal bool CreateReaderWiseDBFiles(string p_strReaderFile)
        {
            string CURRENT_METHOD = "CreateReaderWiseDBFiles";
            string strDBPath = string.Empty;
            string strAppDataPath = string.Empty;
            string strExtension = string.Empty;
            string strReaderFileName = string.Empty;
            bool IsSuccess = false;

            try
            {
                strReaderFileName = Path.GetFileName(p_strReaderFile);
                // The argument is the full path of the per-file database, not a directory.
                strDBPath = p_strReaderFile;
                if (IsDataBaseMode )
                {
                    // In database mode the parent directory is created first so that the database
                    // file can be created inside it.
                    if (!Directory.Exists(Path.GetDirectoryName(strDBPath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(strDBPath));

                    m_objStorageBusiness.Create_DataBase_Tables(strDBPath, DatabaseType.READER_DB);
                }
                else
                {
                    // Outside database mode the mode flag is passed to StorageBusiness instead of
                    // ensuring the directory exists.
                    m_objStorageBusiness.Create_DataBase_Tables(strDBPath, DatabaseType.READER_DB, IsDataBaseMode);
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally
            {
                CURRENT_METHOD = null;
            }
            return IsSuccess;
        }

        /// <summary>
        /// This method is used to run process and commit the fired query(INSERT) on DB
        /// </summary>
        /// <param name="p_ReaderMD5">MD5 of the file whose database is used</param>
        /// <param name="p_CaseID">Case the database belongs to</param>
        internal void RunTransaction(string p_ReaderMD5, string p_CaseID)
        {
            string strDBFilePath = string.Empty;
            bool blnIsDuplicateTable = false;
            
            try
            {
                // This must resolve the same file Save queued into, so callers must pass the same
                // MD5 and case ID as they gave to Save.
                strDBFilePath = GetDatabaseFilePath(p_ReaderMD5, p_CaseID, blnIsDuplicateTable);
                // RECORD_INFO is committed before RECORD_PROPERTY_INFO.
                m_objStorageBusiness.RunTransaction(strDBFilePath, TableType.RECORD_INFO);
                m_objStorageBusiness.RunTransaction(strDBFilePath, TableType.RECORD_PROPERTY_INFO);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, "RunTransaction", ex);
            }
        }

        internal void EmptyDataSet(string p_strFileId)
        {
            try
            {
                // The file ID goes straight to StorageBusiness; no database path is resolved and
                // the caches are not touched.
                m_objStorageBusiness.EmptyDataset(p_strFileId);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, "EmptyDataSet", ex);
            }
        }

        internal void UpdateTableObject(string p_FileId, string p_CaseId, TableType tableType, string[] Field, byte[] Values, Filter[] Filter, Logical_Operator logical_Operator)
        {
            try
            {
                // The file and case IDs are passed as they are rather than as a resolved path.
                // Unlike most methods here, exceptions propagate to the caller.
                m_objStorageBusiness.UpdateTableRecord(p_FileId, p_CaseId, tableType, Field, Values, Filter, logical_Operator);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }
    }
}
