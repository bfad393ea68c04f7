/*
 * Stores forensic catalogue data in SQLite files, or in cached in-memory DataSets, by turning
 * annotated objects into SQL text. A TableType maps to a table name and to a schema object whose
 * public field values name the columns and whose CustomAttribute gives their types. Row objects
 * supply values through PropertyAttribute, and blob columns are sent as '@' parameters. Most
 * methods open a fresh DataAccessLayer per call. Buffered paths keep statements in instance lists
 * until about 500 accumulate or RunTransaction runs. AddToTranscations reuses one connection until
 * StopTransaction, and paging reuses the connection of the last ReadEntriesFromDB or ExecuteQuery.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using Forensic.StorageFramework.Table_Column;

using log4net;

namespace Forensic.StorageFramework
{
    /// <summary>
    /// One instance carries state between calls: queued statements, attachment pairing maps, the
    /// in-memory DataSets and two connections kept in fields. Attachment metadata and attachment
    /// file paths may arrive in either order, and they are matched by CompAttachId before an
    /// Attach_Header insert is queued. Almost every method catches its own exceptions, logs them
    /// through m_objLogFile and returns a default value such as false, 0, null or an empty result.
    /// Callers therefore learn of failures only from return values and the log.
    /// </summary>
    public class StorageBusiness
    {
        /// <summary>
        /// Signature shared by eventTransactionCommited and the matching DataAccessLayer delegate.
        /// It carries no arguments, so a subscriber learns only that the shared connection
        /// committed, not which rows were in the commit.
        /// </summary>
        public delegate void TranscationCommited();

        #region "Instance Variables"
        internal List<ParamProperties> m_AppointmentInsertQuery = null;
        internal List<string> m_MD5AppointmentInsertQueryList = null;
        /// <summary>
        /// Raised from mDal_eventTransactionCommited each time the DataAccessLayer held in m_objDAL
        /// reports a commit. The subscription is made once, when AddToTranscations first creates
        /// that connection, so nothing is raised before the first AddToTranscations call.
        /// </summary>
        public event TranscationCommited eventTransactionCommited;
        /// <summary>
        /// Connection shared by both AddToTranscations overloads and StopTransaction. It is created
        /// on the first AddToTranscations call from that call's path and is never replaced, so
        /// later DbPath arguments have no effect. Other methods here declare locals with the same
        /// name and do not touch this field.
        /// </summary>
        private DataAccessLayer m_objDAL = null;
        /// <summary>
        /// Connection stored by ReadEntriesFromDB and ExecuteQuery and reused by GetPrevPageData
        /// and GetNextPageData. Each of those two storing methods replaces it, so paging always
        /// refers to the most recent of those calls. Paging before either has run dereferences
        /// null, which is caught and logged.
        /// </summary>
        private DataAccessLayer m_objReadDAL = null;
        internal List<ParamProperties> m_MailInsertQuery = null;


        /// <summary>
        /// Plain-text MD5_Header inserts queued by AddMD5ToTransaction.
        /// RunTransaction(TableType.MD5) sends them and empties the list only when the run reports
        /// success, so a failed run keeps them for the next attempt.
        /// </summary>
        internal List<string> m_MD5InsertQueryList = null;
        /// <summary>
        /// Plain-text Attach_Header inserts queued by UpdateAttachTransaction once an attachment
        /// has both its metadata and its file path. Appends happen under p_objRunTransaction.
        /// </summary>
        internal List<string> m_AttachInsertQueryList = null;
        /// <summary>
        /// Pairing map keyed by CompAttachId. An entry without AttachmentPath is metadata from
        /// AddAttachToTransaction waiting for its file. An entry with a path is a placeholder from
        /// UpdateAttachTransaction whose file arrived first. Whichever side comes second finds the
        /// entry and completes the pair.
        /// </summary>
        internal Dictionary<string, AttachmentValue> m_AttachValuesDic;
        internal List<string> m_DupInsertQueryList = null;
        /// <summary>
        /// Holds additional metadata objects for an id whose first metadata is still waiting in
        /// m_AttachValuesDic. Each ArrayList keeps arrival order, and UpdateAttachTransaction takes
        /// from its front once the id has left m_AttachValuesDic.
        /// </summary>
        internal Dictionary<string, System.Collections.ArrayList> m_DupAttachmentVal;
        internal List<string> m_DupAppointmentInsertQueryList = null;
        /// <summary>
        /// In-memory databases keyed by a database file name without its extension, each holding
        /// the four reader-wise tables built by AddTables. Create_DataBase_Tables creates them when
        /// IsDataBaseMode is false, and AddRecord fills them. The in-memory ReadRecords overload
        /// queries them, UpdateTableRecord changes them and EmptyDataset drops them.
        /// </summary>
        internal Dictionary<string, DataSet> m_DictCMDataset;

        /// <summary>
        /// Taken around Add and Remove calls on m_AttachValuesDic.
        /// </summary>
        private object p_objdata = new object();
        /// <summary>
        /// Taken around changes to m_DupAttachmentVal and to the lists it holds.
        /// </summary>
        private object p_objDupAttachLock = new object();
        /// <summary>
        /// Taken around appends to m_AttachInsertQueryList.
        /// </summary>
        private object p_objRunTransaction = new object();
        /// <summary>
        /// Text of the last CREATE TABLE from CreateTable or the last plain INSERT from
        /// CreateRecord. It is overwritten on each such call and kept only for callers to read; it
        /// is never executed from this field.
        /// </summary>
        public string m_strQuery = "";

        /// <summary>
        /// Not created by the constructor. RunTransaction_Logs, for tag entries, and
        /// InsertTagWiseMailsInTransaction append copies of the statements they build, so a caller
        /// assigns a list here before using those methods.
        /// </summary>
        public List<string> m_QueryList = null;

        /// <summary>
        /// Parameterized RecordInfo inserts queued by AddRecordsToTransaction.
        /// RunTransaction(TableType.RecordInfo) sends them once more than 500 are waiting, or when
        /// a caller runs it directly, and clears them only after a successful run.
        /// </summary>
        private List<ParamProperties> m_LstParamRecordInfo = null;
        /// <summary>
        /// Same queue as m_LstParamRecordInfo, for RecordInfoProperty rows.
        /// </summary>
        private List<ParamProperties> m_LstParamRecordInfoProperty = null;

        /// <summary>
        /// Static, so every instance writes to the same log. The catch blocks here usually log the
        /// message and then the stack trace as two Fatal entries.
        /// </summary>
        private static ILog m_objLogFile = LogManager.GetLogger("StorageFramework");

        #endregion

        #region Constructor
        /// <summary>
        /// Creates every collection field except m_QueryList, which callers supply.
        /// </summary>
        public StorageBusiness()
        {
            try
            {
                m_MD5InsertQueryList = new List<string>();
                m_AttachInsertQueryList = new List<string>();
                m_AttachValuesDic = new Dictionary<string, AttachmentValue>();
                m_DupInsertQueryList = new List<string>();
                m_MailInsertQuery = new List<ParamProperties>();
                m_DupAttachmentVal = new Dictionary<string, ArrayList>();

                m_AppointmentInsertQuery = new List<ParamProperties>();
                m_MD5AppointmentInsertQueryList = new List<string>();
                m_DupAppointmentInsertQueryList = new List<string>();

                m_LstParamRecordInfo = new List<ParamProperties>();
                m_LstParamRecordInfoProperty = new List<ParamProperties>();

                m_DictCMDataset = new Dictionary<string, DataSet>();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> StorageBusiness() [CTOR] :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        #endregion

        #region Create, Connect And Run Query
        /// <summary>
        /// Function will create a DAL object and create a SQLite database file if not present at database path.
        /// </summary>
        /// <param name="p_strDBPath">SQLite Database File Path</param>
        /// <param name="p_objDBType">Database Type</param>
        /// <returns>Returns DAL Object</returns>
        public DataAccessLayer Create_DataBase_Tables(string p_strDBPath, DatabaseType p_objDBType)
        {
            // A local with the same name as the m_objDAL field, so this method returns a new
            // connection on each call and leaves the shared AddToTranscations connection
            // untouched.
            DataAccessLayer m_objDAL = null;
            try
            {
                // Password holds the whole connection string built from the path and the fixed
                // credential literal, and the DataAccessLayer constructor takes that string.
                string Password = DataAccessLayer.CreateConnectionString(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite);

                if (null == m_objDAL)
                {
                    m_objDAL = new DataAccessLayer(Password, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    m_objDAL.ConnectionString = Password;
                }

                // Tables are created only when the file does not exist yet. An existing file is
                // opened as it is, without checking that its tables match p_objDBType, so running
                // this twice on one path creates the schema once.
                if (!File.Exists(p_strDBPath))
                {
                    // Table creation runs only if createDatabase reports success. On failure the
                    // DAL is still returned, pointing at a file with no tables.
                    if (m_objDAL.createDatabase(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite))
                    {
                        CreateDatabaseWiseTables(p_objDBType, m_objDAL);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ConnectToDataBase() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            // The DAL is returned even if table creation failed. It is null only when building the
            // connection string or the DAL threw.
            return m_objDAL;
        }
        /// <summary>
        /// Function will create a SQLite Database file if not present at database path.
        /// </summary>
        /// <param name="p_strDBPath">SQLite Database File Path</param>
        /// <returns>Returns Success of Failure</returns>
        public bool CreateDatabaseFile(string p_strDBPath)
        {
            DataAccessLayer m_objDAL = null;
            bool flag = false;
            try
            {
                string Password = DataAccessLayer.CreateConnectionString(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite);

                if (null == m_objDAL)
                {
                    m_objDAL = new DataAccessLayer(Password, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    m_objDAL.ConnectionString = Password;
                }

                // For a new file the reader-wise tables are created whatever createDatabase
                // returned, while the result reports only createDatabase. An existing file returns
                // false without being touched.
                if (!File.Exists(p_strDBPath))
                {
                    flag = m_objDAL.createDatabase(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite);
                    CreateDatabaseWiseTables(DatabaseType.ReaderWise, m_objDAL);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateDatabaseFile() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return flag;
        }
        /// <summary>
        /// Function will create a DAL object and create a SQLite database file if not present at database path.
        /// </summary>
        /// <param name="p_strDBPath">SQLite Database File Path</param>
        /// <param name="p_objDBType">Database Type</param>
        /// <returns>Returns DAL Object</returns>
        public DataAccessLayer Create_DataBase_Tables(string p_strDBPath, DatabaseType p_objDBType, bool IsDataBaseMode)
        {
            string p_TableType = string.Empty;
            DataAccessLayer m_objDAL = null;
            DataSet m_dataSet = null;
            try
            {
                // With IsDataBaseMode true this follows the two-argument overload: it builds the
                // connection, creates the file and its tables if absent, and returns the DAL.
                if (IsDataBaseMode)
                {
                    string Password = DataAccessLayer.CreateConnectionString(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite);

                    if (null == m_objDAL)
                    {
                        m_objDAL = new DataAccessLayer(Password, DataAccessLayer.StoreType.SQLite);
                    }
                    else
                    {
                        m_objDAL.ConnectionString = Password;
                    }

                    if (!File.Exists(p_strDBPath))
                    {
                        if (m_objDAL.createDatabase(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite))
                        {
                            CreateDatabaseWiseTables(p_objDBType, m_objDAL);
                        }
                    }
                }
                else
                {

                    // In memory mode no file is touched and null is returned. The path only
                    // supplies the cache key, so 'data/reader01.db' gives 'reader01', and the
                    // in-memory methods look the DataSet up under that key.
                    p_TableType = Path.GetFileNameWithoutExtension(p_strDBPath);

                    m_dataSet = new DataSet();

                    // AddTables always builds the reader-wise table set here; p_objDBType is not
                    // consulted on this branch.
                    AddTables(m_dataSet);

                    // Dictionary.Add throws when the key is already present, so a second call for
                    // the same file name is logged and the first DataSet stays. EmptyDataset must
                    // remove the key before that DataSet can be rebuilt.
                    m_DictCMDataset.Add(p_TableType, m_dataSet);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_DataBase_Tables() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return m_objDAL;
        }
        /// <summary>
        /// Function creates a DAL object for a given database path and password.
        /// </summary>
        /// <param name="p_strDBPath">SQLite Database File Path</param>
        /// <param name="DBPassWord">Password</param>
        /// <returns>Returns DAL Object</returns>
        public DataAccessLayer ConnectToDataBase(string p_strDBPath, string DBPassWord)
        {
            // Returns a new DataAccessLayer for the path on each call. Unlike
            // Create_DataBase_Tables, it neither checks whether the file exists nor creates
            // tables. Every caller in this class passes the same fixed credential literal as
            // DBPassWord.
            DataAccessLayer m_objDAL = null;
            try
            {
                string Password = DataAccessLayer.CreateConnectionString(p_strDBPath, DBPassWord, DataAccessLayer.StoreType.SQLite);

                if (null == m_objDAL)
                {
                    m_objDAL = new DataAccessLayer(Password, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    m_objDAL.ConnectionString = Password;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ConnectToDataBase() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            // Null only when building the connection string or the DAL threw; the exception is
            // logged, not rethrown.
            return m_objDAL;
        }
        /// <summary>
        /// Function composes a table name and create fields for each class property marked with TableColumn attribute.
        /// </summary>
        /// <param name="f_dataSet">Dataset object for table creation</param>
        private void AddTables(DataSet f_dataSet)
        {
            DataTable m_objDataTable = null;
            TableType[] m_db_Types = null;

            //Create Tables
            try
            {
                // The in-memory layout always uses the reader-wise list: TableInfo, RecordInfo,
                // RecordInfoProperty and TableInfoProperty, added in that order.
                m_db_Types = getDatabaseWiseTables(DatabaseType.ReaderWise);
                for (int p_listcounter = 0; p_listcounter < m_db_Types.Length; p_listcounter++)
                {
                    string tableName = getTbNameFrmType(m_db_Types[p_listcounter]);
                    object obj = getObjectFromTableType(m_db_Types[p_listcounter]);
                    m_objDataTable = new DataTable(tableName);
                    // The ref overload only adds DataColumns named after the schema object's field
                    // values; nothing is written to a database.
                    CreateTable(tableName, obj, ref m_objDataTable);

                    // DataSet table names must be unique. A failure while adding one table is
                    // caught by the outer handler, which ends the loop and leaves the DataSet with
                    // the tables added before it.
                    f_dataSet.Tables.Add(m_objDataTable);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> AddTables() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        /// <summary>
        /// Function will create fields and values list from the given object for table insertion and parameterized queries. 
        /// </summary>
        /// <param name="f_objValRecord">Column values</param>
        /// <param name="strFields">Column fields</param>
        /// <param name="strData">Column data</param>
        /// <returns>Column values as parmaterized query collection</returns>
        public List<string> Create_Fields_Data(object f_objValRecord, out string[] strFields, out string[] strData)
        {
            PropertyInfo[] objProps = null;
            Attribute[] objAttribute = null;
            PropertyAttribute objProrpertyAttrbute = null;
            List<string> ColumnParams = null;
            strFields = null;
            strData = null;
            try
            {
                // Both arrays are sized to all public properties and filled at the property's
                // index. A property with no attribute, or with an empty PropertyColumnName,
                // therefore leaves null at its position in strFields and strData. PrepareQuery
                // receives those positions as they are.
                objProps = f_objValRecord.GetType().GetProperties();
                if (objProps.Length > 0)
                {
                    strFields = new string[objProps.Length];
                    strData = new string[objProps.Length];
                    ColumnParams = new List<string>();

                    for (int i = 0; i < objProps.Length; i++)
                    {
                        try
                        {
                            objAttribute = Attribute.GetCustomAttributes(objProps[i]);
                            if (objAttribute.Length > 0)
                            {
                                // Only the first custom attribute is read, and it is cast to
                                // PropertyAttribute. If a property's first attribute is some other
                                // type, the cast throws, the inner catch logs it, and that
                                // property is skipped while the loop continues.
                                objProrpertyAttrbute = (PropertyAttribute)objAttribute[0];
                                if (!string.IsNullOrEmpty(objProrpertyAttrbute.PropertyColumnName))
                                {
                                    strFields[i] = objProrpertyAttrbute.PropertyColumnName;
                                    // A null value becomes an empty string in strData and never a
                                    // parameter, even for a blob column, so such a column gets no
                                    // '@' placeholder.
                                    if (objProps[i].GetValue(f_objValRecord, null) != null)
                                    {
                                        // A non-null blob value is not inlined: strData gets '@'
                                        // plus the property name rather than the column name, and
                                        // the same text goes into the returned list. For a
                                        // property Payload mapped to column Data, strFields holds
                                        // Data and strData holds '@Payload'.
                                        // GetValuesOfObject_GivenProperties later resolves that by
                                        // removing the '@'. Other values are inlined with
                                        // Convert.ToString.
                                        if (objProrpertyAttrbute.TypeIsBlob)
                                        {
                                            strData[i] = "@" + objProps[i].Name;
                                            ColumnParams.Add(strData[i]);
                                        }
                                        else strData[i] = Convert.ToString(objProps[i].GetValue(f_objValRecord, null));
                                    }
                                    else
                                    {
                                        strData[i] = string.Empty;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data()[ForLoop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data() ::" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                objProps = null;
                objAttribute = null;
                objProrpertyAttrbute = null;
            }
            // Null when the type has no public properties or reflection threw; otherwise the blob
            // placeholders in property order, possibly none. Callers branch on its Count: a
            // non-empty list selects the parameterized path and an empty one the plain insert.
            return ColumnParams;
        }
        /// <summary>
        /// Function will create fields and values list from the given dictionary for table insertion and parameterized queries. 
        /// </summary>
        /// <param name="f_objValRecord">Column values</param>
        /// <param name="strFields">Column fields</param>
        /// <param name="strData">Column data</param>
        /// <returns>Column values as parmaterized query collection</returns>
        public List<string> Create_Fields_Data(Dictionary<string, object[]> f_objValRecord, out string[] strFields, out string[] strData)
        {
            Attribute[] objAttribute = null;
            PropertyAttribute objProrpertyAttrbute = null;
            List<string> ColumnParams = null;
            strFields = null;
            strData = null;
            string[] Values = null;
            int Counter = 0;
            bool IsBLOB = false;
            try
            {

                // Each value is a two-element array. Index 0 holds the data, or for a blob the
                // parameter name. Index 1 holds a flag, read with Convert.ToBoolean, that marks
                // blob columns. The output arrays follow the dictionary's enumeration order.
                if (f_objValRecord.Count > 0)
                {
                    strFields = new string[f_objValRecord.Count];
                    strData = new string[f_objValRecord.Count];
                    ColumnParams = new List<string>();

                    foreach (KeyValuePair<string, object[]> objKeyVal in f_objValRecord)
                    {
                        try
                        {
                            strFields[Counter] = objKeyVal.Key;
                            // For a blob entry such as Body mapped to [Body, true], strFields gets
                            // Body and strData gets '@Body', which is also added to the returned
                            // list. The test against '<Null>' compares object references, so it
                            // matches when the caller passed that literal. Such an entry, and
                            // every non-blob entry, is written as Convert.ToString of index 0.
                            if (Convert.ToBoolean(objKeyVal.Value[1]) && objKeyVal.Value[0] != (object)"<Null>")
                            {
                                strData[Counter] = "@" + objKeyVal.Value[0];
                                ColumnParams.Add(strData[Counter]);
                            }
                            else
                            {
                                strData[Counter] = Convert.ToString(objKeyVal.Value[0]);
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data()[ForLoop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                        // Counter advances even after a caught error, so later entries keep their
                        // positions and the failed entry leaves null in the arrays.
                        Counter++;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data() ::" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                objAttribute = null;
                objProrpertyAttrbute = null;
            }

            return ColumnParams;
        }
        /// <summary>
        /// Function will create fields and values list from the given object for table Update and parameterized queries. 
        /// </summary>
        /// <param name="f_objValRecord">Column values</param>
        /// <param name="strFields">Column fields</param>
        /// <param name="strData">Column data</param>
        /// <returns>Column values as parmaterized query collection</returns>
        public List<string> Create_Fields_Data_Update(object f_objValRecord, out string[] strFields, out string[] strData)
        {
            PropertyInfo[] objProps = null;
            Attribute[] objAttribute = null;
            PropertyAttribute objProrpertyAttrbute = null;
            List<string> ColumnParams = null;
            List<string> lstStrFields = null;
            List<string> lstStrData = null;
            strFields = null;
            strData = null;
            try
            {
                // Unlike the insert variant, this builds lists and keeps only properties with a
                // column name and a non-null value, so the arrays hold just the columns to SET. An
                // object with three mapped properties, one of them null, gives two-element arrays.
                objProps = f_objValRecord.GetType().GetProperties();
                if (objProps.Length > 0)
                {
                    lstStrData = new List<string>();
                    lstStrFields = new List<string>();
                    ColumnParams = new List<string>();

                    for (int i = 0; i < objProps.Length; i++)
                    {
                        try
                        {
                            objAttribute = Attribute.GetCustomAttributes(objProps[i]);
                            if (objAttribute.Length > 0)
                            {
                                objProrpertyAttrbute = (PropertyAttribute)objAttribute[0];
                                if (!string.IsNullOrEmpty(objProrpertyAttrbute.PropertyColumnName))
                                {
                                    if ((objProps[i].GetValue(f_objValRecord, null)) != null)
                                    {
                                        lstStrFields.Add(objProrpertyAttrbute.PropertyColumnName);
                                        
                                        if (objProrpertyAttrbute.TypeIsBlob)
                                        {
                                            // Blob properties become '@' plus the property name in
                                            // both the data list and the returned list, in the
                                            // same order. GetValuesOfObject_GivenProperties can
                                            // then collect their values to match.
                                            lstStrData.Add("@" + objProps[i].Name);
                                            ColumnParams.Add("@" + objProps[i].Name);
                                        }
                                        else lstStrData.Add(Convert.ToString(objProps[i].GetValue(f_objValRecord, null)));
                                    }
                                }
                            }
                        }

                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data_Update()[ForLoop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                    // Reached only when the type has public properties; otherwise both out arrays
                    // stay null and the returned list is null.
                    strFields = lstStrFields.ToArray();
                    strData = lstStrData.ToArray();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> Create_Fields_Data_Update() ::" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return ColumnParams;
        }
        /// <summary>
        /// Function to get parameters array from a given object.
        /// </summary>
        /// <param name="p_obj">object</param>
        /// <param name="PropertyNames">Column values</param>
        /// <returns></returns>
        internal object[] GetValuesOfObject_GivenProperties(object p_obj, List<string> PropertyNames)
        {
            // The result has one slot per requested name, in the same order as PropertyNames, so
            // the values line up with the '@' placeholders in the SQL text. For example,
            // ['@Payload', '@Body'] yields [value of Payload, value of Body].
            object[] MyNewObject = null;
            PropertyInfo[] myObjectProperties_new = null;
            PropertyInfo new_PropFirst = null;
            int intObjCounter = 0;
            try
            {
                MyNewObject = new object[PropertyNames.Count];
                myObjectProperties_new = p_obj.GetType().GetProperties();
                Func<PropertyInfo, bool> func = null;
                for (int count = 0; count < PropertyNames.Count; count++)
                {
                    var Props = myObjectProperties_new;
                    // The lambda is created only once, but it reads PropertyNames[count] through
                    // the captured loop variable. Every evaluation therefore compares against the
                    // current name rather than the first one.
                    if (func == null)
                        func = (PropertyInfo p) =>
                            { return p.Name.Equals(PropertyNames[count].Replace("@", "")); };
                    // First throws InvalidOperationException when no public property has the name.
                    // The outer catch logs it, and the array is returned with the earlier slots
                    // filled and the rest null.
                    new_PropFirst = Props.Where<PropertyInfo>(func).First<PropertyInfo>();

                    if (new_PropFirst.Name.Equals(PropertyNames[count].Replace("@", "")))
                    {
                        MyNewObject[intObjCounter++] = new_PropFirst.GetValue(p_obj, null);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> GetValuesOfObject_GivenProperties() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return MyNewObject;
        }
        /// <summary>
        /// Function that prepares insert query with fields and data provided.
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <param name="fields">Column fields</param>
        /// <param name="data">Column data</param>
        /// <returns>Insert Query</returns>
        public string PrepareQuery(string tableName, string[] fields, string[] data)
        {
            string Query = string.Empty;
            DataAccessLayer objDAL = null;
            try
            {
                // A DataAccessLayer built without a connection string, used only to render text
                // through PrepareInsertQuery. Nothing is executed here, and the object is dropped
                // afterwards.
                objDAL = new DataAccessLayer();
                Query = objDAL.PrepareInsertQuery(tableName, fields, data).ToString();
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> PrepareQuery()" + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            finally
            {
                objDAL = null;
            }
            // Empty when the builder threw; callers test IsNullOrEmpty before queueing the text.
            return Query;
        }

        /// <summary>
        /// Function that prepares insert query with fields and data provided.
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <param name="fields">Column fields</param>
        /// <param name="data">Column data</param>
        /// <param name="p_CmdParams">Column Params</param>
        /// <returns>Insert Query</returns>
        public string PrepareQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParams)
        {
            string Query = string.Empty;
            DataAccessLayer objDAL = null;
            try
            {
                objDAL = new DataAccessLayer();
                // The '@' names from Create_Fields_Data are passed along, so the rendered
                // statement refers to the same parameter names whose values are later bound
                // through ParamProperties.
                Query = objDAL.PrepareInsertQuery(tableName, fields, data, p_CmdParams).ToString();
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> PrepareQuery()" + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            finally
            {
                objDAL = null;
            }
            return Query;
        }
        /// <summary>
        /// Function to double the single quotes of a value that is placed inside a quoted SQL literal.
        /// </summary>
        /// <param name="p_strValue">Value</param>
        /// <returns>Escaped value</returns>
        private static string EscapeSqlLiteral(string p_strValue)
        {
            // Null passes through, so a caller that wraps the result in single quotes turns a null
            // into an empty quoted literal.
            if (p_strValue == null)
                return null;
            // Each single quote is doubled, which is how SQL writes a quote inside a quoted
            // literal. it's becomes it''s, and once wrapped in quotes the database reads it back
            // as it's.
            return p_strValue.Replace("'", "''");
        }
        /// <summary>
        /// Function to update Mail Id Privilege tag.
        /// </summary>
        /// <param name="DBPath">DataBase Path</param>
        /// <param name="p_objMailIds">Mail Id's (Primary Key)</param>
        /// <param name="IsPrivilege">Is Privilege</param>
        /// <param name="IsCommit">Is Commit</param>
        /// <returns></returns>
        public bool RunTransAction_Privilege(string DBPath, List<string> p_objMailIds, bool IsPrivilege, bool IsCommit)
        {
            List<string> Querylist = null;
            DataAccessLayer objDAL = null;
            bool IsSuccess = false;
            string Query = string.Empty;
            string cndWhere = string.Empty;
            string[] Field = null;
            string[] Values = null;

            try
            {
                // A null or empty list returns false without opening a connection.
                if (p_objMailIds != null && p_objMailIds.Count > 0)
                {
                    Querylist = new List<string>();
                    objDAL = ConnectToDataBase(DBPath, "C#NET");

                    // Both MD5_Header flags take their text from the SQLite_Bool_Status enum
                    // descriptions, the same form this class uses elsewhere for true and false.
                    // The first flag holds the privilege state and the second the commit state.
                    Field = new string[] { "IsPrivilege", "IsCommitPriv" };
                    Values = new string[2];
                    if (IsPrivilege)
                        Values[0] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    else
                        Values[0] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);

                    if (IsCommit)
                        Values[1] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    else
                        Values[1] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);

                    foreach (string MailId in p_objMailIds)
                    {
                        // Each id is quoted after EscapeSqlLiteral. The condition IsPrivilege <>
                        // target leaves rows that already hold the wanted privilege value
                        // unchanged, including their commit flag, so repeating a call with the
                        // same inputs updates nothing.
                        cndWhere = "CompMailId = '" + EscapeSqlLiteral(MailId) + "' AND IsPrivilege <> '" + Values[0] + "'";
                        Query = Convert.ToString(objDAL.PrepareUpdateQuery("MD5_Header", Field, Values, cndWhere));
                        if (!string.IsNullOrEmpty(Query)) Querylist.Add(Query);

                        // A batch is sent once the list passes 500, that is at 501 statements. The
                        // list is cleared only on success, so a failed batch stays and is sent
                        // again with the next one. IsSuccess holds only the latest result.
                        if (Querylist.Count > 500)
                        {
                            IsSuccess = objDAL.Run_TransAction(Querylist);
                            if (IsSuccess) Querylist.Clear();

                        }
                    }
                    // Sends the remainder together with any statements a failed batch left behind;
                    // this final result is what the method returns.
                    IsSuccess = objDAL.Run_TransAction(Querylist);
                    if (IsSuccess) Querylist.Clear();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> RunTransAction_Privilege() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                Querylist = null;
                objDAL = null;
                Query = null;
                cndWhere = null;
                Field = null;
                Values = null;
            }
            return IsSuccess;

        }

        /// <summary>
        /// Function to update Mail Id Privilege tag.
        /// </summary>
        /// <param name="DBPath">DataBase Path</param>
        /// <param name="p_objItemIds">ItemIds (Primary Key)</param>
        /// <param name="IsPrivilege">Is Privilege</param>
        /// <param name="IsCommit">Is Commit</param>
        /// <returns></returns>
        public bool RunTransAction_Privilege(string DBPath, List<string> p_objItemIds, bool IsPrivilege, bool IsCommit, string p_TableType)
        {
            List<string> Querylist = null;
            DataAccessLayer objDAL = null;
            bool IsSuccess = false;
            string Query = string.Empty;
            string cndWhere = string.Empty;
            string[] Field = null;
            string[] Values = null;

            try
            {
                if (p_objItemIds != null && p_objItemIds.Count > 0)
                {
                    Querylist = new List<string>();
                    objDAL = ConnectToDataBase(DBPath, "C#NET");

                    // Column names are filled only for MD5_Header and MD5_AppointmentHeader, and
                    // both tables use the same two flag columns.
                    Field = new string[2];
                    switch (p_TableType)
                    {
                        case "MD5_Header":
                        case "MD5_AppointmentHeader":
                            Field[0] = "IsPrivilege";
                            Field[1] = "IsCommitPriv";
                            break;
                    }
                    Values = new string[2];
                    if (IsPrivilege)
                        Values[0] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    else
                        Values[0] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);

                    if (IsCommit)
                        Values[1] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                    else
                        Values[1] = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);

                    foreach (string ItemId in p_objItemIds)
                    {
                        // The key column depends on the table: CompMailId for MD5_Header and
                        // CompAppontmentId for MD5_AppointmentHeader. The rest of the statement
                        // and the batching at 501 match the mail-only overload.
                        switch (p_TableType)
                        {
                            case "MD5_Header":
                                cndWhere = "CompMailId = '" + EscapeSqlLiteral(ItemId) + "' AND IsPrivilege <> '" + Values[0] + "'";
                                Query = Convert.ToString(objDAL.PrepareUpdateQuery("MD5_Header", Field, Values, cndWhere));
                                break;
                            case "MD5_AppointmentHeader":
                                cndWhere = "CompAppontmentId = '" + EscapeSqlLiteral(ItemId) + "' AND IsPrivilege <> '" + Values[0] + "'";
                                Query = Convert.ToString(objDAL.PrepareUpdateQuery("MD5_AppointmentHeader", Field, Values, cndWhere));
                                break;
                        }
                        if (!string.IsNullOrEmpty(Query)) Querylist.Add(Query);

                        if (Querylist.Count > 500)
                        {
                            IsSuccess = objDAL.Run_TransAction(Querylist);
                            if (IsSuccess) Querylist.Clear();
                        }
                    }
                    IsSuccess = objDAL.Run_TransAction(Querylist);
                    if (IsSuccess) Querylist.Clear();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> RunTransAction_Privilege() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                Querylist = null;
                objDAL = null;
                Query = null;
                cndWhere = null;
                Field = null;
                Values = null;
            }
            return IsSuccess;

        }

        /// <summary>
        /// Function that runs the pending queries in transaction mode with data in m_MD5InsertQueryList, m_LstParamRecordInfo, or m_LstParamRecordInfoProperty. Values are set in their respective data containers in the class before Call.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_objTableType">Table Type</param>
        /// <returns>Success of Faliure</returns>
        public bool RunTransaction(string DBPath, TableType p_objTableType)
        {
            DataAccessLayer objDAL = null;
            bool IsSuccess = false;
            try
            {
                // Each table type has its own pending list. MD5 holds plain SQL strings, while the
                // two RecordInfo types hold ParamProperties so blob values are bound as
                // parameters. A fresh DAL is opened only when that list has entries, and the list
                // is cleared only after a successful run, so calling again retries a failed run.
                switch (p_objTableType)
                {
                    case TableType.MD5:
                        if (m_MD5InsertQueryList != null && m_MD5InsertQueryList.Count > 0)
                        {
                            objDAL = ConnectToDataBase(DBPath, "C#NET");
                            IsSuccess = objDAL.Run_TransAction(m_MD5InsertQueryList);
                            if (IsSuccess)
                                m_MD5InsertQueryList.Clear();

                        }
                        break;
                    case TableType.RecordInfoProperty:
                        if (m_LstParamRecordInfoProperty != null && m_LstParamRecordInfoProperty.Count > 0)
                        {
                            objDAL = ConnectToDataBase(DBPath, "C#NET");
                            IsSuccess = objDAL.Run_TransAction(m_LstParamRecordInfoProperty);
                            if (IsSuccess)
                                m_LstParamRecordInfoProperty.Clear();
                        }
                        break;
                    case TableType.RecordInfo:
                        if (m_LstParamRecordInfo != null && m_LstParamRecordInfo.Count > 0)
                        {
                            objDAL = ConnectToDataBase(DBPath, "C#NET");
                            IsSuccess = objDAL.Run_TransAction(m_LstParamRecordInfo);
                            if (IsSuccess)
                                m_LstParamRecordInfo.Clear();
                        }
                        break;
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> RunTransaction()" + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return IsSuccess;
        }
        /// <summary>
        /// Function that prepares insert query with fields and data provided, and runs it in transaction mode.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_objTableType">Table Type</param>
        /// <param name="p_objValues">Column Values</param>
        /// <returns></returns>
        public bool RunTransaction_Logs(string DBPath, TableType p_objTableType, LogValue[] p_objValues)
        {
            DataAccessLayer objDAL = null;
            List<string> m_Query = null;
            string tableName = string.Empty;
            bool isSucess = false;
            string[] strFields, strData;
            try
            {
                m_Query = new List<string>();
                // Every entry goes to the one table named by p_objTableType. Create_Fields_Data's
                // placeholder list is discarded here, so each LogValue becomes a plain INSERT with
                // its values inlined.
                tableName = getTbNameFrmType(p_objTableType);
                objDAL = ConnectToDataBase(DBPath, "C#NET");
                for (int i = 0; i < p_objValues.Length; i++)
                {
                    // This per-entry try means a failing entry is logged and skipped while the
                    // others still go into the transaction.
                    try
                    {
                        strFields = null; strData = null;
                        Create_Fields_Data(p_objValues[i], out strFields, out strData);
                        m_Query.Add(objDAL.PrepareInsertQuery(tableName, strFields, strData).ToString());
                        // Entries whose LogLabel equals the name of EventLabel.Tag are also
                        // recorded in m_QueryList; the same insert text is rendered a second time
                        // for that copy.
                        if (p_objValues[i].LogLabel == EventLabel.Tag.ToString())
                        {
                            m_QueryList.Add(objDAL.PrepareInsertQuery(tableName, strFields, strData).ToString());
                        }
                    }
                    catch (Exception Exp)
                    {
                        m_objLogFile.Fatal(" StorageBusiness -> RunTransaction_Logs()[For Loop]" + Exp.Message);
                        m_objLogFile.Fatal(Exp.StackTrace);
                    }
                }
                // All statements go in one Run_TransAction call, without the 500-row batching of
                // the buffered methods, and that call's flag is returned.
                isSucess = objDAL.Run_TransAction(m_Query);
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> RunTransaction()" + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return isSucess;
        }
        /// <summary>
        /// Function that prepares insert query with fields and data provided, and inserts the query in MD5 Query List. This works with RunTransaction function given in the class.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_objValues">Column Values</param>
        /// <returns>Success or Faliure</returns>
        public bool AddMD5ToTransaction(string DBPath, MD5Values p_objValues)
        {
            bool IsTransAdded = false;
            string Query = string.Empty;
            string[] strFields;
            string[] strData;
            try
            {
                // MD5 rows are always inserted as plain text: the blob placeholder list is ignored
                // and null properties become empty strings. DBPath is used only if this call
                // triggers a flush.
                Create_Fields_Data(p_objValues, out strFields, out strData);

                Query = PrepareQuery("MD5_Header", strFields, strData);

                if (!string.IsNullOrEmpty(Query))
                {
                    m_MD5InsertQueryList.Add(Query);
                }
                // Flushes at 500 or more queued statements. The return is true only for a call
                // whose flush succeeded; a row that was only queued returns false. After the last
                // row the caller runs RunTransaction(DBPath, TableType.MD5) to write the tail. A
                // failed flush keeps the list, so each later call retries it.
                if (m_MD5InsertQueryList.Count >= 500)
                {
                    IsTransAdded = RunTransaction(DBPath, TableType.MD5);
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> AddMD5ToTransaction()" + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            finally
            {
                Query = null;
                strFields = null;
                strData = null;
            }
            return IsTransAdded;
        }
        /// <summary>
        /// Function that prepares a parameterized insert query for the given table and executes it in the running transaction.
        /// </summary>
        /// <param name="DbPath">Database Path</param>
        /// <param name="p_objRecordVal">Column Values</param>
        /// <param name="p_strTableName">Table Name</param>
        public void AddToTranscations(string DbPath, Dictionary<string, object[]> p_objRecordVal, string p_strTableName)
        {
            string strQuery = string.Empty;
            string[] strFields, strData;
            List<string> parametizedColumns = null;
            ParamProperties m_InsertQuery = null;

            try
            {
                // The shared connection is created and subscribed to only once. Later calls reuse
                // it whatever DbPath they pass, and StopTransaction forces it to commit.
                if (m_objDAL == null)
                {
                    m_objDAL = ConnectToDataBase(DbPath, "C#NET");
                    m_objDAL.eventTransactionCommited += new DataAccessLayer.TranscationCommited(mDal_eventTransactionCommited);
                }

                // Here the row is a dictionary mapping each column name to a [value, isBlob] pair,
                // so blob entries carry their parameter name at index 0.
                parametizedColumns = Create_Fields_Data(p_objRecordVal, out strFields, out strData);

                object[] ColumnValues;
                string tableName = p_strTableName;
                if (!string.IsNullOrEmpty(tableName))
                {
                    strQuery = PrepareQuery(tableName, strFields, strData, parametizedColumns);
                    ColumnValues = GetValuesOfObject_GivenProperties(p_objRecordVal, parametizedColumns);
                    // ParamProperties bundles the placeholder names, the statement text and the
                    // values, kept in the same order.
                    m_InsertQuery = new ParamProperties(parametizedColumns, strQuery, ColumnValues);
                    // The statement is handed straight to the shared connection's
                    // ExecuteInTranscation rather than queued here. Commits surface through
                    // eventTransactionCommited.
                    if (m_InsertQuery != null)
                        m_objDAL.ExecuteInTranscation(m_InsertQuery);
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing before the first AddToTranscations. m_objDAL is not reset afterwards, so
        /// later adds keep using the same connection.
        /// </summary>
        public void StopTransaction()
        {
            if (m_objDAL != null)
                m_objDAL.ForceFullyCommitTransaction();
        }

        /// <summary>
        /// Same flow as the dictionary overload, except that the table name comes from pType and
        /// the values come from pValue's PropertyAttribute properties. A table type with no mapped
        /// name executes nothing.
        /// </summary>
        public void AddToTranscations(string DbPath, object pValue, TableType pType)
        {
            string strQuery = string.Empty;
            string[] strFields, strData;
            List<string> parametizedColumns = null;
            ParamProperties m_InsertQuery = null;

            try
            {
                if (m_objDAL == null)
                {
                    m_objDAL = ConnectToDataBase(DbPath, "C#NET");
                    m_objDAL.eventTransactionCommited += new DataAccessLayer.TranscationCommited(mDal_eventTransactionCommited);
                }

                parametizedColumns = Create_Fields_Data(pValue, out strFields, out strData);
                object[] ColumnValues;
                string p_strTableName = getTbNameFrmType(pType);
                if (!string.IsNullOrEmpty(p_strTableName))
                {
                    strQuery = PrepareQuery(p_strTableName, strFields, strData, parametizedColumns);
                    ColumnValues = GetValuesOfObject_GivenProperties(pValue, parametizedColumns);
                    m_InsertQuery = new ParamProperties(parametizedColumns, strQuery, ColumnValues);
                    if (m_InsertQuery != null)
                        m_objDAL.ExecuteInTranscation(m_InsertQuery);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Relays the shared connection's commit notification; the null check skips the call when
        /// no one has subscribed.
        /// </summary>
        void mDal_eventTransactionCommited()
        {
            if (eventTransactionCommited != null)
                eventTransactionCommited();
        }

        /// <summary>
        /// Function that prepares insert query to add tags to the database
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_TableType">Table Type</param>
        /// <param name="p_object">Value to be added</param>
        /// <returns>Success or Faliure</returns>
        public bool AddRecordsToTransaction(string DBPath, TableType p_TableType, object p_object)
        {
            bool IsTransAdded = false;
            string[] strFields;
            string[] strData;
            List<string> _lstColumns = null;
            string _Query = string.Empty;
            DataAccessLayer drc = null;
            ParamProperties m_InsertQuery = null;
            object[] ColumnValues;
            string _tableType = string.Empty;
            try
            {
                // A row with at least one non-null blob property takes the parameterized path. A
                // row without one goes straight to the DAL's CreateRecord with inlined values,
                // whatever the table type.
                _lstColumns = Create_Fields_Data(p_object, out strFields, out strData);
                _tableType = getTbNameFrmType(p_TableType);
                if (_lstColumns.Count > 0)
                {
                    _Query = PrepareQuery(_tableType, strFields, strData, _lstColumns);
                    ColumnValues = GetValuesOfObject_GivenProperties(p_object, _lstColumns);
                    m_InsertQuery = new ParamProperties(_lstColumns, _Query, ColumnValues);

                    // RecordInfo and RecordInfoProperty rows are queued and flushed once more than
                    // 500 are waiting, so true comes back only from the call that flushed. Any
                    // other table type is written at once as a one-statement Run_TransAction on a
                    // new connection.
                    switch (p_TableType)
                    {
                        case TableType.RecordInfo:
                            {
                                m_LstParamRecordInfo.Add(m_InsertQuery);
                                if (m_LstParamRecordInfo.Count > 500)
                                    IsTransAdded = RunTransaction(DBPath, p_TableType);
                                break;
                            }
                        case TableType.RecordInfoProperty:
                            {
                                m_LstParamRecordInfoProperty.Add(m_InsertQuery);
                                if (m_LstParamRecordInfoProperty.Count > 500)
                                    IsTransAdded = RunTransaction(DBPath, p_TableType);
                                break;
                            }
                        default:
                            {
                                drc = ConnectToDataBase(DBPath, "C#NET");
                                List<ParamProperties> pl = new List<ParamProperties>();
                                pl.Add(m_InsertQuery);
                                IsTransAdded = drc.Run_TransAction(pl);
                                break;
                            }
                    }
                }
                else
                {
                    drc = ConnectToDataBase(DBPath, "C#NET");
                    int ID;
                    // The ID filled by CreateRecord is not used; only its success flag is
                    // returned.
                    IsTransAdded = drc.CreateRecord(_tableType, strFields, strData, out ID);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(" StorageBusiness -> AddRecordsToTransaction()" + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return IsTransAdded;
        }
        /// <summary>
        /// Function that stores the attachment values in the Attachment data container. When the attachment path is already known, it calls the function UpdateAttachTransaction.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_objValues">Column Values</param>
        /// <returns></returns>
        public bool AddAttachToTransaction(string DBPath, AttachmentValue p_objValues)
        {
            bool IsTransAdded = false;
            bool ISIndexedAttach = false;
            ArrayList m_oArrayList = null;
            AttachmentValue m_objVal = null;
            try
            {
                // Null input is ignored.
                if (p_objValues != null)
                {
                    // The map decides which side came first. If the stored entry has no path,
                    // earlier metadata is still waiting and this one is queued as a duplicate. If
                    // it has a path, the file was saved first and this metadata can be written
                    // now.
                    if (m_AttachValuesDic.ContainsKey(p_objValues.CompAttachId) == true)
                    {
                        m_objVal = m_AttachValuesDic[p_objValues.CompAttachId] as AttachmentValue;
                        if (string.IsNullOrEmpty(m_objVal.AttachmentPath))
                        {
                            m_oArrayList = null;

                            // Duplicates of a waiting id go into a per-id ArrayList in arrival
                            // order. UpdateAttachTransaction hands them out one per call, after
                            // the stored entry itself has been used.
                            lock (p_objDupAttachLock)
                            {
                                if (m_DupAttachmentVal.TryGetValue(p_objValues.CompAttachId, out m_oArrayList))
                                {
                                    m_oArrayList.Add(p_objValues);
                                    m_DupAttachmentVal[p_objValues.CompAttachId] = m_oArrayList;
                                }
                                else
                                {
                                    m_oArrayList = new System.Collections.ArrayList();
                                    m_oArrayList.Add(p_objValues);
                                    m_DupAttachmentVal.Add(p_objValues.CompAttachId, m_oArrayList);
                                }
                            }
                        }
                        else
                        {
                            // The new metadata takes over the placeholder's path and replaces it
                            // in the map. It is then passed to UpdateAttachTransaction, which
                            // finds it under the same id, removes it and queues its insert. The
                            // placeholder's IsIndexed text is compared with the true description
                            // to rebuild the flag. DBPath is passed empty, so that call never
                            // flushes.
                            p_objValues.AttachmentPath = m_objVal.AttachmentPath;
                            m_AttachValuesDic[p_objValues.CompAttachId] = p_objValues;
                            if (m_objVal.IsIndexed.Equals(MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True)))
                            {
                                ISIndexedAttach = true;
                            }
                            else
                            {
                                ISIndexedAttach = false;
                            }
                            UpdateAttachTransaction(string.Empty, p_objValues.CompAttachId, m_objVal.AttachmentPath, ISIndexedAttach);
                        }
                    }
                    else
                    {
                        // First sighting of this id: the metadata is kept until
                        // UpdateAttachTransaction supplies the path.
                        lock (p_objdata)
                        {
                            m_AttachValuesDic.Add(p_objValues.CompAttachId, p_objValues);
                        }
                    }
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> AddAttachToTransaction()" + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return IsTransAdded;
        }
        /// <summary>
        /// Function that prepares insert query with fields and data provided, and inserts the query in Attachment data container. This works with RunTransaction function given in the class, call is by the function AddAttachToTransaction.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_UniqAttachId">Attachment ID</param>
        /// <param name="p_AttachFilePath">Attachment File Path</param>
        /// <param name="p_IsIndexed">Is Indexed</param>
        /// <returns></returns>
        public bool UpdateAttachTransaction(string DBPath, string p_UniqAttachId, string p_AttachFilePath, bool p_IsIndexed)
        {
            bool IsTransAdded = false;
            string Query = string.Empty;
            string[] strFields, strData;
            AttachmentValue m_objVal = null;
            string strAttachFilePath = string.Empty;
            System.Collections.ArrayList m_oArrayList = null;
            try
            {
                // An empty id only logs and returns false.
                if (!string.IsNullOrEmpty(p_UniqAttachId))
                {
                    // The map is checked first. Because || short-circuits, TryGetValue runs only
                    // when the id is not in the map, so inside this branch m_oArrayList is
                    // non-null exactly when the value comes from the duplicate queue.
                    if (m_AttachValuesDic.ContainsKey(p_UniqAttachId) || (m_DupAttachmentVal.TryGetValue(p_UniqAttachId, out m_oArrayList) && m_oArrayList.Count > 0))
                    {
                        if (m_oArrayList != null)
                        {
                            lock (p_objDupAttachLock)
                            {
                                // Takes the oldest duplicate. Once its list is empty the id is
                                // removed from m_DupAttachmentVal, so a later path for that id is
                                // stored as a placeholder instead.
                                m_objVal = (AttachmentValue)m_oArrayList[0];
                                m_oArrayList.RemoveAt(0);
                                if (m_oArrayList.Count == 0)
                                    m_DupAttachmentVal.Remove(p_UniqAttachId);

                            }
                        }
                        else
                        {
                            lock (p_objdata)
                            {

                                // The entry leaves the map here, which lets the next call for this
                                // id reach any duplicates queued for it.
                                m_objVal = m_AttachValuesDic[p_UniqAttachId] as AttachmentValue;

                                m_AttachValuesDic.Remove(p_UniqAttachId);
                            }

                        }

                        if (m_objVal == null)
                        {
                            m_objLogFile.Fatal(" StorageBusiness -> UpdateAttachTransaction()----- f_objVal object is null------");
                            return false;
                        }

                        // Keeps the path from the first occurrence of ReaderID onward: with
                        // ReaderID R42, 'out/cases/R42/att/1.bin' becomes 'R42/att/1.bin'. If
                        // ReaderID does not occur, IndexOf returns -1 and Substring throws. The
                        // catch then logs the path with the error.
                        strAttachFilePath = p_AttachFilePath.Substring(p_AttachFilePath.IndexOf(m_objVal.ReaderID));
                        m_objVal.m_AttachmentPath = strAttachFilePath;

                        // The indexed state is stored as the SQLite_Bool_Status description text,
                        // which is the form AddAttachToTransaction compares against.
                        if (p_IsIndexed)
                        {
                            m_objVal.m_IsIndexed = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True);
                        }
                        else
                        {
                            m_objVal.m_IsIndexed = MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.False);
                        }

                        // The placeholder list is ignored, so Attach_Header rows are plain inserts
                        // with their values inlined.
                        Create_Fields_Data(m_objVal, out strFields, out strData);

                        Query = PrepareQuery("Attach_Header", strFields, strData);

                        lock (p_objRunTransaction)
                        {
                            if (!string.IsNullOrEmpty(Query))
                            {
                                m_AttachInsertQueryList.Add(Query);
                                IsTransAdded = true;
                            }
                        }

                        // A flush needs both a path and at least 500 queued inserts. Calls coming
                        // from AddAttachToTransaction pass an empty path and leave the flush to a
                        // later call.
                        if (!string.IsNullOrEmpty(DBPath) && m_AttachInsertQueryList.Count >= 500)
                        {
                            IsTransAdded = RunTransaction(DBPath, TableType.Attachment);
                        }
                    }
                    else
                    {
                        // The path arrived before the metadata, so a placeholder holding only the
                        // untrimmed path is stored for AddAttachToTransaction to pair later. The
                        // path is trimmed to ReaderID only when the pair is completed.
                        m_objVal = new AttachmentValue();
                        m_objVal.AttachmentPath = p_AttachFilePath;
                        lock (p_objdata)
                        {
                            m_AttachValuesDic.Add(p_UniqAttachId, m_objVal);
                        }
                    }
                }
                else
                {
                    m_objLogFile.Fatal(" StorageBusiness -> UpdateAttachTransaction()----- p_UniqAttachId is null------");
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal(" StorageBusiness -> UpdateAttachTransaction()" + Exp.Message);
                m_objLogFile.Fatal("Attachment: " + p_AttachFilePath);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return IsTransAdded;
        }
        /// <summary>
        /// This function will run the query with the output with no value in it. Pass Query and on success value "1" is inserted.
        /// </summary>
        /// <param name="p_strDBPath">SQLite Database File Path</param>
        /// <param name="p_strQuery">SQLIte Query string</param>
        /// <returns>Returns Success of Faliure</returns>
        public bool CreateTable(string p_strDBPath, StringBuilder p_strQuery)
        {
            DataAccessLayer m_objDAL = null;
            bool retVal = false;
            string Password = String.Empty;

            try
            {
                Password = DataAccessLayer.CreateConnectionString(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite);

                if (null == m_objDAL)
                {
                    m_objDAL = new DataAccessLayer(Password, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    m_objDAL.ConnectionString = Password;
                }
                // Runs whatever statement text is given, not only CREATE TABLE, on a new
                // connection. The result is ExecuteQuery's flag, or false if connecting threw.
                retVal = m_objDAL.ExecuteQuery(p_strQuery);
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(System.DateTime.Now.ToString() + " DataAccessLayer    ->  CreateTable    ->  " + exp.StackTrace + System.Environment.NewLine + exp.Message);
            }
            return retVal;
        }
        /// <summary>
        /// This function creates the table, and the columns in the tables having the appropritae type and size. 
        /// </summary>
        /// <param name="p_strTableName">Table Name</param>
        /// <param name="p_Obj">Object having Column Names</param>
        /// <param name="p_objDAL"></param>
        /// <returns>True if table created, false in other cases</returns>
        private bool CreateTable(string p_strTableName, object p_Obj, DataAccessLayer p_objDAL)
        {
            Attribute[] objAttribute = null;
            CustomAttribute objCustomAttribute = null;
            FieldInfo[] myObjectFields = null;
            ArrayList ColumnList = null;
            string colName = string.Empty;
            string strColValue = string.Empty;
            bool IsTableCreated = false;
            try
            {
                // Columns come from public fields, not properties. A field's value is the column
                // name, and its CustomAttribute gives the .NET type and the primary-key flag. A
                // field holding 'RecordItem_ID' with ObjectType Int32 and IsPrimaryKey set yields
                // 'RecordItem_ID INTEGER PRIMARY KEY'.
                myObjectFields = p_Obj.GetType().GetFields();
                if (myObjectFields.Length > 0)
                {
                    ColumnList = new ArrayList();
                    for (int count = 0; count < myObjectFields.Length; count++)
                    {
                        try
                        {
                            objAttribute = Attribute.GetCustomAttributes(myObjectFields[count]);
                            if (objAttribute.Length > 0)
                            {
                                // Only the first attribute is read and cast to CustomAttribute; a
                                // field whose first attribute is another type is logged and
                                // skipped.
                                objCustomAttribute = (CustomAttribute)objAttribute[0];

                                //Checking type given in the class that is to be inserted, and giving appropirate values according to that.
                                strColValue = GetStringFromType(objCustomAttribute.ObjectType);

                                if (objCustomAttribute.IsPrimaryKey)
                                {
                                    colName = Convert.ToString(myObjectFields[count].GetValue(p_Obj));
                                    colName = colName + " " + strColValue + " PRIMARY KEY";
                                }
                                else
                                {
                                    colName = Convert.ToString(myObjectFields[count].GetValue(p_Obj));
                                    // A type that GetStringFromType does not map adds an empty
                                    // type name, leaving the column as its name plus a space.
                                    // SQLite accepts columns without a declared type.
                                    colName = colName + " " + strColValue;
                                }

                                ColumnList.Add(colName);
                            }
                        }
                        catch (Exception Exp)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> CreateTable()[For Loop]:: " + Exp.Message);
                            m_objLogFile.Fatal(Exp.StackTrace);
                        }
                    }

                    // A schema object with no attributed fields creates nothing and returns false.
                    if (ColumnList != null && ColumnList.Count > 0)
                    {
                        IsTableCreated = p_objDAL.CreateTable(p_strTableName, ColumnList);
                        // Renders the same column list once more only to keep the CREATE text in
                        // m_strQuery; the created flag comes from the DAL's CreateTable.
                        m_strQuery = p_objDAL.PrepareCreateTableQuery(p_strTableName, ColumnList).ToString();
                    }
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateTable() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            finally
            {
                objAttribute = null;
                objCustomAttribute = null;
                myObjectFields = null;
                ColumnList = null;
                colName = null;
                strColValue = null;
            }
            return IsTableCreated;
        }
        /// <summary>
        /// Function gets the data table by adding coloumns fetched from the fields of the given object p_Obj.
        /// </summary>
        /// <param name="p_strTableName"> Table Name </param>
        /// <param name="p_Obj">Object with which the table is to be fetched</param>
        /// <param name="p_DataTable">DataTable to return </param>
        private void CreateTable(string p_strTableName, object p_Obj, ref DataTable p_DataTable)
        {
            Attribute[] objAttribute = null;
            CustomAttribute objCustomAttribute = null;
            FieldInfo[] myObjectFields = null;
            ArrayList ColumnList = null;
            string colName = string.Empty;
            string strColValue = string.Empty;
            DataColumn _Column = null;
            bool IsTableCreated = false;
            try
            {
                myObjectFields = p_Obj.GetType().GetFields();
                if (myObjectFields.Length > 0)
                {
                    ColumnList = new ArrayList();
                    for (int count = 0; count < myObjectFields.Length; count++)
                    {
                        try
                        {
                            // Each field with a CustomAttribute adds one DataColumn named by the
                            // field's value. The primary-key flag has no effect on the in-memory
                            // table.
                            objAttribute = Attribute.GetCustomAttributes(myObjectFields[count]);
                            if (objAttribute.Length > 0)
                            {
                                objCustomAttribute = (CustomAttribute)objAttribute[0];
                                strColValue = GetStringFromType(objCustomAttribute.ObjectType);

                                if (objCustomAttribute.IsPrimaryKey)
                                {
                                    colName = Convert.ToString(myObjectFields[count].GetValue(p_Obj));
                                }
                                else
                                {
                                    colName = Convert.ToString(myObjectFields[count].GetValue(p_Obj));
                                }

                                ColumnList.Add(colName);

                                if (strColValue != "System.String")
                                    _Column = new DataColumn(colName, typeof(Object));
                                else
                                    _Column = new DataColumn(colName, typeof(string));

                                // DataColumnCollection.Add throws on a duplicate column name; the
                                // inner catch logs it and that field is skipped.
                                if (_Column != null) p_DataTable.Columns.Add(_Column);
                            }
                        }
                        catch (Exception exp)
                        {
                            m_objLogFile.Fatal("StorageBusiness:->CreateTable()[For Loop]:: " + exp.Message);
                            m_objLogFile.Fatal(exp.StackTrace);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness:=> CreateTable() :: " + exp);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            finally
            {
                objAttribute = null;
                objCustomAttribute = null;
                myObjectFields = null;
                ColumnList = null;
                colName = null;
                strColValue = null;
            }
        }
        /// <summary>
        /// This function prepares Insert query from the parmeters provided along with values and inserts the value into the provided table. 
        /// </summary>
        /// <param name="p_ovjRecord">Object having the record</param>
        /// <param name="p_objDAL">DataAccessLayer for database</param>
        /// <param name="TableName">Table name where the record is to be inserted</param>
        /// <param name="ID">ID of the Record</param>
        /// <returns></returns>
        private bool CreateRecord(object p_ovjRecord, DataAccessLayer p_objDAL, string TableName, out int ID)
        {
            string[] strFields = null;
            string[] strData = null;
            bool retVal = false;
            List<string> _paraColumns = null;
            string strQuery = string.Empty;
            List<ParamProperties> pl = null;
            ParamProperties m_InsertQuery = null;
            ID = 0;
            try
            {
                // With any blob placeholder, the row is inserted as one parameterized statement
                // through Run_TransAction and ID stays 0. Without one, the DAL's CreateRecord
                // inserts inlined values and fills ID.
                _paraColumns = Create_Fields_Data(p_ovjRecord, out strFields, out strData);
                if (_paraColumns.Count > 0)
                {

                    strQuery = PrepareQuery(TableName, strFields, strData, _paraColumns);
                    object[] ColumnValues = GetValuesOfObject_GivenProperties(p_ovjRecord, _paraColumns);
                    m_InsertQuery = new ParamProperties(_paraColumns, strQuery, ColumnValues);

                    pl = new List<ParamProperties>();
                    pl.Add(m_InsertQuery);
                    retVal = p_objDAL.Run_TransAction(pl);

                }
                else
                {
                    retVal = p_objDAL.CreateRecord(TableName, strFields, strData, out ID);
                    // Renders the insert a second time only to keep its text in m_strQuery.
                    m_strQuery = p_objDAL.PrepareInsertQuery(TableName, strFields, strData).ToString();
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateRecord() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            finally
            {
                strFields = null;
                strData = null;
            }
            return retVal;
        }
        /// <summary>
        /// This function prepares Insert query from the parmeters provided along with values and inserts the value into the provided table. 
        /// </summary>
        /// <param name="p_objRecord">Object having the record</param>
        /// <param name="p_objDAL">DataAccessLayer for database</param>
        /// <param name="TableName">Table name where the record is to be inserted</param>
        /// <param name="ID">ID of the Record</param>
        /// <returns></returns>
        private bool CreateRecord(Dictionary<string, string> p_objRecord, DataAccessLayer p_objDAL, string TableName, out int ID)
        {
            string[] strFields = null;
            string[] strData = null;
            bool retVal = false;
            List<string> _paraColumns = null;
            string strQuery = string.Empty;
            List<ParamProperties> pl = null;
            ParamProperties m_InsertQuery = null;
            ID = 0;
            try
            {
                _paraColumns = new List<string>();
                // Keys become column names and values become inlined data. A Dictionary's Keys and
                // Values enumerate in the same order, so each column stays paired with its value.
                // The insert then goes through the DAL's CreateRecord, which fills ID.
                strFields = p_objRecord.Keys.ToArray();
                strData = p_objRecord.Values.ToArray();
                if (_paraColumns.Count > 0)
                {

                    strQuery = PrepareQuery(TableName, strFields, strData, _paraColumns);
                    object[] ColumnValues = GetValuesOfObject_GivenProperties(p_objRecord, _paraColumns);
                    m_InsertQuery = new ParamProperties(_paraColumns, strQuery, ColumnValues);

                    pl = new List<ParamProperties>();
                    pl.Add(m_InsertQuery);
                    retVal = p_objDAL.Run_TransAction(pl);

                }
                else
                {
                    retVal = p_objDAL.CreateRecord(TableName, strFields, strData, out ID);
                    m_strQuery = p_objDAL.PrepareInsertQuery(TableName, strFields, strData).ToString();
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateRecord() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            finally
            {
                strFields = null;
                strData = null;
            }
            return retVal;
        }
        #endregion

        #region Insert,Select,Update,Delete
        /// <summary>
        /// Insert the Record in the respective table. A blocking call which inserts the record in Insert Mode.
        /// </summary>
        /// <param name="p_databasePath">Database Path</param>
        /// <param name="p_enumTabType">Table Type</param>
        /// <param name="f_objTab">Record to be inserted</param>
        /// <returns>ID of inserted record</returns>
        public int InsertRecords(string p_databasePath, TableType p_enumTabType, object f_objTab)
        {
            int ID = 0;
            DataAccessLayer objDAL = null;
            string tableName = string.Empty;
            try
            {
                tableName = getTbNameFrmType(p_enumTabType);
                objDAL = ConnectToDataBase(p_databasePath, "C#NET");
                // CreateRecord's success flag is discarded. The method returns the ID that call
                // filled, which is 0 on the parameterized path and on failure.
                CreateRecord(f_objTab, objDAL, tableName, out ID);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> InsertRecords() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            finally
            {
                objDAL = null;
                tableName = null;
            }
            return ID;
        }
        /// <summary>
        /// Insert the Record in the respective table. A blocking call which inserts the record in Insert Mode.
        /// </summary>
        /// <param name="p_databasePath">Database Path</param>
        /// <param name="p_strTabName">Table Type</param>
        /// <param name="f_objTableColumns">Record to be inserted</param>
        /// <returns>ID of inserted record</returns>
        public int InsertRecords(string p_databasePath, string p_strTabName, Dictionary<string, string> f_objTableColumns)
        {
            int ID = 0;
            DataAccessLayer objDAL = null;
            string tableName = string.Empty;
            try
            {
                tableName = p_strTabName;
                objDAL = ConnectToDataBase(p_databasePath, "C#NET");
                // Same as the TableType overload, but with a caller-given table name and string
                // values.
                CreateRecord(f_objTableColumns, objDAL, tableName, out ID);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> InsertRecords() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            finally
            {
                objDAL = null;
                tableName = null;
            }
            return ID;
        }
        /// <summary>
        /// Adds Record in the respective table with the dataset given.
        /// </summary>
        /// <param name="p_ReaderMD5">ReaderMD5</param>
        /// <param name="p_enumTabType">Table Type</param>
        /// <param name="p_objClass">Record to be added</param>
        /// <returns></returns>
        public void AddRecord(string p_ReaderMD5, TableType p_enumTabType, object p_objClass)
        {
            DataTable objDataTable = null;
            DataRow objDataRow = null;
            try
            {
                // Works on the cached DataSet for p_ReaderMD5, not on a file. p_objClass must be
                // the value class for p_enumTabType, or the cast throws and nothing is added. An
                // absent key leaves the table null, so NewRow throws, and that error is logged
                // too.
                GetTable(p_ReaderMD5, p_enumTabType, out objDataTable);
                objDataRow = objDataTable.NewRow();
                switch (p_enumTabType)
                {
                    case TableType.TableInfo:
                        {
                            TableValue objVal = (TableValue)p_objClass;
                            objDataRow["TableID"] = objVal.m_TableID;
                            objDataRow["Table_Name"] = objVal.m_Table_Name;
                            objDataRow["Table_Type"] = objVal.m_Table_Type;
                            objDataRow["Table_Object"] = objVal.m_Table_Object;
                        }
                        break;
                    case TableType.TableInfoProperty:
                        {
                            TableInfoPropertyValue objVal = (TableInfoPropertyValue)p_objClass;
                            objDataRow["TableID"] = objVal.m_TableItemID;
                            objDataRow["Table_Name"] = objVal.m_TableItem_Name;
                            objDataRow["Table_Object"] = objVal.m_Table_Object;
                            objDataRow["Table_DataPageNoList"] = objVal.m_Table_DataPageNoList;
                            objDataRow["Table_UnAllocatedRegionOffsetList"] = objVal.Table_UnAllocatedRegionOffsetList;
                            objDataRow["Secured_Deleted_Count"] = objVal.m_SecuredDeletedCount;
                            objDataRow["DeletedCount"] = objVal.m_DeletedCount;
                            objDataRow["RecordCount"] = objVal.m_RecordCount;
                            objDataRow["Table_StartOffset"] = objVal.m_TableStartOffset;
                            objDataRow["Table_Type"] = objVal.m_TableItem_Type;
                        }
                        break;
                    case TableType.RecordInfo:
                        {
                            RecordInfoValue objVal = (RecordInfoValue)p_objClass;
                            objDataRow["RecordItem_ID"] = objVal.m_RecordItem_ID;
                            objDataRow["RecordItem_Object"] = objVal.m_RecordItem_Object;
                            objDataRow["RecordItem_Type"] = objVal.m_RecordItem_Type;
                            objDataRow["Table_ID"] = objVal.m_TableItem_ID;
                            objDataRow["RecordDataBase_Type"] = objVal.m_RecordDataBase_Type;
                        }
                        break;
                    case TableType.RecordInfoProperty:
                        {
                            RecordInfoPropertyValue objVal = (RecordInfoPropertyValue)p_objClass;
                            objDataRow["RecordItem_ID"] = objVal.Record_ID;
                            objDataRow["Table_ID"] = objVal.Table_ID;
                            objDataRow["RecordItem_Type"] = objVal.Record_Type;
                            objDataRow["RecordItem_Object"] = objVal.Record_Object;
                            objDataRow["RecordItem_IsOverFlowPage"] = objVal.Record_IsOverFlowPage;
                            objDataRow["RecordItem_PayloadEnd"] = objVal.Record_PayloadEnd;
                            objDataRow["RecordItem_StartOffset"] = objVal.Record_StartOffset;
                            objDataRow["RecordItem_EndOffset"] = objVal.Record_EndOffset;
                            objDataRow["RecordDataBase_Type"] = objVal.Database_Type;
                        }
                        break;
                }
                // For table types outside the four cases, the row is added with every column empty
                // (DBNull).
                objDataTable.Rows.Add(objDataRow);
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> AddRecord() [DataSet] -> " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
        }
        /// <summary>
        /// Function will return dataset of the table data fetched from the database file.
        /// </summary>
        /// <param name="DBFilePath">Database path</param>
        /// <param name="p_objTablEtype">Table type</param>
        /// <param name="filter">Filter values</param>
        /// <returns>Dataset</returns>
        public DataSet ReadRecords(string DBFilePath, TableType p_objTablEtype, string[] fields, Filter[] filter, Logical_Operator p_log_Operator)
        {
            DataSet objDataSet = new DataSet();
            ListDictionary ColumnDataTypes = null;
            string strFilter = null;
            string tableName = string.Empty;
            object p_obj = null;
            DataAccessLayer objDAL = null;

            try
            {
                tableName = getTbNameFrmType(p_objTablEtype);
                // The schema object gives a column-to-type map, so the DAL's prepareFilter can
                // tell which values to quote.
                p_obj = getObjectFromTableType(p_objTablEtype);
                ColumnDataTypes = getFieldsTypesFromObject(p_obj);
                if (!string.IsNullOrEmpty(tableName))
                {
                    objDAL = ConnectToDataBase(DBFilePath, "C#NET");
                    strFilter = objDAL.prepareFilter(filter, ColumnDataTypes, p_log_Operator);
                    // The DataSet starts empty, so an unmapped table type or a failure before this
                    // call returns an empty DataSet rather than null. After this call, the DAL's
                    // result is returned as it is.
                    objDataSet = objDAL.ReadRecords(tableName, fields, strFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecords() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFilter = null;
                tableName = null;
                ColumnDataTypes = null;
                p_obj = null;
            }

            return objDataSet;
        }
        /// <summary>
        /// Function will return an object of the table data fetched from the database file.
        /// </summary>
        /// <param name="DBFilePath">Database path</param>
        /// <param name="p_objTablEtype">Table type</param>
        /// <param name="filter">Filter values</param>
        /// <param name="p_obj">object</param>
        /// <returns>True if records read, false otherws</returns>
        public bool ReadRecord(string DBFilePath, TableType p_objTablEtype, string[] p_Fields, Filter[] filter, Logical_Operator p_log_Operator, out object p_obj)
        {
            p_obj = null;
            bool retVal = false;
            string strFilter = null;
            string tableName = string.Empty;
            object obj = null;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;

            try
            {
                tableName = getTbNameFrmType(p_objTablEtype);
                obj = getObjectFromTableType(p_objTablEtype);
                ColumnDataTypes = getFieldsTypesFromObject(obj);

                if (!string.IsNullOrEmpty(tableName))
                {
                    objDAL = ConnectToDataBase(DBFilePath, "C#NET");
                    strFilter = objDAL.prepareFilter(filter, ColumnDataTypes, p_log_Operator);
                    // The DAL returns the fetched value through p_obj and reports whether the read
                    // succeeded. p_obj stays null when the table type has no name or an exception
                    // occurred.
                    retVal = objDAL.ReadRecord(tableName, p_Fields, strFilter, out p_obj);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [Object] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFilter = null;
                tableName = null;
                ColumnDataTypes = null;
                obj = null;
            }
            return retVal;
        }
        /// <summary>
        /// Function will return dataset of the table data fetched from the database file.
        /// </summary>
        /// <param name="DBFilePath">Database path</param>
        /// <param name="p_strTableName">Table Name</param>
        /// <param name="filter">Filter values</param>
        /// <returns></returns>
        public DataSet ReadRecords(string DBFilePath, string p_strTableName, string[] p_Fields, Filter[] filter, Logical_Operator p_log_Operator)
        {
            DataSet objDataSet = null;
            string strFilter = null;
            string tableName = string.Empty;
            object obj = null;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;

            try
            {
                tableName = p_strTableName;
                if (!string.IsNullOrEmpty(tableName))
                {
                    objDAL = ConnectToDataBase(DBFilePath, "C#NET");
                    // A plain table name has no schema object, so the DAL's filter overload
                    // without column types is used. The result is null, not an empty DataSet, when
                    // the name is empty or the read fails.
                    strFilter = objDAL.prepareFilter(filter);
                    objDataSet = objDAL.ReadRecord(tableName, p_Fields, strFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [DataRow]-> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFilter = null;
                tableName = null;
                ColumnDataTypes = null;
                obj = null;
            }
            return objDataSet;
        }
        /// <summary>
        /// Function will return dataset of the table data fetched from the database using filter query formed from the filterlist provided.
        /// </summary>
        /// <param name="DBFilePath">Database path</param>
        /// <param name="p_strTableName">Table Name</param>
        /// <param name="p_Fields">Fields</param>
        /// <param name="p_objFilterList">Filter List</param>
        /// <returns></returns>
        public DataSet ReadRecords(string DBFilePath, string p_strTableName, string[] p_Fields, List<Filter[]> p_objFilterList, Logical_Operator p_log_Operator)
        {
            DataSet objDataSet = null;
            string strFilter = null;
            string tableName = string.Empty;
            object obj = null;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;

            try
            {
                tableName = p_strTableName;
                if (!string.IsNullOrEmpty(tableName))
                {
                    objDAL = ConnectToDataBase(DBFilePath, "C#NET");
                    // The DAL's list overload turns the whole list of Filter arrays into one
                    // filter expression.
                    strFilter = objDAL.prepareFilter(p_objFilterList);
                    objDataSet = objDAL.ReadRecord(tableName, p_Fields, strFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [DataRow]-> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFilter = null;
                tableName = null;
                ColumnDataTypes = null;
                obj = null;
            }
            return objDataSet;
        }
        /// <summary>
        /// Function will return an object of the table data fetched from the database file.
        /// </summary>
        /// <param name="DBFilePath">Database path</param>
        /// <param name="p_objTablEtype">Table type</param>
        /// <returns>An object</returns>
        public object ReadRecord(string DBFilePath, TableType p_objTablEtype, string[] p_Fields, Filter[] filter, Logical_Operator p_log_Operator)
        {
            object p_Object = null; ;
            string strFilter = null;
            string tableName = string.Empty;
            object obj = null;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;

            try
            {
                tableName = getTbNameFrmType(p_objTablEtype);
                obj = getObjectFromTableType(p_objTablEtype);
                ColumnDataTypes = getFieldsTypesFromObject(obj);
                if (!string.IsNullOrEmpty(tableName))
                {
                    objDAL = ConnectToDataBase(DBFilePath, "C#NET");
                    strFilter = objDAL.prepareFilter(filter, ColumnDataTypes, p_log_Operator);
                    // Uses the DAL's three-argument ReadRecord and returns its result as an
                    // object; the result is null for an unmapped table type or on error.
                    p_Object = objDAL.ReadRecord(tableName, p_Fields, strFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecord() [DataRow]-> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFilter = null;
                tableName = null;
                ColumnDataTypes = null;
                obj = null;
            }
            return p_Object;
        }

        /// <summary>
        /// Function will return dataset of the table data fetched from the database file with filters applied.
        /// </summary>
        /// <param name="DBFilePath">Database path</param>
        /// <param name="p_objTablEtype">Table type</param>
        /// <param name="fields">Fields to be selected</param>
        /// <param name="filter">Filter Values</param>
        /// <returns>Fetched records in dataset</returns>
        public DataSet ReadRecords(string DBFilePath, TableType p_objTablEtype, string[] fields, Filter[] filter, Logical_Operator p_log_Operator, Like_Placeholder p_LikeHolder)
        {
            DataSet objDataSet = new DataSet();
            string strFilter = null;
            string tableName = string.Empty;
            DataAccessLayer objDAL = null;

            try
            {
                tableName = getTbNameFrmType(p_objTablEtype);
                if (!string.IsNullOrEmpty(tableName))
                {
                    objDAL = ConnectToDataBase(DBFilePath, "C#NET");
                    // No column types are looked up here; instead the DAL's prepareFilter overload
                    // takes the LIKE placeholder choice.
                    strFilter = objDAL.prepareFilter(filter, p_log_Operator, p_LikeHolder);
                    objDataSet = objDAL.ReadRecords(tableName, fields, strFilter);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecords() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFilter = null;
                tableName = null;
            }

            return objDataSet;
        }
        /// <summary>
        /// Function gets the record from the table according to the filtering given and the related columns.
        /// </summary>
        /// <param name="p_ReaderMD5"> ID of the record </param>
        /// <param name="p_TableType"> Table type </param>
        /// <param name="p_Filter">Filter Values</param>
        /// <param name="p_log_Operator">Logical Operator</param>
        public DataSet ReadRecords(string p_ReaderMD5, TableType p_TableType, Filter[] p_Filter, Logical_Operator p_log_Operator)
        {

            DataSet _DataSet = null;
            DataSet objDataSet = null;
            DataTable objTable = null;
            DataTable dtAddedNew = null;
            ListDictionary ColumnDataTypes = null;
            object obj = null;
            string strFilter = null;
            try
            {
                // Reads the cached DataSet for this key instead of a file. An absent key leaves
                // _DataSet null, so the table lookup throws and null is returned after logging.
                m_DictCMDataset.TryGetValue(p_ReaderMD5, out _DataSet);
                objTable = _DataSet.Tables[getTbNameFrmType(p_TableType)];

                obj = getObjectFromTableType(p_TableType);
                ColumnDataTypes = getFieldsTypesFromObject(obj);

                // Clone copies the columns but no rows. Matching rows are imported into the copy,
                // so the caller gets a separate table and changing it does not alter the cache.
                dtAddedNew = objTable.Clone();

                strFilter = prepareFilter(p_Filter, ColumnDataTypes, p_log_Operator);
                // DataTable.Select evaluates the filter text from this class's prepareFilter. For
                // a null p_Filter that text is empty, and Select with an empty expression returns
                // every row.
                DataRow[] rows = objTable.Select(strFilter);
                foreach (DataRow ir in rows)
                {
                    dtAddedNew.ImportRow(ir);
                }

                objDataSet = new DataSet();
                objDataSet.Tables.Add(dtAddedNew);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadRecords() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                dtAddedNew = null;
                objTable = null;
                _DataSet = null;
                p_Filter = null;
            }
            return objDataSet;
        }

        public void EmptyDataset(string p_strFileId)
        {
            try
            {
                if (m_DictCMDataset != null)
                {
                    // Dictionary.Remove returns false for an absent key instead of throwing, so a
                    // second removal does nothing.
                    m_DictCMDataset.Remove(p_strFileId);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> EmptyDataset() [DataSet] -> " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes, Logical_Operator p_objLogicalOpr)
        {
            string filterString = string.Empty;
            List<string> filterList = null;
            try
            {
                // Null filters return an empty string without looping.
                if (filters == null)
                    return string.Empty;

                foreach (Filter filter in filters)
                {
                    if (!string.IsNullOrEmpty(filterString))
                    {
                        // Filters are joined with the enum name of p_objLogicalOpr. With
                        // Logical_Operator.OR, an Int32 column Age and a String column Name,
                        // filters Age equal to 5 and Name equal to x give Age = 5 OR Name = 'x'.
                        filterString = filterString + " " + p_objLogicalOpr.ToString() + " ";
                    }

                    try
                    {
                        string strFilterString = null;
                        strFilterString = strFilterString + filter.FieldName + " ";

                        string filterValue = null;
                        if (filter.Operator == Operator.IN)
                        {
                            // IN takes its values from ListValue. Every other operator uses Value
                            // converted with ToString, or null when Value is null.
                            filterList = filter.ListValue;
                        }
                        else
                        {
                            if (filter.Value != null)
                            {
                                filterValue = filter.Value.ToString();
                            }
                            else
                            {
                                filterValue = null;
                            }
                        }

                        switch (filter.Operator)
                        {
                            case Operator.EQUALTO:
                                strFilterString += "= ";
                                break;
                            case Operator.GREATERTHAN:
                                strFilterString += "> ";
                                break;
                            case Operator.GREATERTHANEQUALTO:
                                strFilterString += ">= ";
                                break;
                            case Operator.LESSTHAN:
                                strFilterString += "< ";
                                break;
                            case Operator.LESSTHANEQUALTO:
                                strFilterString += "<= ";
                                break;
                            case Operator.NOTEQUALTO:
                                // NOTEQUALTO adds no trailing space, so the value follows
                                // directly, as in Name <>'x'.
                                strFilterString += "<>";
                                break;
                            case Operator.LIKE:
                                strFilterString += " LIKE ";
                                break;
                            case Operator.IN:
                                strFilterString += " IN ";
                                break;
                            default:
                                strFilterString += "= ";
                                break;
                        }

                        if (filter.Operator == Operator.IN)
                        {
                            // IN values are always quoted and escaped, whatever the column type:
                            // field Id with {3, o'k} becomes Id  IN  ('3','o''k').
                            bool IsFirst = true;
                            filterValue = " (";
                            foreach (string strval in filterList)
                            {
                                if (!IsFirst) filterValue += ",";
                                filterValue = filterValue + "'" + EscapeSqlLiteral(strval) + "'";
                                IsFirst = false;
                            }
                            filterValue += ")";
                        }

                        if (filter.Operator != Operator.IN)
                        {
                            // The column type is the full .NET type name from the schema's
                            // CustomAttribute. String, DateTime and any other or unknown type are
                            // escaped and quoted. Int32 and Double values go in bare, giving Age =
                            // 5 rather than Age = '5'.
                            string Type = (string)ColumnDataTypes[filter.FieldName] as string;
                            if (Type != null)
                            {
                                switch (Type)
                                {
                                    case "System.String":
                                        if (filter.Operator == Operator.LIKE)
                                        {
                                            // LIKE on a string column wraps the value in % on both
                                            // sides, making it a contains match: report becomes
                                            // '%report%'.
                                            filterValue = "'%" + EscapeSqlLiteral(filterValue) + "%'";
                                        }
                                        else
                                        {
                                            filterValue = "'" + EscapeSqlLiteral(filterValue) + "'";
                                        }
                                        break;
                                    case "System.DateTime":
                                        filterValue = "'" + EscapeSqlLiteral(filterValue) + "'";
                                        break;
                                    case "System.Int32":
                                    case "System.Double":
                                        break;
                                    default:
                                        filterValue = "'" + EscapeSqlLiteral(filterValue) + "'";
                                        break;
                                }

                            }
                            else
                            {
                                filterValue = "'" + EscapeSqlLiteral(filterValue) + "'";
                            }

                        }

                        // An equality test whose bare value is the text null is rewritten to IS
                        // form, so Age = followed by null becomes Age Is null. Only Int32 and
                        // Double values are bare, so quoted strings never take this branch.
                        if (strFilterString.EndsWith(" = ") && filterValue == "null")
                        {
                            filterString = filterString + strFilterString.Replace(" = ", " Is ") + filterValue;
                        }
                        else
                        {
                            filterString = filterString + strFilterString + filterValue;
                        }

                    }
                    catch (Exception exp)
                    {
                        m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + exp.StackTrace + System.Environment.NewLine + exp.Message);

                    }

                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + exp.StackTrace + System.Environment.NewLine + exp.Message);
            }
            return filterString;
        }
        /// <summary>
        /// Function is used to read the count of any table in the database
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_TbType">Table Type</param>
        /// <param name="p_Filter">Filter values</param>
        /// <param name="p_objOperator">Logical Operator</param>
        /// <returns>Count if records in terms of integer</returns>
        public int ReadCount(string DBPath, TableType p_TbType, Filter[] p_Filter, Logical_Operator p_objOperator)
        {
            StringBuilder strQuery = null;
            string strTableType = string.Empty;
            string Filter = string.Empty;
            int Count = 0;
            object obj = null;
            object Res;
            ListDictionary ColumnDataTypes = null;
            DataAccessLayer objDAL = null;
            try
            {
                strTableType = getTbNameFrmType(p_TbType);
                strQuery = new StringBuilder();
                // With filters, the WHERE text comes from a DAL without a connection, using the
                // schema object's column types; without filters, every row is counted. The table
                // name is wrapped in brackets, which SQLite accepts as identifier quotes.
                if (p_Filter != null)
                {
                    obj = getObjectFromTableType(p_TbType);
                    ColumnDataTypes = getFieldsTypesFromObject(obj);
                    objDAL = new DataAccessLayer();
                    Filter = objDAL.prepareFilter(p_Filter, ColumnDataTypes, p_objOperator);
                    strQuery.Append("SELECT COUNT(*) AS NUM FROM [" + strTableType + "] WHERE " + Filter);

                }
                else
                {
                    strQuery.Append("SELECT COUNT(*) AS NUM FROM [" + strTableType + "]");
                }
                objDAL = ConnectToDataBase(DBPath, "C#NET");
                // The count arrives through Res, and Convert.ToInt32 turns a null Res into 0.
                objDAL.ExecuteScalar(strQuery, out Res);
                Count = Convert.ToInt32(Res);
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadCount() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            finally
            {
                strQuery = null;
                strTableType = null;
                obj = null;
                ColumnDataTypes = null;
            }
            return Count;
        }
        /// <summary>
        /// Function is used to read the count of any table in the database
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_TbType">Table Type</param>
        /// <param name="p_ListFilter">Filter values</param>
        /// <param name="p_ColumnName">Column Name</param>
        /// <returns>Count if records in terms of integer</returns>
        public int ReadCount(string DBPath, TableType p_TbType, List<string> p_ListFilter, string p_ColumnName)
        {
            string strQuery = string.Empty;
            string strTableType = string.Empty;
            string Filter = string.Empty;
            int Count = 0;
            DataTable dtCount = null;
            DataSet Ds = null;
            DataAccessLayer objDAL = null;
            try
            {
                strTableType = getTbNameFrmType(p_TbType);
                if (p_ListFilter != null)
                {
                    objDAL = new DataAccessLayer();
                    // The DAL builds the WHERE text from the id list and p_ColumnName.
                    Filter = objDAL.prepareFilter(p_ListFilter, p_ColumnName);
                    strQuery = "SELECT COUNT(*) AS NUM FROM [" + strTableType + "] WHERE " + Filter;
                }
                else
                {
                    strQuery = "SELECT COUNT(*) AS NUM FROM [" + strTableType + "]";
                }
                // The query goes through ReadEntriesFromDB, which also replaces m_objReadDAL, so
                // later paging refers to this count's connection. Filter is reused to receive the
                // error text. The count is read from column NUM of the first row.
                Ds = ReadEntriesFromDB(DBPath, strQuery, out Filter);
                if (Ds != null && Ds.Tables.Count > 0)
                {
                    dtCount = Ds.Tables[0];
                    Count = Convert.ToInt32(dtCount.Rows[0]["NUM"]);
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadCount() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return Count;
        }
        /// <summary>
        /// Function is used to delete records in a table based on the filters provided
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_objTableType">Table Type</param>
        /// <param name="objFilter">Filter values</param>
        /// <param name="p_objOperator">Logical Operator</param>
        /// <returns>Success of Faliure</returns>
        public bool DeleteRecords(string DBPath, TableType p_objTableType, Filter[] objFilter, Logical_Operator p_objOperator)
        {
            bool Is_Deleted = false;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;
            string tableName = string.Empty;
            string strFilter = string.Empty;
            try
            {
                tableName = getTbNameFrmType(p_objTableType);
                objDAL = ConnectToDataBase(DBPath, "C#NET");
                // Column types come from the table in the database through getDataTypes, not from
                // a schema object.
                ColumnDataTypes = objDAL.getDataTypes(tableName);
                strFilter = objDAL.prepareFilter(objFilter, ColumnDataTypes, p_objOperator);
                Is_Deleted = objDAL.DeleteRecord(tableName, strFilter);
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> DeleteRecords() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return Is_Deleted;
        }
        /// <summary>
        /// Function that  updates the values in the given table with the values given.
        /// </summary>
        /// <param name="p_dbPath">Database Path</param>
        /// <param name="p_enumTabType">Table Type</param>
        /// <param name="fields">Column names to be updated</param>
        /// <param name="data">Column Values to be updated</param>
        /// <param name="p_objFilters">Where Condition that tells which values are to be updated</param>
        /// <param name="p_objLog_Oper">Logical Operator</param>
        /// <returns>Success of Faliure</returns>
        public bool UpdateRecord(string p_dbPath, TableType p_enumTabType, string[] fields, string[] data, Filter[] p_objFilters, Logical_Operator p_objLog_Oper)
        {
            string strQuery = string.Empty;
            string tableName = string.Empty;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;
            bool Flag = false;
            string strFilter = string.Empty;
            try
            {
                objDAL = ConnectToDataBase(p_dbPath, "C#NET");
                tableName = getTbNameFrmType(p_enumTabType);
                // As in DeleteRecords, the filter's column types come from the database table
                // itself.
                ColumnDataTypes = objDAL.getDataTypes(tableName);
                strFilter = objDAL.prepareFilter(p_objFilters, ColumnDataTypes, p_objLog_Oper);
                if (objDAL != null)
                    Flag = objDAL.UpdateRecord(tableName, fields, data, strFilter);
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecord() (overloaded) [6 params] :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
                Flag = false;
            }
            finally
            {
                strQuery = null;
                tableName = null;
                objDAL = null;
                ColumnDataTypes = null;
            }
            return Flag;
        }
        /// <summary>
        /// This function is overloaded function to Update Records in a Table.
        /// </summary>
        /// <param name="p_dbPath">DataBase Path</param>
        /// <param name="p_enumTabType">table Type</param>
        /// <param name="fields">Column Fields </param>
        /// <param name="data">Column Data to be Updated</param>
        /// <param name="WhereExpresn">Where Condition </param>
        /// <returns> Updated Records </returns>
        public bool UpdateRecord(string p_dbPath, TableType p_enumTabType, string[] fields, string[] data, string WhereExpresn)
        {
            bool Flag = false;
            string tableName = string.Empty;
            DataAccessLayer objDAL = null;
            try
            {
                tableName = getTbNameFrmType(p_enumTabType);
                objDAL = ConnectToDataBase(p_dbPath, "C#NET");
                // WhereExpresn goes to the DAL unchanged, so the caller must quote any values in
                // it and double their single quotes.
                if (objDAL != null && objDAL.UpdateRecord(tableName, fields, data, WhereExpresn)) Flag = true; else Flag = false;
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecord() (overloaded) [5 params] :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
                Flag = false;
            }
            return Flag;
        }

        /// <summary>
        /// This function is to Update Record in a table of a Blob type ( uses the property of PropertyAttribute TypeIsBlob )
        /// </summary>
        /// <param name="p_ReaderMD5">ReaderMD5 </param>
        /// <param name="p_CaseId">Case Id</param>
        /// <param name="p_TableType">Table Type</param>
        /// <param name="Field">Column Field</param>
        /// <param name="Values">Column Values</param>
        /// <param name="p_Filter">Filters</param>
        /// <param name="p_log_Operator">Logical Operator</param>
        public void UpdateTableRecord(string p_ReaderMD5, string p_CaseId, TableType p_TableType, string[] Field, byte[] Values, Filter[] p_Filter, Logical_Operator p_log_Operator)
        {

            DataSet _DataSet = null; ;
            DataSet objDataSet = null;
            DataTable objTable = null;
            DataTable dtAddedNew = null;
            ListDictionary ColumnDataTypes = null;
            object obj = null;
            string strFilter = null;

            try
            {
                // Changes only the cached DataSet for p_ReaderMD5; nothing is written to a file.
                m_DictCMDataset.TryGetValue(p_ReaderMD5, out _DataSet);
                objTable = _DataSet.Tables[getTbNameFrmType(p_TableType)];

                obj = getObjectFromTableType(p_TableType);
                ColumnDataTypes = getFieldsTypesFromObject(obj);

                strFilter = prepareFilter(p_Filter, ColumnDataTypes, p_log_Operator);
                DataRow[] rows = objTable.Select(strFilter);

                // Only the first matching row gets the bytes: Table_Object for the two table
                // types, RecordItem_Object for the two record types. With no matching row, rows[0]
                // throws and the catch logs it. Table types outside these four change nothing.
                switch (p_TableType)
                {
                    case TableType.TableInfo:
                        rows[0]["Table_Object"] = Values;
                        break;
                    case TableType.TableInfoProperty:
                        rows[0]["Table_Object"] = Values;
                        break;
                    case TableType.RecordInfo:
                        rows[0]["RecordItem_Object"] = Values;
                        break;
                    case TableType.RecordInfoProperty:
                        rows[0]["RecordItem_Object"] = Values;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateTableRecord()  :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        public bool UpdateRecord(string p_dbPath, TableType p_enumTabType, object p_ObjValues, Filter[] p_objFilters, Logical_Operator p_objLog_Oper)
        {
            string strQuery = string.Empty;
            string tableName = string.Empty;
            string[] strColumns = null;
            string[] dataColumns = null;
            object[] ColumnValues = null;

            ParamProperties objParamObj = null;
            List<string> _ColumnParams = null;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = null;
            bool Flag = false;
            string strFilter = string.Empty;
            try
            {
                objDAL = ConnectToDataBase(p_dbPath, "C#NET");
                tableName = getTbNameFrmType(p_enumTabType);
                ColumnDataTypes = objDAL.getDataTypes(tableName);
                strFilter = objDAL.prepareFilter(p_objFilters, ColumnDataTypes, p_objLog_Oper);

                // Only mapped properties with non-null values become SET columns. Blob properties
                // become '@' parameters whose values are gathered in the same order.
                _ColumnParams = Create_Fields_Data_Update(p_ObjValues, out strColumns, out dataColumns);
                ColumnValues = GetValuesOfObject_GivenProperties(p_ObjValues, _ColumnParams);
                // strQuery is still empty here; the ParamProperties carries the parameter names
                // and values for UpdateParamRecord.
                objParamObj = new ParamProperties(_ColumnParams, strQuery, ColumnValues);

                if (objDAL != null)
                    objDAL.UpdateParamRecord(tableName, strColumns, dataColumns, objParamObj, strFilter);
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecord() (overloaded) [6 params] :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
                Flag = false;
            }
            finally
            {
                strQuery = null;
                tableName = null;
                objDAL = null;
                ColumnDataTypes = null;
            }
            return Flag;
        }
        /// <summary>
        /// Function that updates the Records in a table with the filters provided.
        /// </summary>
        /// <param name="p_dbPath">Database Path</param>
        /// <param name="p_enumTabType">Table Type</param>
        /// <param name="p_Fields">Columns</param>
        /// <param name="p_Data">Values</param>
        /// <param name="p_objFilters">Where Condition</param>
        /// <param name="p_ColumnName">Colume Name</param>
        /// <returns></returns>
        public bool UpdateRecordINClause(string p_dbPath, TableType p_enumTabType, string[] p_Fields, string[] p_Data, List<string> p_objFilters, string p_ColumnName)
        {
            string strQuery = string.Empty;
            string tableName = string.Empty;
            DataAccessLayer objDAL = null;
            bool Flag = false;
            List<string> _lstIDS = null;
            try
            {
                objDAL = ConnectToDataBase(p_dbPath, "C#NET");
                tableName = getTbNameFrmType(p_enumTabType);
                // Lists of 20 or more ids are updated in chunks of 20, one UPDATE per chunk, so 45
                // ids run as chunks of 20, 20 and 5. Lists of 19 or fewer go in a single
                // statement.
                if (p_objFilters.Count >= 20)
                {
                    _lstIDS = new List<string>();
                    int Start = 0;
                    int Max = 20;
                    int count = 20;
                    while (Max <= p_objFilters.Count)
                    {
                        try
                        {
                            _lstIDS = p_objFilters.GetRange(Start, count);
                            strQuery = objDAL.prepareFilter(_lstIDS, p_ColumnName);
                            // Flag keeps only the latest chunk's result.
                            if (objDAL != null) Flag = objDAL.UpdateRecord(tableName, p_Fields, p_Data, strQuery);
                            Start = Max;
                            Max = Max + 20;
                            // Clamping Max to the list size shortens the final chunk. With 45 ids,
                            // after the second chunk Start is 40 and Max becomes 45, so count is
                            // 5. After that chunk Start equals Max and the loop breaks, so no
                            // empty chunk is sent. Exactly 40 ids stop after two chunks in the
                            // same way.
                            if (Max >= p_objFilters.Count)
                            {
                                Max = p_objFilters.Count;
                                count = p_objFilters.Count - Start;
                            }
                            if (Start == Max)
                            {
                                break;
                            }
                        }
                        catch (Exception exp)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> UpdateRecordINClause() [While Loop] :: " + exp.Message);
                            m_objLogFile.Fatal(exp.StackTrace);
                        }
                    }
                }
                else
                {
                    strQuery = objDAL.prepareFilter(p_objFilters, p_ColumnName);
                    if (objDAL != null) Flag = objDAL.UpdateRecord(tableName, p_Fields, p_Data, strQuery);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateRecordINClause() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                Flag = false;
            }
            return Flag;
        }
        /// <summary>
        /// Function that returns the filtered dataset from the datafile.
        /// </summary>
        /// <param name="p_dataBasePath">Database Path</param>
        /// <param name="p_enumTabType">Table path</param>
        /// <param name="p_objFilter">Column Values /Where Condition</param>
        /// <returns></returns>
        public DataSet GetFilteredTable(string p_dataBasePath, TableType p_enumTabType, Filter[] p_objFilter)
        {
            string strFilter = string.Empty;
            string tableName = string.Empty;
            DataSet objRecordSet = null;
            object obj = null;
            DataAccessLayer objDAL = null;
            ListDictionary ColumnDataTypes = new ListDictionary();
            try
            {
                tableName = getTbNameFrmType(p_enumTabType);
                obj = getObjectFromTableType(p_enumTabType);
                ColumnDataTypes = getFieldsTypesFromObject(obj);
                objDAL = ConnectToDataBase(p_dataBasePath, "C#NET");
                // Uses the DAL's prepare_Filter overload, which takes column types but no logical
                // operator, and passes a null field list to ReadRecords.
                strFilter = objDAL.prepare_Filter(p_objFilter, ColumnDataTypes);
                objRecordSet = objDAL.ReadRecords(tableName, null, strFilter);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness Class -> GetFilteredTable");
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {

                ColumnDataTypes = null;
                objDAL = null;
                strFilter = null;
                tableName = null;
                obj = null;
            }
            return objRecordSet;
        }
        /// <summary>
        /// This fucntion Gets the Duplicate MD5 values from the MD5 Database. It stores the values in a data table.
        /// </summary>
        /// <param name="p_strDBPath">DBPath</param>
        /// <returns>Data Table having MD5 Values</returns>
        public DataTable GetDuplicateMD5FromDB(string p_strDBPath)
        {
            string filterString = string.Empty;
            string[] Fields;
            DataSet _DataSet = null;
            DataTable objDataTable = null;
            try
            {
                Fields = new string[] { "MD5ID", "MD5Text", "FilePath", "CaseID" };
                // Reads MD5ID, MD5Text, FilePath and CaseID from MD5_Header with no filter and
                // returns the first table. No grouping by MD5Text happens here.
                _DataSet = ReadRecords(p_strDBPath, TableType.MD5, Fields, null, Logical_Operator.OR);
                if (_DataSet != null) objDataTable = _DataSet.Tables[0];
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetDuplicateMD5FromDB() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            finally
            {
                filterString = null;
            }
            return objDataTable;
        }
        /// <summary>
        /// This function fetches the values from the database which has lastNRecord and then returns it as a data table.
        /// </summary>
        /// <param name="p_DBPath">DB Path</param>
        /// <param name="p_TBType">Table Type</param>
        /// <param name="p_OrderbyCol">Order By Clause's Column</param>
        /// <param name="Fields">Columns</param>
        /// <param name="NumberOfRecord">NUmber of Values to Fetch</param>
        /// <returns>Data Table</returns>
        public DataTable GetLastNRecords(string p_DBPath, TableType p_TBType, string p_OrderbyCol, string[] Fields, int NumberOfRecord)
        {
            StringBuilder strQuery = null;
            string strTableType = string.Empty;
            string strErrorMessage = string.Empty;
            DataSet objDataset = null;
            DataTable objDataTable = null;
            try
            {
                strTableType = getTbNameFrmType(p_TBType);
                strQuery = new StringBuilder();
                // Builds SELECT fields FROM table order by column DESC LIMIT n. For example,
                // fields {MD5ID, MD5Text}, TableType.MD5, column MD5ID and 10 give SELECT
                // MD5ID,MD5Text FROM MD5_Header order by MD5ID DESC LIMIT 10, which is the ten
                // rows with the highest MD5ID. Field and column names are inserted unquoted, so
                // they are expected to be plain column names.
                strQuery.Append("SELECT ");
                strQuery.Append(string.Join(",", Fields));
                strQuery.Append(" FROM ");
                strQuery.Append(strTableType);
                strQuery.Append(" order by ");
                strQuery.Append(p_OrderbyCol);
                strQuery.Append(" DESC LIMIT ");
                strQuery.Append(NumberOfRecord);
                // Runs through ReadEntriesFromDB, which also replaces m_objReadDAL.
                objDataset = ReadEntriesFromDB(p_DBPath, strQuery.ToString(), out strErrorMessage);
                if (objDataset != null && objDataset.Tables.Count > 0)
                {
                    objDataTable = objDataset.Tables[0];
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetLastNRecords() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return objDataTable;
        }
        /// <summary>
        /// This Function gives back the previous page dataset of the given query from the current connection.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_strQuery">Search Query</param>
        /// <returns>Dataset with page data</returns>
        public DataSet GetPrevPageData(string DBPath, string p_strQuery)
        {
            DataSet p_retDs = null;
            string strError = string.Empty;
            DataAccessLayer objDAL = null;
            // If no ReadEntriesFromDB or ExecuteQuery has run on this instance, m_objReadDAL is
            // null, the call throws, and null is returned after logging.
            try
            {
                // This pages through the shared m_objReadDAL that the last ReadEntriesFromDB or
                // ExecuteQuery call set up. DBPath is not used here.
                p_retDs = m_objReadDAL.PrevDataSet(p_strQuery);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            return p_retDs;
        }
        /// <summary>
        /// This Function gives back the next page dataset of the given query from the current connection.
        /// </summary>
        /// <param name="DBPath">Database Path</param>
        /// <param name="p_strQuery">Search Query</param>
        /// <returns>Dataset with page data</returns>
        public DataSet GetNextPageData(string DBPath, string p_strQuery)
        {
            DataSet p_retDs = null;
            string strError = string.Empty;
            DataAccessLayer objDAL = null;
            try
            {
                // Like GetPrevPageData, this depends on m_objReadDAL having been set earlier, and
                // DBPath is not read.
                p_retDs = m_objReadDAL.NextDataSet(p_strQuery);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            return p_retDs;
        }
        /// <summary>
        /// Returns DataSet based on p_strSelectQuery for the given database.
        /// </summary>
        /// <param name="DBPath">Database Path where the query needs to be executed.</param>
        /// <param name="p_strSelectQuery">string p_strSelectQuery is query that is to be executed with</param>
        /// <param name="p_strErrorMsg"> out parameter to fetch the Message status from the function using DataAccessLayer</param>
        /// <returns>DataSet, the output of query executed</returns>
        public DataSet ReadEntriesFromDB(string DBPath, string p_strSelectQuery, out string p_strErrorMsg)
        {
            DataSet retDataSet = null;
            string strError = string.Empty;
            DataAccessLayer objDAL = null;
            try
            {
                // Replaces m_objReadDAL on every call, so paging afterwards continues from this
                // query's connection rather than an earlier one.
                m_objReadDAL = ConnectToDataBase(DBPath, "C#NET");
                StringBuilder selectionQuery = new StringBuilder(p_strSelectQuery);
                retDataSet = m_objReadDAL.ExecuteRead(selectionQuery, false, out strError);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            // Assigned after the try so the out parameter is set on every path, including after a
            // caught exception.
            p_strErrorMsg = strError;
            return retDataSet;
        }
        /// <summary>
        /// ReadSingleEntryFromDB Function will fetch the single value (as in one entry/single blob) from the corresponding table in the database.
        /// </summary>
        /// <param name="DBPath">Database Path where the query needs to be executed.</param>
        /// <param name="p_strSelectQuery">string p_strSelectQuery is query that is to be executed with</param>
        /// <returns> returns a byte array</returns>
        public byte[] ReadSingleEntryFromDB(string DBPath, string p_strSelectQuery)
        {
            DataSet retDataSet = null;
            DataAccessLayer objDAL = null;
            byte[] Value = null;
            try
            {
                objDAL = ConnectToDataBase(DBPath, "C#NET");
                StringBuilder selectionQuery = new StringBuilder(p_strSelectQuery);
                // Uses its own connection, not m_objReadDAL, so paging state is unaffected. It
                // returns the byte array from ExecuteSingleValueRead, or null on error.
                Value = objDAL.ExecuteSingleValueRead(selectionQuery);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> ReadEntriesFromDB() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            return Value;
        }

        /// <summary>
        /// This function gets the Table ( a data table ) from the dataset.
        /// </summary>
        /// <param name="p_ReaderMD5">ID of the Dataset</param>
        /// <param name="p_enumTabType">Table Type</param>
        /// <param name="p_dataTable">Data Tanble Returned to the function</param>
        private void GetTable(string p_ReaderMD5, TableType p_enumTabType, out DataTable p_dataTable)
        {
            DataSet objDataSet = null;
            DataTable objDataTable = null;
            try
            {
                // An absent key leaves the out value null, and so does a table name the DataSet
                // lacks, because DataTableCollection's name indexer returns null.
                m_DictCMDataset.TryGetValue(p_ReaderMD5, out objDataSet);
                if (objDataSet != null)
                {
                    objDataTable = objDataSet.Tables[getTbNameFrmType(p_enumTabType)];
                }
                p_dataTable = objDataTable;
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetTable() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            // Assigned again after the try so the out parameter is definitely assigned even when
            // the catch runs, as C# requires before returning.
            p_dataTable = objDataTable;
        }
        #endregion

        #region De Dup
        /// <summary>
        /// This function updates the Dup Entries in the Databse and gives back the success or failure status. 
        /// </summary>
        /// <param name="DBPath">DataBase Path</param>
        /// <returns>Success Status</returns>
        public bool UpdateDeDupEntries(string DBPath)
        {
            DataAccessLayer p_objDal = null;
            StringBuilder p_objStrBuilder = null;
            DataSet dsGlobalDup = null;
            bool IsSuccess = false;
            try
            {
                p_objDal = ConnectToDataBase(DBPath, "C#NET");
                // Calls DeleteRecord on the Temp table with a null filter before marking
                // duplicates.
                p_objDal.DeleteRecord("Temp", null);

                p_objStrBuilder = new StringBuilder();
                // Builds UPDATE [Duplicate_MD5] SET IsDup = true-value WHERE MD5Text IN (SELECT
                // MD5Text FROM Duplicate_MD5 GROUP BY MD5Text Having Count(*) > 1). Every row
                // whose hash occurs at least twice is flagged, first occurrence included. Three
                // rows sharing one MD5Text all get IsDup, while a hash seen only once is
                // untouched. The true value is appended unquoted.
                p_objStrBuilder.Append("UPDATE [");
                p_objStrBuilder.Append("Duplicate_MD5");
                p_objStrBuilder.Append("] SET ");
                p_objStrBuilder.Append("IsDup");
                p_objStrBuilder.Append(" = ");
                p_objStrBuilder.Append(MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True));
                p_objStrBuilder.Append(" WHERE ");
                p_objStrBuilder.Append("MD5Text");
                p_objStrBuilder.Append(" IN (SELECT ");
                p_objStrBuilder.Append("MD5Text");
                p_objStrBuilder.Append(" FROM ");
                p_objStrBuilder.Append("Duplicate_MD5");
                p_objStrBuilder.Append(" GROUP BY ");
                p_objStrBuilder.Append("MD5Text");
                p_objStrBuilder.Append(" Having Count(*) > 1)");

                p_objDal.ExecuteQuery(p_objStrBuilder);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateDeDupEntries() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                p_objDal = null;
                p_objStrBuilder = null;
                dsGlobalDup = null;
            }
            return IsSuccess;
        }
        /// <summary>
        /// This function Updates the Parent Child Status in the database and gives back the success or Failure
        /// </summary>
        /// <param name="DTMD5Entries"></param>
        /// <param name="p_objDal"></param>
        /// <returns>Success Status's</returns>
        private bool UpdateParentChildStatus(DataTable DTMD5Entries, DataAccessLayer p_objDal)
        {
            string[] strFields;
            string[] strData;
            string strQuery = string.Empty;
            string strFullQuery = string.Empty;
            List<string> lstQuery = null;
            bool isTrans = false;
            int BatchSize = 0;
            try
            {
                lstQuery = new List<string>();
                if (DTMD5Entries.Rows.Count > 0)
                {
                    foreach (DataRow dr in DTMD5Entries.Rows)
                    {
                        try
                        {
                            BatchSize++;
                            strFields = new string[] { "Parent" };
                            strData = new string[] { "1" };
                            strQuery = "Parent <> 1 AND MD5ID = " + Convert.ToString(dr["MD5ID"]);
                            strFullQuery = strFullQuery + p_objDal.PrepareUpdateQuery("Duplicate_MD5", strFields, strData, strQuery).ToString() + ";";

                            strFields = new string[] { "IsDup" };
                            strData = new string[] { MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True) };
                            strQuery = "MD5Text = '" + EscapeSqlLiteral(Convert.ToString(dr["MD5Text"])) + "' AND MD5ID <> " + Convert.ToString(dr["MD5ID"]);
                            strFullQuery = strFullQuery + p_objDal.PrepareUpdateQuery("Duplicate_MD5", strFields, strData, strQuery).ToString() + ";";
                            if (BatchSize >= 30)
                            {
                                lstQuery.Add(strFullQuery);
                                strFullQuery = string.Empty;
                                BatchSize = 0;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus()[For Loop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                    if (!string.IsNullOrEmpty(strFullQuery))
                    {
                        lstQuery.Add(strFullQuery);
                    }
                    p_objDal.Run_TransAction(lstQuery);
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return isTrans;
        }
        /// <summary>
        /// This function updates the Status of Duplicate Mail in the MD5 Database.
        /// </summary>
        /// <param name="p_objUpdateMd5Id">List of Ids to Update</param>
        /// <param name="p_strDBPath">Database Path</param>
        /// <returns></returns>
        public bool UpdateMailDupStatus(List<int> p_objUpdateMd5Id, string p_strDBPath)
        {
            bool IsSuccess = false;
            string whereClause = string.Empty;
            List<string> lstQuery = null;
            DataAccessLayer objDAL = null;
            string[] strFields;
            string[] strData;
            try
            {
                lstQuery = new List<string>();
                if (p_objUpdateMd5Id.Count > 0)
                {
                    objDAL = ConnectToDataBase(p_strDBPath, "C#NET");

                    strFields = new string[] { "IsDup" };
                    strData = new string[] { MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True) };

                    // The where clause ends with the EQUALTO text, and each id is appended to it.
                    // Each statement therefore reads IsDup, the NOTEQUALTO text, the true value,
                    // AND MD5ID, the EQUALTO text and the id. The first condition leaves rows
                    // already flagged unchanged, and the operator spellings come from the enum
                    // descriptions.
                    whereClause = "IsDup" + MessageClass_DAL.GetEnumDescription(Operator.NOTEQUALTO) + MessageClass_DAL.GetEnumDescription(SQLite_Bool_Status.True) + " AND MD5ID" + MessageClass_DAL.GetEnumDescription(Operator.EQUALTO);
                    foreach (int MD5ID in p_objUpdateMd5Id)
                    {
                        try
                        {
                            lstQuery.Add(objDAL.PrepareUpdateQuery("MD5_Header", strFields, strData, whereClause + MD5ID.ToString()).ToString());
                            // Sends a batch at 500 statements and clears it only on success, so a
                            // failed batch is resent with the next one.
                            if (lstQuery.Count >= 500)
                            {
                                bool IsBatchCommitted = objDAL.Run_TransAction(lstQuery);
                                if (IsBatchCommitted) lstQuery.Clear();
                            }
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus()[For Loop] :: " + ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }
                    // Sends whatever remains after the loop, including any statements a failed
                    // batch left behind.
                    objDAL.Run_TransAction(lstQuery);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> UpdateParentChildStatus() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                strFields = null;
                strData = null;
                whereClause = null;
                lstQuery = null;
                objDAL = null;
            }
            return IsSuccess;
        }
        #endregion

        #region Create Indexes
        /// <summary>
        /// Function that creates the index on a table on given columns.
        /// </summary>
        /// <param name="p_strDBPath">Database Path</param>
        /// <param name="p_TBType">Table Type</param>
        /// <param name="p_IndexName">Index Name</param>
        /// <param name="ColumnNames">Column Name</param>
        /// <returns>Success of Faliure</returns>
        public bool CreateIndex(string p_strDBPath, TableType p_TBType, string p_IndexName, string[] ColumnNames)
        {
            string strTableName = string.Empty;
            bool retVal = false;
            DataAccessLayer p_objDal = null;
            System.Text.StringBuilder strQuery = null;
            try
            {
                p_objDal = ConnectToDataBase(p_strDBPath, "C#NET");
                strTableName = getTbNameFrmType(p_TBType);
                // The table name comes from p_TBType, while the index and column names go to
                // PrepareIndexQuery unchanged; ExecuteQuery's flag is returned.
                strQuery = p_objDal.PrepareIndexQuery(strTableName, p_IndexName, ColumnNames);
                retVal = p_objDal.ExecuteQuery(strQuery);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateIndex() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return retVal;
        }
        #endregion

        #region Miscellaneous
                
        /// <summary>
        /// Function to create Tables on which the inherited library will use.
        /// </summary>
        /// <param name="p_objDBType">DataBase Type</param>
        /// <param name="p_objDAL">Database Layer</param>
        /// <returns>Success or Faliure</returns>
        public bool CreateDatabaseWiseTables(DatabaseType p_objDBType, DataAccessLayer p_objDAL)
        {
            TableType[] db_Types = null;
            string p_tableName = string.Empty;
            object objTable = null;
            bool Flag = false;
            try
            {
                // Each table type of this database kind is created from its schema object, and a
                // failure for one is logged before the loop moves on to the next. An unmapped
                // database kind yields a null list whose Length throws, and false is returned.
                db_Types = getDatabaseWiseTables(p_objDBType);
                if (db_Types.Length > 0)
                {
                    for (int count = 0; count < db_Types.Length; count++)
                    {
                        try
                        {
                            p_tableName = getTbNameFrmType(db_Types[count]);
                            objTable = getObjectFromTableType(db_Types[count]);
                            CreateTable(p_tableName, objTable, p_objDAL);
                        }
                        catch (Exception Exp)
                        {
                            m_objLogFile.Fatal("StorageBusiness -> CreateDatabaseWiseTables()[ForLoop] :: " + Exp.Message);
                            m_objLogFile.Fatal(Exp.StackTrace);
                        }
                    }
                }
                else
                {
                    m_objLogFile.Fatal("StorageBusiness -> CreateDatabaseWiseTables() :: Given database is 0 tables");
                }
                // True once the list was read and the loop ran, whatever the individual
                // CreateTable calls returned.
                Flag = true;
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> CreateCaseWiseTables() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            finally
            {
                db_Types = null;
                p_tableName = null;
                objTable = null;
            }
            return Flag;
        }
        /// <summary>
        /// Function will pass back the Table Name based on the p_enumTabType (Enumeration of Tables).
        /// </summary>
        /// <param name="p_enumTabType">Enumeration of TableType</param>
        /// <returns>Table Name String</returns>
        private string getTbNameFrmType(TableType p_enumTabType)
        {
            string tableName = string.Empty;
            // Most names match the enum member, but Case, Log, MD5, Tag and CustodianInfo map to
            // CaseTab, LogTab, MD5_Header, Tag_Item and Custodian. Unmapped types give an empty
            // name, which several callers test with IsNullOrEmpty before doing any work.
            switch (p_enumTabType)
            {
                case TableType.Case:
                    tableName = "CaseTab";
                    break;
                case TableType.TableInfo:
                    tableName = "TableInfo";
                    break;
                case TableType.RecordInfo:
                    tableName = "RecordInfo";
                    break;
                case TableType.ReaderArchive:
                    tableName = "ReaderArchive";
                    break;
                case TableType.SearchFilters:
                    tableName = "SearchFilters";
                    break;
                case TableType.SearchIndexArchive:
                    tableName = "SearchIndexArchive";
                    break;
                case TableType.SourceFiles:
                    tableName = "SourceFiles";
                    break;
                case TableType.SearchTable:
                    tableName = "SearchTable";
                    break;
                case TableType.Log:
                    tableName = "LogTab";
                    break;
                case TableType.MD5:
                    tableName = "MD5_Header";
                    break;
                case TableType.Tag:
                    tableName = "Tag_Item";
                    break;
                case TableType.Tag_offlineTrans:
                    tableName = "Tag_offlineTrans";
                    break;
                case TableType.RecordInfoProperty:
                    tableName = "RecordInfoProperty";
                    break;
                case TableType.TableInfoProperty:
                    tableName = "TableInfoProperty";
                    break;
                case TableType.CustodianInfo:
                    tableName = "Custodian";
                    break;
                case TableType.SourceFileProperty:
                    tableName = "SourceFileProperty";
                    break;
            }
            return tableName;
        }
        /// <summary>
        /// To get object from the Table type given.
        /// </summary>
        /// <param name="p_enumTabType"></param>
        /// <returns>Object Related to passed Type</returns>
        private object getObjectFromTableType(TableType p_enumTabType)
        {
            object _tempObject = null;
            // Returns a fresh schema instance whose public field values are the column names,
            // which getFieldsTypesFromObject and CreateTable read. Unmapped types return null.
            switch (p_enumTabType)
            {
                case TableType.Attachment:
                    _tempObject = new AttachmentInfo();
                    break;
                case TableType.Case:
                    _tempObject = new CaseTabInfo();
                    break;
                case TableType.TableInfo:
                    _tempObject = new Forensic.StorageFramework.Table_Column.TableInfo();
                    break;
                case TableType.RecordInfo:
                    _tempObject = new Forensic.StorageFramework.Table_Column.RecordInfo();
                    break;
                case TableType.ReaderArchive:
                    _tempObject = new ReaderArchiveInfo();
                    break;
                case TableType.SearchFilters:
                    _tempObject = new SearchFiltersInfo();
                    break;
                case TableType.SearchIndexArchive:
                    _tempObject = new SearchIndexArchiveInfo();
                    break;
                case TableType.SourceFiles:
                    _tempObject = new SourceFilesInfo();
                    break;
                case TableType.SearchTable:
                    _tempObject = new SearchTableInfo();
                    break;
                case TableType.Log:
                    _tempObject = new LogInfo();
                    break;
                case TableType.MD5:
                    _tempObject = new MD5TableInfo();
                    break;
                case TableType.Tag:
                    _tempObject = new TagItem();
                    break;
                case TableType.Tag_offlineTrans:
                    _tempObject = new Tag_offlineTrans();
                    break;
                case TableType.SourceFileProperty:
                    _tempObject = new SourceFilePropertyInfo();
                    break;
                case TableType.RecordInfoProperty:
                    _tempObject = new RecordInfoProperty();
                    break;
                case TableType.TableInfoProperty:
                    _tempObject = new TableInfoProperty();
                    break;
                case TableType.CustodianInfo:
                    _tempObject = new CustodianInfo();
                    break;
            }
            return _tempObject;
        }
        /// <summary>
        /// Function will return the Fields and types for the object provided. Key is the column name and value is the datatype used.
        /// </summary>
        /// <param name="p_obj">object</param>
        /// <returns>ListDictionary of key column name and value datatype</returns>
        private ListDictionary getFieldsTypesFromObject(object p_obj)
        {
            ListDictionary colFieldsVal = null;
            FieldInfo[] myObjectFields = null;
            Attribute[] objAttribute = null;
            CustomAttribute objCustomAttribute = null;
            string colName = string.Empty;
            string Type = string.Empty;
            try
            {
                if (p_obj != null)
                {
                    // ListDictionary is a simple linked list with linear lookups, suited to the
                    // few columns of one table.
                    colFieldsVal = new ListDictionary();
                    myObjectFields = p_obj.GetType().GetFields();
                    if (myObjectFields.Length > 0)
                    {
                        for (int count = 0; count < myObjectFields.Length; count++)
                        {
                            try
                            {
                                // The key is the field's value, which is the column name. The
                                // value is the full .NET type name from the field's
                                // CustomAttribute, such as System.Int32, which prepareFilter uses
                                // to choose quoting.
                                colName = Convert.ToString(myObjectFields[count].GetValue(p_obj));
                                objAttribute = Attribute.GetCustomAttributes(myObjectFields[count]);
                                if (objAttribute.Length > 0)
                                {
                                    objCustomAttribute = (CustomAttribute)objAttribute[0];
                                    Type = objCustomAttribute.ObjectType.FullName;

                                }
                                // ListDictionary.Add throws on a duplicate key, so a repeated
                                // column name keeps its first type; the error is logged and the
                                // loop continues.
                                colFieldsVal.Add(colName, Type);
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Fatal("StorageBusiness -> getFieldsTypesFromObject()[ForLoop] :: " + ex.Message);
                                m_objLogFile.Fatal(ex.StackTrace);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetFieldsTypesFromObject() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            finally
            {
                myObjectFields = null;
                objAttribute = null;
                objCustomAttribute = null;
                colName = null;
                Type = null;
            }
            return colFieldsVal;
        }
        /// <summary>
        /// To get string iin SQLite format from the given type.
        /// </summary>
        /// <param name="p_objType">System Type</param>
        /// <returns>String Type</returns>
        private string GetStringFromType(System.Type p_objType)
        {
            string strTypevalue = string.Empty;
            try
            {
                // Maps .NET types to SQLite declared types: String to TEXT, Int32 to INTEGER,
                // Double to REAL, Boolean to BOOLEAN, DateTime to TIMESTAMP and Object to BLOB.
                // SQLite gives BOOLEAN and TIMESTAMP numeric affinity. Any other type yields an
                // empty string, and a null type throws and is logged.
                switch (p_objType.FullName)
                {
                    case "System.String":
                        strTypevalue = "TEXT";
                        break;
                    case "System.Int32":
                        strTypevalue = "INTEGER";
                        break;
                    case "System.Double":
                        strTypevalue = "REAL";
                        break;
                    case "System.Boolean":
                        strTypevalue = "BOOLEAN";
                        break;
                    case "System.DateTime":
                        strTypevalue = "TIMESTAMP";
                        break;
                    case "System.Object":
                        strTypevalue = "BLOB";
                        break;
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetStringFromType() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            return strTypevalue;
        }
        /// <summary>
        /// Get the TableType array based on the Database Type given.
        /// </summary>
        /// <param name="p_objDBType">Enumeration of Database</param>
        /// <returns>TableType Array</returns>
        internal TableType[] getDatabaseWiseTables(DatabaseType p_objDBType)
        {
            TableType[] db_Types = null;
            try
            {
                // ReaderWise lists the same four tables that AddTables builds in memory, and
                // CaseWise lists source files, their properties and custodians. An unknown
                // DatabaseType returns null.
                switch (p_objDBType)
                {
                    case DatabaseType.Global:
                        db_Types = new TableType[1];
                        break;
                    case DatabaseType.ReaderWise:
                        db_Types = new TableType[4] { TableType.TableInfo, TableType.RecordInfo, TableType.RecordInfoProperty, TableType.TableInfoProperty };
                        break;
                    case DatabaseType.CaseWise:
                        db_Types = new TableType[3] 
                        { 
                            TableType.SourceFiles, 
                            TableType.SourceFileProperty,
                            TableType.CustodianInfo
                        };
                        break;
                }
            }
            catch (Exception Exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> getDatabaseWiseTables() :: " + Exp.Message);
                m_objLogFile.Fatal(Exp.StackTrace);
            }
            return db_Types;
        }
        /// <summary>
        /// Function to create tag wise table.
        /// </summary>
        /// <param name="p_strDBPath">Database Path</param>
        /// <param name="f_objTagWiseTable">Tag wise table definition</param>
        /// <returns>Success or Faliure</returns>
        public bool CreateTagWiseTable(string p_strDBPath, TagWiseTable f_objTagWiseTable)
        {
            DataAccessLayer objDAL = null;
            bool _blIsCreated = false;
            try
            {
                objDAL = ConnectToDataBase(p_strDBPath, "C#NET");
                // The TagWiseTable instance is its own schema object: its public fields with
                // CustomAttribute define the columns, and its TableName member names the table.
                // The created flag from CreateTable is returned.
                _blIsCreated = CreateTable(f_objTagWiseTable.TableName, f_objTagWiseTable, objDAL);
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetStringFromType() :: " + exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
            return _blIsCreated;
        }
        /// <summary>
        /// Function to insert tag wise mail.
        /// </summary>
        /// <param name="DBPath">Databae Path</param>
        /// <param name="p_strTableName">Table Name</param>
        /// <param name="f_strList">Mail IDs List</param>
        /// <param name="ColumnName">Column Name</param>
        /// <param name="p_blInsertQuery">Is Insert or Delete</param>
        /// <param name="p_itemType">Item Type</param>
        /// <returns>Success or Faliure</returns>
        public bool InsertTagWiseMailsInTransaction(string DBPath, string p_strTableName, Dictionary<string, string> f_strList, string ColumnName, bool p_blInsertQuery, int p_itemType)
        {
            bool _blIsInserted = false;
            DataAccessLayer objDAL = null;
            List<string> p_lstQryTran = null;
            string[] strFields = null, strData = null;
            StringBuilder _tempString = null;
            try
            {
                objDAL = ConnectToDataBase(DBPath, "C#NET");
                p_lstQryTran = new List<string>();
                int itemType = p_itemType;

                // Each dictionary entry becomes one row: the key goes into ColumnName, the value
                // into ReaderMD5 and p_itemType into TagItemType. So entry M1 with value abc and
                // item type 2 inserts M1, abc and 2.
                strFields = new string[] { ColumnName, "ReaderMD5", "TagItemType" };
                foreach (KeyValuePair<string, string> _dicvalue in f_strList)
                {
                    strData = new string[] { _dicvalue.Key, _dicvalue.Value, itemType.ToString() };

                    // With p_blInsertQuery false the loop deletes instead, matching rows whose
                    // ColumnName equals the key; the dictionary value and item type play no part.
                    if (p_blInsertQuery)
                        _tempString = objDAL.PrepareInsertQuery(p_strTableName, strFields, strData);
                    else
                        _tempString = objDAL.PrepareDeleteQuery(p_strTableName, ColumnName, _dicvalue.Key);
                    p_lstQryTran.Add(_tempString.ToString());
                    // Also recorded in m_QueryList, which must have been assigned by the caller.
                    m_QueryList.Add(_tempString.ToString());
                    strData = null;
                }
                // All statements go in one Run_TransAction call with no batching; an empty
                // dictionary sends an empty list.
                _blIsInserted = objDAL.Run_TransAction(p_lstQryTran);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("StorageBusiness -> GetStringFromType() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return _blIsInserted;
        }
        #endregion

        #region Execute Query
        /// <summary>
	    /// Executes a particular SQL query
	    /// </summary>
	    /// <param name="DBPath">Database Path</param>
	    /// <param name="Query">Query to be executed</param>
	    public bool ExecuteQuery(string DBPath, string Query)
        {
            StringBuilder strBuilder = null;
            bool flag = false;
                try
                {
                    strBuilder = new StringBuilder(Query);
                    // Stores the connection in m_objReadDAL as ReadEntriesFromDB does, so later
                    // paging calls use it.
                    m_objReadDAL = ConnectToDataBase(DBPath, "C#NET");
                    // Returns ExecuteQuery's flag, or false if connecting or running threw.
                    flag = m_objReadDAL.ExecuteQuery(strBuilder);
                }
                catch (Exception exp)
                {
                    m_objLogFile.Fatal("StorageBusiness -> ExecuteQuery() :: " + exp.Message);
                    m_objLogFile.Fatal(exp.StackTrace);
                }
            return flag;
        }
        #endregion
    }
}
