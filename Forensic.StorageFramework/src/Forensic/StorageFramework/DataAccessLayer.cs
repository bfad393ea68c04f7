/*
 * Builds SQL text and runs it through one of four ADO.NET providers chosen by StoreType, with the
 * reading, paging and retry paths written around SQLite. Factory methods return the provider's
 * connection, command, parameter or adapter. Builders return StringBuilders of CREATE, INSERT,
 * UPDATE, DELETE, SELECT or WHERE text. Executors open a connection per call, run the text and
 * close it. Most public executors loop over private workers that report SQLite lock or open
 * failures through an out string, retrying after a few milliseconds. ExecuteInTranscation instead
 * keeps one shared connection and one open transaction, which ForceFullyCommitTransaction commits;
 * ExecuteRead, NextDataSet and PrevDataSet share the paging fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Threading;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using log4net;
using System.Data.SQLite;

namespace Forensic.StorageFramework
{
    /// <summary>
    /// This Class concerned with the Database Operation to be performed in various Database such As MS Access , Ms Sqlserver , SQLite , Oralce
    /// </summary>
    public class DataAccessLayer
    {
        #region Private Data Members

        /// <summary>
        /// Connection reused across calls through GetExistingConnectionOrCreateNew, which
        /// Run_TransActionEx calls so that statements sent through ExecuteInTranscation share one
        /// session. The other executors in this class open and dispose a connection of their own
        /// instead and never touch this one.
        /// </summary>
        private IDbConnection mConnection = null;
        /// <summary>
        /// Transaction opened lazily by Run_TransActionEx on the shared connection and kept open
        /// across calls. Statements pile up in it until ForceFullyCommitTransaction commits it,
        /// disposes it and sets it back to null, and null is the sign that no batch is pending.
        /// </summary>
        private IDbTransaction TransactionGlobal = null;


        /// <summary>
        /// Text of the last statement that ran in the shared transaction. It is read back only when
        /// that transaction is found without a connection, so the log shows what ran just before.
        /// </summary>
        private string PrevQuery = "";
        private int MaxTranscationSize = 500;
        /// <summary>
        /// Number of statements run in the shared transaction. It goes up after each statement that
        /// succeeds and drops to zero on commit and whenever the shared connection had to be
        /// reopened.
        /// </summary>
        private int CurrentTranscationSize = 0;

        // indicate the number of rows retrieved in the data set
        private int m_pagesize = 500;
        /// <summary>
        /// Zero-based row offset where the next page starts. The private ExecuteRead sets it to the
        /// page size (500 in m_pagesize) after reading rows 0 to 499, NextDataSet reads from it and
        /// moves it forward by a page, and PrevDataSet moves it back. It belongs to the instance,
        /// so paging through two queries at once on one object mixes their positions.
        /// </summary>
        private int m_currentIndex = 0;
        /// <summary>
        /// Adapter of the most recent read. ExecuteRead, NextDataSet, PrevDataSet and ExecuteReader
        /// each replace it, so it carries nothing that a later call depends on.
        /// </summary>
        private SQLiteDataAdapter m_objadapter = null;
        /// <summary>
        /// Shared by every instance and by the static CreateConnectionString. It is set once in the
        /// static constructor.
        /// </summary>
        public static log4net.ILog m_objLogFile;
        /// <summary>
        /// Guards the shared connection and transaction in Run_TransActionEx. SpinLock is a struct,
        /// so it must stay in this mutable field: copying it to a local or marking the field
        /// readonly would make Enter and Exit act on different copies. Waiting threads spin rather
        /// than block, so the lock is held for the whole database call while every waiter burns
        /// CPU.
        /// </summary>
        private SpinLock slock=new SpinLock();
        /// <summary>
        /// Backing delegate of eventTransactionCommited. ForceFullyCommitTransaction invokes it
        /// only after the commit went through, and the add and remove accessors below are the only
        /// code that writes it.
        /// </summary>
        private TranscationCommited m_TransactionCommited;
        /// <summary>
        /// Chooses the provider class in every factory switch and turns on the SQLite-only retry
        /// checks. It stays SQLite unless the constructor or the DatabaseType property says
        /// otherwise.
        /// </summary>
        private StoreType m_DatabaseType = StoreType.SQLite;
        /// <summary>
        /// Passed to each connection that getConnection creates. createSQLitedb replaces it with
        /// the string for the file it has just made.
        /// </summary>
        private string m_ConnectionString = null;
        #endregion

        #region Public Enum

        /// <summary>
        /// Each value selects the connection, command and parameter classes in the factory methods.
        /// SqlServer and Oracle get no data adapter and no database creation in this class.
        /// </summary>
        public enum StoreType { SqlServer, Oracle, SQLite, MSAccess };
        /// <summary>
        /// Signature of the handlers run after the shared transaction is committed. They take no
        /// arguments and learn nothing about what was committed.
        /// </summary>
        internal delegate void TranscationCommited();

        /// <summary>
        /// The custom accessors change subscriptions without a lock. Each one reads the current
        /// delegate, builds the combined or reduced list, and installs it with CompareExchange only
        /// if the field still holds what was read. Otherwise it loops with the newer value, so two
        /// threads subscribing at once cannot lose a handler.
        /// </summary>
        internal event TranscationCommited eventTransactionCommited
        {
            add
            {
                TranscationCommited current = m_TransactionCommited;
                TranscationCommited previous;
                do
                {
                    previous = current;
                    TranscationCommited combined = (TranscationCommited)Delegate.Combine((Delegate)previous, (Delegate)value);
                    // CompareExchange returns the value the field held before the call. Suppose
                    // another thread added handler B after this loop read the field. The returned
                    // value then differs from previous, the swap did not happen, and the next pass
                    // combines with the list that already holds B.
                    current = System.Threading.Interlocked.CompareExchange<TranscationCommited>(ref m_TransactionCommited, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                TranscationCommited current = m_TransactionCommited;
                TranscationCommited previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of the handler from the invocation
                    // list and returns the list unchanged if the handler is absent. Removing the
                    // only handler leaves null in the field, and ForceFullyCommitTransaction
                    // checks for null before invoking.
                    TranscationCommited reduced = (TranscationCommited)Delegate.Remove((Delegate)previous, (Delegate)value);
                    current = System.Threading.Interlocked.CompareExchange<TranscationCommited>(ref m_TransactionCommited, reduced, previous);
                }
                while (current != previous);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Static Constructor - initializes the logger.
        /// </summary>
        static DataAccessLayer()
        {
            // The named logger is fetched once for the type. Whether its messages appear depends
            // on the log4net configuration that the instance constructors load.
            m_objLogFile = log4net.LogManager.GetLogger("DAL_Logger");
        }

        /// <summary>
        /// Constructor 1 - Create new instance of CDAL with the given value of Connection String and Store Type.
        /// </summary>
        /// <param name="ConnectString">
        /// String containing Connection String parameters.
        /// </param>
        /// <param name="Database">
        /// StoreType enum containing the storage type .
        /// </param>
        public DataAccessLayer(string ConnectString, StoreType Database)
        {
            // Only stores the settings and makes no connection here. A bad connection string
            // therefore surfaces on the first executor call and is logged there.
            m_ConnectionString = ConnectString;
            m_DatabaseType = Database;

            // Configure with no arguments loads the log4net settings from the application's
            // configuration file. It runs again for every new instance and reapplies the same
            // settings each time.
            log4net.Config.XmlConfigurator.Configure();

        }
        /// <summary>
        /// Forces the Fully CommitTranscation
        /// </summary>

        public void ForceFullyCommitTransaction()
        {
            // Commits the batch that ExecuteInTranscation built up. With no pending transaction,
            // TransactionGlobal is null and Commit throws NullReferenceException. The catch below
            // neither logs nor rethrows, because the field is still null, so the call quietly does
            // nothing.
            try
            {
                // After Commit the transaction is disposed and cleared. The next
                // ExecuteInTranscation call then begins a new one on the same shared connection,
                // which is still open.
                TransactionGlobal.Commit();
                TransactionGlobal.Dispose();
                TransactionGlobal = null;
                CurrentTranscationSize = 0;
                // Handlers run only after a successful commit. If one throws, the catch sees
                // TransactionGlobal already null and swallows the exception. The commit stands,
                // and the handlers later in the invocation list do not run.
                if (m_TransactionCommited != null)
                    m_TransactionCommited();
            }
            catch (Exception Exc)
            {
                // Reaching here with the field still set means Commit itself failed. The
                // transaction stays assigned, the error is logged and the exception is rethrown
                // with its original stack, leaving the batch pending for the caller to handle.
                if (TransactionGlobal != null)
                {
                    m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> ForceFullyCommitTransaction() ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                    throw;
                }
            }


        }
        /// <summary>
        /// Constructor 
        /// </summary>
        public DataAccessLayer()
        {
            // Leaves the connection string null and the store type at its SQLite default.
            // ConnectionString, and DatabaseType for other stores, must be set before any executor
            // runs; createDatabase with SQLite sets the string itself.
            mConnection = null;
            m_ConnectionString = null;
            log4net.Config.XmlConfigurator.Configure();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Property 'Database' that GET and SET the Database Type of the DataAccessLayer object
        /// </summary>
        public StoreType DatabaseType
        {
            get { return m_DatabaseType; }
            set { m_DatabaseType = value; }
        }

        /// <summary>
        /// Property 'ConnectionString' - GENERAL CONNECTION STRING - that GET and SET the Connection String of the DataAccessLayer object 
        /// according to Connection Specification - ref .NET
        /// </summary>
        public string ConnectionString
        {
            // Setting this does not touch mConnection, so the shared transactional connection
            // keeps the string it was created with. Only connections that getConnection makes
            // afterwards see the new value.
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }
        #endregion

        #region Private Database Provider Independent Methods
        /// <summary>
        /// Get and Initialize the IDbConnection based on the Database 
        /// Type of the DataAccessLayer object.
        /// </summary>
        private IDbConnection getConnection()
        {
            try
            {

                // Returns a new, unopened connection each time, and the caller opens, closes and
                // disposes it. A StoreType outside the four cases returns null. A constructor
                // exception, such as a malformed connection string, is logged and also returns
                // null, so the caller's next member access throws inside the caller's own try
                // block.
                IDbConnection p_objDbConn = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        {
                            p_objDbConn = new SqlConnection(m_ConnectionString);
                            break;
                        }
                    case StoreType.SQLite:
                        {
                            p_objDbConn = new SQLiteConnection(m_ConnectionString);
                            break;
                        }
                    case StoreType.Oracle:
                        {
                            p_objDbConn = new OracleConnection(m_ConnectionString);
                            break;
                        }
                    case StoreType.MSAccess:
                        {
                            p_objDbConn = new OleDbConnection(m_ConnectionString);
                            break;
                        }
                }
                return p_objDbConn;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  getConnection    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                return null;
            }

        }


        /// <summary>
        /// Get and Initialize the parameter according to 
        /// Database Type of the DataAccessLayer object.
        /// </summary>
        /// <param name="Name">Name of the Parameter</param>
        /// <param name="value">Value of the object</param>
        ///
        private IDataParameter getParameter(string Name, object value, DbType p_objType)
        {
            try
            {
                // Only the SQLite branch uses the DbType argument; the other providers infer the
                // type from the value. Every call in this class passes DbType.Binary, so under
                // SQLite each parameter is declared binary whatever its value holds.
                IDataParameter p_objParameter = null;

                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        {
                            p_objParameter = new SqlParameter(Name, value);
                            break;
                        }
                    case StoreType.SQLite:
                        {
                            // The SQLite parameter is created with its type first, and its value
                            // is assigned afterwards.
                            p_objParameter = new SQLiteParameter(Name, p_objType);
                            p_objParameter.Value = value;
                            break;
                        }
                    case StoreType.Oracle:
                        {
                            p_objParameter = new OracleParameter(Name, value);
                            break;
                        }
                    case StoreType.MSAccess:
                        {
                            p_objParameter = new OleDbParameter(Name, value);
                            break;
                        }
                }
                return p_objParameter;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  getConnection    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Get and Initialize the IDbCommand according to 
        /// Database Type of the DataAccessLayer object.
        /// </summary>
        /// <param name="CmdText">Valid SQL statement.</param>
        /// <returns>
        /// IDbCommand Specific to the DataStore selected.
        /// </returns>
        private IDbCommand getCommand(string CmdText, IDbConnection Connection)
        {

            try
            {
                // The connection is cast to the provider's own class, so it must come from
                // getConnection under the same StoreType. A connection of another provider throws
                // InvalidCastException, which is logged and returns null. A null connection casts
                // without error and yields a command with no connection.
                IDbCommand p_objCmd = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        {
                            p_objCmd = new SqlCommand(CmdText, (SqlConnection)Connection);
                            break;

                        }
                    case StoreType.SQLite:
                        {
                            p_objCmd = new SQLiteCommand(CmdText, (SQLiteConnection)Connection);
                            break;

                        }
                    case StoreType.Oracle:
                        {
                            p_objCmd = new OracleCommand(CmdText, (OracleConnection)Connection);
                            break;

                        }
                    case StoreType.MSAccess:
                        {
                            p_objCmd = new OleDbCommand(CmdText, (OleDbConnection)Connection);
                            break;

                        }
                }
                return p_objCmd;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> getCommand()->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                return null;
            }
        }


        /// <summary>
        /// Get and Initialize the Data Adapter according to 
        /// the Database Type of the DataAccessLayer object (SQLite only).
        /// </summary>
        /// <param name="command">Valid IDbCommand instance.</param>
        /// <returns>
        /// SQLiteDataAdapter when the DataStore is SQLite else null.
        /// </returns>
        private SQLiteDataAdapter getDataAdapter(IDbCommand command)
        {
            try
            {
                // Only SQLite gets an adapter; the other store types return null. getDataTypes,
                // ExecuteRead, NextDataSet, PrevDataSet, ExecuteReader and ExecuteSingleRead can
                // therefore only fill results under SQLite, and for the other stores they fail
                // inside their own try blocks.
                SQLiteDataAdapter da = null;
                switch (m_DatabaseType)
                {
                    case StoreType.SqlServer:
                        {
                            break;
                        }
                    case StoreType.SQLite:
                        {
                            da = new SQLiteDataAdapter((SQLiteCommand)command);
                            break;
                        }
                    case StoreType.Oracle:
                        {
                            break;
                        }
                    case StoreType.MSAccess:
                        {
                            break;
                        }
                }
                return da;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  getDataAdapter    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                return null;
            }
        }
        

        #endregion

        #region  DataBase Stuffs

        #region Create Database Tables

        /// <summary>
        /// Method      :   PrepareCreateTableQuery(string tableName, ArrayList columnInfo)
        /// Summary     :   prepares create Table Query.
        /// Call From   :   CreateTable()
        /// Action for Parameter "columnInfo"   :   The column definitions are joined with ",".
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnInfo">Column definitions.</param>
        /// <returns></returns>
        public StringBuilder PrepareCreateTableQuery(string tableName, ArrayList columnInfo)
        {
            // Joins the column definitions with commas and places them after the upper-cased,
            // bracketed table name. For example, "files" with "ID INTEGER" and "NAME TEXT" gives
            // CREATE TABLE [FILES](ID INTEGER,NAME TEXT). An empty list gives empty parentheses. A
            // null list or name throws, is logged, and an empty builder is returned.
            StringBuilder p_StrQUERY = new StringBuilder();
            string p_StrCOLUMN = string.Empty;

            try
            {
                // The first definition is added bare and every later one after a comma, so no
                // trailing separator has to be trimmed.
                for (int i = 0; i < columnInfo.Count; i++)
                {
                    if (i != 0)
                        p_StrCOLUMN = p_StrCOLUMN + "," + columnInfo[i];
                    else
                        p_StrCOLUMN = p_StrCOLUMN + columnInfo[i];
                }
                p_StrQUERY.Append("CREATE TABLE [" + tableName.ToUpper() + "](" + p_StrCOLUMN + ")");
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareCreateTableQuery() ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return p_StrQUERY;
        }
        #endregion

        #region DataBase Creation and Connection OutPut

        /// <summary>
        /// Method              :   CreateConnectionString(string FilePath, string PassWord, StoreType _StoreType)
        /// Summary             :   Creates  Connection String and returns the connection string.
        /// Call From           :   Create-DB ( CREATE NEW ) / Open-DB ( OPEN and INTERCEPT DB )
        /// Action              :   Handle MS Acess and SQLite Databases " PLEASE NOTE " ...
        /// </summary>
        /// <param name="FilePath">Takes Physical path with file name - C:\Temp\MYDB.db3</param>
        /// <returns>Return Connection String Depends Upon the Database.</returns>
        internal static string CreateConnectionString(string FilePath, string PassWord, StoreType _StoreType)
        {
            // Builds connection text for MSAccess and SQLite files only; SqlServer and Oracle get
            // an empty string. The SQLite branch does not use the password argument. Its string
            // asks for version 3, with dates formatted by the current culture.
            string p_strConnString = string.Empty;
            try
            {
                switch (_StoreType)
                {
                    case StoreType.MSAccess:
                        // The file path becomes the Data Source and the password becomes the
                        // database password, and the string ends with a semicolon.
                        p_strConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FilePath + ";Jet OLEDB:Database Password=" + PassWord + ";";
                        break;
                    case StoreType.SQLite:
                        p_strConnString = "Data Source=" + FilePath + ";Version=3; DateTimeFormat = CurrentCulture; New = true;";
                        break;
                    default:
                        p_strConnString = string.Empty;
                        break;
                }
            }
            catch (Exception Exc)
            {
                DataAccessLayer.m_objLogFile.Fatal("StorageBusiness Class -> CreateConnectionString()");
                DataAccessLayer.m_objLogFile.Fatal(Exc.Message);
                DataAccessLayer.m_objLogFile.Fatal(Exc.StackTrace);
            }
            return p_strConnString;
        }

        /// <summary>
        /// Method   	        :   createSQLitedb(string dbPath, string PassWord)
        /// Summary             :	Creates the Blank SQLite DataBase and keeps its Connection String
        /// Call From           :   createDatabase
        /// Attributes Required :	Only Name and Path of the Database.
        /// </summary>
        /// <param name="dbPath">Path of the database file</param>
        /// <param name="PassWord">Password passed to the connection string</param>
        /// <returns>True if created else false</returns>
        private bool createSQLitedb(string dbPath, string PassWord)
        {
            // Creates the file by opening a connection whose string asks for a new database, then
            // closes it at once. It then builds the normal connection string for the same path and
            // stores it in m_ConnectionString, so later calls on this instance use the new file.
            // Any failure is logged and returns false without changing the stored string.
            bool result = false;
            try
            {
                // This create string also sets Compress=True, which the stored string built a few
                // lines later does not.
                string p_strConnString = "Data Source=" + dbPath + ";Version=3;New=True;Compress=True;";
                SQLiteConnection p_objConn = new SQLiteConnection(p_strConnString);
                p_objConn.Open();
                if (p_objConn != null)
                {
                    p_objConn.Close();
                    p_objConn = null;
                }
                p_strConnString = CreateConnectionString(dbPath, PassWord, StoreType.SQLite);
                m_ConnectionString = p_strConnString;
                result = true;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Fatal("Class : StorageBusiness , Fun : createSQLitedb");
                m_objLogFile.Fatal(Exc.Message);
                m_objLogFile.Fatal(Exc.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Method              :   CreateAccessDatabase ( string p_strDatabasePath, string DBPassword ) 
        /// Summary             :   Creates the Blank Access Database with given name and location
        /// Call From           :   Create-DB ( Create New DB ) 
        /// Database Used       :   MS Access - ADOX
        /// Attributes used     :   DataBase Name , DataBase Location
        /// </summary>        
        /// <param name="p_strDatabasePath">Physical Address of Database to Create</param>
        /// <returns>Bool Value - True or False</returns>
        private bool CreateAccessDatabase(string p_strDatabasePath,string DBPassword)
        {
            // Creates an empty database through the ADOX catalog COM object with the given
            // password, returning true unless Create throws. Unlike the SQLite path it leaves
            // m_ConnectionString unchanged, so the caller must set ConnectionString before using
            // the new file.
            bool result = true;
            try
            {
                ADOX.CatalogClass catalog = new ADOX.CatalogClass();
                catalog.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + p_strDatabasePath + ";Jet OLEDB:Database Password=" + DBPassword + ";Jet OLEDB:Engine Type  =   5");

                DataAccessLayer.m_objLogFile.Debug("Class : DatabaseAccessLayer , Fun : CreateDataBase , Msg : DataBase created successfully");
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateDatabase    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                result = false;
            }

            return result;
        }

        #endregion

        #region Database Connection Manager

        /// <summary>
        /// check whether an connection exists in this instance and returns it if present else creates one
        /// </summary>
        /// <returns>connection object</returns>
        internal IDbConnection GetExistingConnectionOrCreateNew()
        {
            // Creates the shared connection on first use and returns the same object afterwards.
            // It does not open the connection; Run_TransActionEx does that. The connection string
            // is captured at creation, so later changes to ConnectionString do not reach it.
            if (mConnection == null)
            {
                mConnection = getConnection();
            }
            return mConnection;
        }

        #endregion
        /// <summary>
        /// Runs one statement inside the shared, still uncommitted transaction, under the spin lock
        /// so concurrent callers take turns. The order matters: get the shared connection, open it
        /// if needed, make sure a usable transaction exists, then build and run the command. SQLite
        /// lock and open failures come back through p_ErrorMsg for ExecuteInTranscation to retry.
        /// Other failures are logged and return false with an empty message.
        /// </summary>
        private  bool Run_TransActionEx(Object pValue, out string p_ErrorMsg)
        {

            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;

            bool result = false;
            p_ErrorMsg = string.Empty;
            bool lockScope = false;
            try
            {
                // lockScope starts false, and Enter sets it true only once the lock is held. The
                // finally block therefore releases the lock only when this call actually took it.
                slock.Enter(ref lockScope);
                
                p_objConn = GetExistingConnectionOrCreateNew();
                
                // A closed shared connection is reopened and the counter is reset. Statements
                // counted against the earlier session no longer belong to an open transaction on
                // this one.
                if (p_objConn.State != ConnectionState.Open)
                {
                        p_objConn.Open();
                        CurrentTranscationSize = 0;
                }
                // The transaction is begun once and then reused by every later call until
                // ForceFullyCommitTransaction clears it.
                if (TransactionGlobal == null)
                    TransactionGlobal = p_objConn.BeginTransaction();

                // A transaction that reports no connection cannot carry further statements. The
                // counter and the last statement are logged, and a new transaction is begun on the
                // current connection; the old object is dropped without commit or rollback here.
                if (TransactionGlobal.Connection == null)
                {
                    m_objLogFile.Error(" Transcation connection has be reset to Null");
                    m_objLogFile.Error("Current Transcation count : " + CurrentTranscationSize);
                    m_objLogFile.Error(" Previous Query :" + PrevQuery);
                    TransactionGlobal = p_objConn.BeginTransaction();
                }
                p_objCmd = p_objConn.CreateCommand();

                // The exact runtime type is compared. A ParamProperties instance runs as a
                // parameterized statement, and anything else is cast to string. A value that is
                // neither throws InvalidCastException, which is logged and returns false.
                if (pValue.GetType() == typeof(Forensic.StorageFramework.Table_Column.ParamProperties))
                {
                    Forensic.StorageFramework.Table_Column.ParamProperties p_objParam = (Forensic.StorageFramework.Table_Column.ParamProperties)pValue;
                    p_objCmd.Parameters.Clear();
                    p_objCmd.CommandText = p_objParam.Query;
                    IDataParameter p_objTempParam;
                    // One parameter is added per value, named from strParamName at the same index.
                    // strParamName therefore needs at least as many entries as objParamValues. A
                    // shorter name array throws IndexOutOfRangeException, which is logged as a
                    // failure.
                    for (int i = 0; i < p_objParam.objParamValues.Length; i++)
                    {
                        p_objTempParam = getParameter(p_objParam.strParamName[i], p_objParam.objParamValues[i], DbType.Binary);
                        p_objCmd.Parameters.Add(p_objTempParam);
                    }
                    p_objCmd.ExecuteNonQuery();
                    

                }
                else
                {
                    p_objCmd.CommandText = (string)pValue;
                    p_objCmd.ExecuteNonQuery();
                }
               
                if (p_objCmd != null)
                    p_objCmd.Dispose();
                // The counter and PrevQuery change only after ExecuteNonQuery has returned. A
                // failing statement is never counted or remembered as the previous query.
                CurrentTranscationSize++;
                PrevQuery=p_objCmd.CommandText;
                

                result = true;
            }
            catch (Exception Exc)
            {
                // Under SQLite these two messages are handed back unlogged so that the caller's
                // loop can retry quietly. Any other error is logged here and leaves p_ErrorMsg
                // empty, which ends the caller's loop.
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    p_ErrorMsg = Exc.Message;
                    result= false;
                }
                else
                {
                    result = false;
                    m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() ->: Out Param" + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message);
                }
            }
            finally
            {
                if (lockScope)
                    slock.Exit();
            }
            return result;
        }
        /// <summary>
        /// Sends one statement into the shared transaction. It retries without limit while SQLite
        /// reports that the file cannot be opened (5 ms waits) or is locked (7 ms waits). A true
        /// result means the statement ran, not that it is stored: nothing is committed until
        /// ForceFullyCommitTransaction is called.
        /// </summary>
        internal  bool ExecuteInTranscation(Object pValue)
        {
            bool result = false;
            string p_ErrorMsg = string.Empty;
            bool dblocked = false;
            try
            {
                while (true)
                {
                    result = Run_TransActionEx(pValue, out p_ErrorMsg);
                    if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        // A new unsignaled ManualResetEvent serves only as a timed sleep. Nothing
                        // ever sets it, so WaitOne returns false after the timeout and the loop
                        // tries again.
                        System.Threading.ManualResetEvent p = new System.Threading.ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_ErrorMsg.Contains("database is locked")))
                    {
                        System.Threading.ManualResetEvent p = new System.Threading.ManualResetEvent(false);
                        // The TimeSpan here is 7 milliseconds.
                        p.WaitOne(new TimeSpan(0, 0, 0, 0, 7));
                        continue;
                    }
                    
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            finally
            {
            }
            return result;
        }

        #endregion
        #region << Database Related WayOut  >>
        /// <summary>
        /// Create the blank Database
        /// </summary>
        /// <param name="p_sDbPath"></param>
        /// <param name="PassWord"></param>
        /// <param name="storeType"></param>
        /// <returns></returns>
        public bool createDatabase(string p_sDbPath, string PassWord, StoreType storeType)
        {
            // Only SQLite and MSAccess create anything; SqlServer and Oracle fall through and
            // return false. For SQLite, success also points this instance's connection string at
            // the new file.
            bool res = false;
            try
            {
                switch (storeType)
                {
                    case StoreType.SQLite:
                        {
                            res = createSQLitedb(p_sDbPath, PassWord);
                            break;
                        }
                    case StoreType.SqlServer:
                        {
                            break;

                        }
                    case StoreType.Oracle:
                        {
                            break;

                        }
                    case StoreType.MSAccess:
                        {
                            res = CreateAccessDatabase(p_sDbPath, PassWord);
                            break;

                        }
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal("Class : StorageBusiness , Fun : createSQLitedb");
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
            }
            return res;
        }
        /// <summary>
        /// Create a table on the given database 
        /// </summary>
        /// <param name="tableName"> Table Name</param>
        /// <param name="columnInfo">Array containing the Column Name</param>
        /// <returns></returns>
        public bool CreateTable(string tableName, ArrayList columnInfo)
        {
            bool result = false;
            try
            {
                // The CREATE text runs through the retrying ExecuteQuery. ExecuteQuery counts a
                // statement starting with CREATE as a success even though it reports no affected
                // rows.
                StringBuilder sb = PrepareCreateTableQuery(tableName, columnInfo);
                result = ExecuteQuery(sb);
                sb = null;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> CreateTable() :" + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return result;
        }

        /// <summary>
        /// Create Table with Existing DB.
        /// </summary>
        /// <param name="p_strDBPath">New DB Path</param>
        /// <param name="p_strQuery">Query Passed to Create a Table.</param>
        /// <returns></returns>
        public bool CreateTable(string p_strDBPath, StringBuilder p_strQuery)
        {
            DataAccessLayer p_objDAL = null;
            bool p_bool = false;
            string p_strConnectionString = string.Empty;
            try
            {
                // Works on a separate SQLite instance built for the file at p_strDBPath, so this
                // object's own connection string and store type are neither used nor changed. The
                // password argument is ignored by the SQLite branch of CreateConnectionString.
                p_strConnectionString = DataAccessLayer.CreateConnectionString(p_strDBPath, "C#NET", DataAccessLayer.StoreType.SQLite);
                if (null == p_objDAL)
                {
                    p_objDAL = new DataAccessLayer(p_strConnectionString, DataAccessLayer.StoreType.SQLite);
                }
                else
                {
                    p_objDAL.ConnectionString = p_strConnectionString;
                }
                // The query text is run exactly as given, and any statement beginning with CREATE
                // counts as a success in ExecuteQuery.
                p_bool = p_objDAL.ExecuteQuery(p_strQuery);
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateTable    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return p_bool;
        }
        /// <summary>
        /// Create a new Row in the Table
        ///  not a safe method to use           
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="fields">Array LIst for Column Name</param>
        /// <param name="data">Array List for data for Corresponding fields(Column)</param>
        /// <returns></returns>
        public bool CreateRecord(string tableName, string[] fields, string[] data)
        {
            bool result = false;
            try
            {
                // PrepareInsertQuery writes the values into the statement as literals. The result
                // is true only when at least one row was affected, after retries for SQLite lock
                // and open failures.
                StringBuilder sb = PrepareInsertQuery(tableName, fields, data);
                result = ExecuteQuery(sb);
                sb = null;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateRecord    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return result;
        }

        /// <summary>
        /// Method              :   prepareInsertQuery(string tableName, string[] fields, string[] data)
        /// Summary             :   prepares insert Query.
        /// Call From           :   CreateRecord()
        /// action              :   HANDLING STRING AND NUMERIC VALUES
        ///                         HANDLING THE ' SINGLE QUOTE AS STRING VALUE - '' DOUBLE QUOTED
        /// </summary>
        /// <param name="tableName">Name of the Table</param>
        /// <param name="fields">Array of fields</param>
        /// <param name="data">Data related to the fields.</param>
        /// <returns></returns>
        public StringBuilder PrepareInsertQuery(string tableName, string[] fields, string[] data)
        {
            // Builds "INSERT INTO [TABLE](cols) values(vals)" from parallel arrays, skipping a
            // null field together with its value, so data must be at least as long as fields. For
            // example, table "t" with fields A and B and data "5" and "x" gives INSERT INTO
            // [T]([A],[B]) values(5,'x' ). If every field is null, the trims below throw on a null
            // string; the error is logged and an empty builder is returned.
            StringBuilder sb = new StringBuilder();
            string strColumn = null;
            string strData = null;
            int p = 0;
            try
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i] == null)
                    {
                       
                    }
                    else
                    {
                        strColumn = strColumn + "[" + fields[i] + "],";

                        // Text that parses as an int is written unquoted, except a zero written
                        // with more than one character, such as "00" or "-0", which is quoted to
                        // keep its exact text. "0" and "42" stay bare. "3.5" does not parse as an
                        // int and goes to the quoted branch.
                        if (int.TryParse(data[i], out p))
                        {
                            if ((p == 0) && (data[i].Length > 1) && (!data[i].Contains(".")))
                                strData = strData + "'" + data[i] + "',";
                            else
                                strData = strData + data[i] + ",";
                        }
                        else
                        {
                            // Every other value is quoted with its single quotes doubled, so
                            // O'Brien becomes 'O''Brien'. A null value becomes the empty literal
                            // ''.
                            string strTempData = null;
                            if (data[i] != null)
                            {
                                strTempData = Convert.ToString(data[i]).Replace("'", "''");
                            }
                            strData = strData + "'" + strTempData + "' ,";
                        }
                    }
                }
                // Both accumulators end with a separator. Dropping the last character removes the
                // trailing comma from the column list and from the values, leaving in place any
                // space that came before it.
                strColumn = strColumn.Substring(0, strColumn.Length - 1);
                strColumn = strColumn + ") values(";
                strData = strData.Substring(0, strData.Length - 1);
                sb.Append("INSERT INTO [" + tableName.ToUpper() + "](");
                sb.Append(strColumn + strData + ")");
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer ->  prepareInsertQuery    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return sb;

        }

        /// <summary>
        /// Method              :   prepareInsertQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParam)
        /// Summary             :   prepares insert Query. Values listed in p_CmdParam are written unquoted (command parameters).
        /// Call From           :   CreateRecord()
        /// action              :   HANDLING STRING AND NUMERIC VALUES
        ///                         HANDLING THE ' SINGLE QUOTE AS STRING VALUE - '' DOUBLE QUOTED
        /// </summary>
        /// <param name="tableName">Name of the Table</param>
        /// <param name="fields">Array of fields</param>
        /// <param name="data">Data related to the fields.</param>
        /// <param name="p_CmdParam">Names of the command parameters.</param>
        /// <returns></returns>
        public StringBuilder PrepareInsertQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParam)
        {
            // Gives the same output as the three-argument overload, with one difference. A value
            // whose escaped text exactly equals an entry of p_CmdParam, such as "@img", is written
            // bare, so it acts as a placeholder for a command parameter supplied at execution. A
            // null p_CmdParam throws on the first non-numeric value, and the error is logged.
            StringBuilder sb = new StringBuilder();
            string strColumn = null;
            string strData = null;
            int p = 0;
            try
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    if (fields[i] == null)
                    {

                    }
                    else
                    {
                        strColumn = strColumn + "[" + fields[i] + "],";

                        if (int.TryParse(data[i], out p))
                        {
                            if ((p == 0) && (data[i].Length > 1) && (!data[i].Contains(".")))
                                strData = strData + "'" + data[i] + "',";
                            else
                                strData = strData + data[i] + ",";
                        }
                        else
                        {
                            string strTempData = null;
                            if (data[i] != null)
                            {
                                strTempData = Convert.ToString(data[i]).Replace("'", "''");


                            }
                            // The match is exact and case-sensitive and is made after quote
                            // doubling. A placeholder name must therefore appear in the list
                            // exactly as it appears in data.
                            if (p_CmdParam.Contains(strTempData))
                            {
                                strData = strData + strTempData + ",";
                            }
                            else
                            {
                                strData = strData + "'" + strTempData + "' ,";
                            }
                        }
                    }
                }
                strColumn = strColumn.Substring(0, strColumn.Length - 1);
                strColumn = strColumn + ") values(";
                strData = strData.Substring(0, strData.Length - 1);
                sb.Append("INSERT INTO [" + tableName.ToUpper() + "](");
                sb.Append(strColumn + strData + ")");
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer ->  prepareInsertQuery    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return sb;

        }
        /// <summary>
        /// Prepaer The Index Query
        /// </summary>
        /// <param name="TableName"> Table Name</param>
        /// <param name="p_IndexName">Name of the Index</param>
        /// <param name="ColumnName">Column which you want to include  as an Index</param>
        /// <returns></returns>
        internal StringBuilder PrepareIndexQuery(string TableName, string p_IndexName, string[] ColumnName)
        {
            // Produces CREATE INDEX name ON [Table] (a, b), joining the columns with a comma and a
            // space. Unlike the create and insert builders, it keeps the table name's case: "IX1",
            // "files", {"A","B"} gives CREATE INDEX IX1 ON [files] (A, B). A failure is logged and
            // returns the partly built text.
            StringBuilder p_objResult = null;
            try
            {
           
                p_objResult = new StringBuilder();
                p_objResult.Append("CREATE INDEX ");
                p_objResult.Append(p_IndexName);
                p_objResult.Append(" ON [" + TableName + "] (");
                p_objResult.Append(string.Join(", ", ColumnName) + ")");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("DataAccessLayer -> PrepareIndexQuery() :: " + ex.Message);
                m_objLogFile.Error("DataAccessLayer -> PrepareIndexQuery() :: " + ex.StackTrace);
            }
            return p_objResult;
        }

        /// <summary>
        /// Method              :   UpdateRecord(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        /// Summary             :   prepares update Query and executes it.
        /// Action              :   Pass a WHERE clause as filter to update a particular :: tablename.fieldname =  "value " || tablename.ID = 876 
        /// </summary>
        /// <param name="tableName">Name of the Table Where we need to do the Operation.</param>
        /// <param name="fields">String Array of fields - Column Name in a Table</param>
        /// <param name="data">String Array of values which is to be updated in the Table.</param>
        /// <param name="p_strWhereExpr">Query Filter => ID = 847 and E.BCTID = 487</param>
        /// <returns></returns>
        public bool UpdateRecord(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        {
            StringBuilder sb = null;
            bool result = false;
            try
            {

                // PrepareUpdateQuery returns null when building fails. ExecuteQuery then fails on
                // that null inside its own try, logs it and returns false without retrying.
                sb = PrepareUpdateQuery(tableName, fields, data, p_strWhereExpr);
                result = ExecuteQuery(sb);
                sb = null;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer ->  UpdateRecord ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message + Environment.NewLine + sb);
            }
            finally
            {
                sb = null;
            }
            return result;
        }

        /// <summary>
        /// Method                                  :   UpdateParamRecord(string tableName, string[] fields, string[] data, Table_Column.ParamProperties p_objParamProp, string p_strWhereExpr)
        /// Summary                                 :   prepares update Query and runs it with the given parameters in a transaction.
        /// Action                                  :   Pass a WHERE clause as filter to update a particular :: tablename.fieldname =  "value || tablename.ID = 876 
        /// </summary>
        /// <param name="tableName">Name of the Table Where we need to do the Operation.</param>
        /// <param name="fields">String Array of fields - Column Name in a Table</param>
        /// <param name="data">String Array of values which is to be updated in the Table.</param>
        /// <param name="p_strWhereExpr">Query Filter => ID = 847 and E.BCTID = 487</param>
        /// <returns></returns>
        internal bool UpdateParamRecord(string tableName, string[] fields, string[] data,  Table_Column.ParamProperties p_objParamProp,string p_strWhereExpr)
        {
            StringBuilder sb = null;
            bool result = false;
            try
            {
                // The parameter names are passed to the builder so that the matching values are
                // written as bare placeholders. The finished text is stored back into the caller's
                // ParamProperties, replacing whatever Query it held. It then runs as a one-item
                // transaction with retries.
                sb = PrepareUpdateQuery(tableName, fields, data, p_objParamProp.strParamName, p_strWhereExpr);
                p_objParamProp.Query = sb.ToString();

                List<Table_Column.ParamProperties> Listobjparam = new List<Forensic.StorageFramework.Table_Column.ParamProperties>();
                Listobjparam.Add(p_objParamProp);
                result = Run_TransAction(Listobjparam);
                sb = null;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> UpdateParamRecord() ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message + Environment.NewLine + sb);
            }
            return result;
        }

        /// <summary>
        /// Overloaded Method ---
        /// Method              :   CreateRecord(string tableName, string[] fields, string[] data, out int id)
        /// Summary             :   prepares insert Query.Returns the Auto Increment Value.
        /// </summary>
        /// <param name="tableName">Name of the Table</param>
        /// <param name="fields">Array of fields</param>
        /// <param name="data">Data related to the fields.</param>
        /// <returns></returns>
        public bool CreateRecord(string tableName, string[] fields, string[] data, out int id)
        {
            bool result = false;
            id = 0;
            try
            {
                // The insert runs on a connection of its own, and the new row id is read on that
                // same connection before it closes. The id stays 0 whenever the insert affected no
                // rows or failed.
                StringBuilder sb = PrepareInsertQuery(tableName, fields, data);
                result = ExecuteQuery(sb, out id);
                sb = null;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer    ->  CreateRecord    ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return result;
        }

        /// <summary>
        /// Method                                  :   getDataTypes(string tableName)
        /// Summary                                 :   Prepares a query "SELECT TOP 1 * FROM [TABLE_NAME]" on MSAccess
        ///                                             Prepares a query "SELECT * FROM [TABLE_NAME] Limit 1" otherwise
        /// Returns                                 :   Returns Column Name and DataType pairs
        /// </summary>
        /// <param name="tableName">Table Name.</param>
        public ListDictionary getDataTypes(string tableName)
        {
            // Retries the worker every 5 ms, without limit, while SQLite reports a lock or a file
            // it cannot open. Any other outcome returns the worker's dictionary, which is empty
            // when the read failed.
            string p_ErrorMsg = string.Empty;
            ListDictionary hash = null;
            try
            {
                while (true)
                {
                    hash = getDataTypes(tableName, out  p_ErrorMsg);

                    if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_ErrorMsg.Contains("database is locked")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> getDataTypes -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return hash;
        }

        /// <summary>
        /// Method                                  :   getDataTypes(string tableName, out string p_ErrorMsg)
        /// Summary                                 :   Prepares a query "SELECT TOP 1 * FROM [TABLE_NAME]" on MSAccess
        ///                                             Prepares a query "SELECT * FROM [TABLE_NAME] Limit 1" otherwise
        /// Returns                                 :   Returns Column Name and DataType pairs
        /// </summary>
        /// <param name="tableName">Table Name.</param>
        public ListDictionary getDataTypes(string tableName, out string p_ErrorMsg)
        {
            // Maps each column of tableName to the full CLR type name the provider reports, such
            // as "System.String", by filling a DataSet from a one-row query. The adapter fills the
            // column schema even when the table has no rows. The dictionary keeps column order and
            // supplies the ColumnDataTypes argument of the prepareFilter overloads.
            ListDictionary hash = new ListDictionary();
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            IDataAdapter da = null;

            DataSet ds = new DataSet();
            DataTable datatable = null;
            string querystring = null;
            p_ErrorMsg = string.Empty;
            try
            {
                // MSAccess takes TOP 1 and the other types use LIMIT 1, so at most one row is read
                // just to learn the column types.
                if (m_DatabaseType == StoreType.MSAccess)
                {
                    querystring = "SELECT TOP 1 * FROM [" + tableName + "]";
                }
                else
                {
                    querystring = "SELECT * FROM [" + tableName + "] Limit 1";
                }
                p_objConn = getConnection();
                p_objCmd = getCommand(querystring, p_objConn);
                da = getDataAdapter(p_objCmd);
                // The connection is never opened here. The adapter's Fill opens it, reads, and
                // closes it again by itself.
                da.Fill(ds);
                datatable = ds.Tables[0];

                foreach (DataColumn dc in datatable.Columns)
                {
                    hash.Add(dc.ColumnName, dc.DataType.FullName);
                }
            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                // p_ErrorMsg first takes the raw message, and then ChecDatabaseLockedOrOpen
                // overwrites it. It keeps the message only when it is exactly one of the two
                // SQLite messages and otherwise sets it to empty. The retry wrapper therefore sees
                // a message only in those exact cases, and everything else is logged here.
                if (ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg))
                {

                }
                else
                { 
                    m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> getDataTypes [With Out message] -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                }
                
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();

                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();

                    }
                }
                catch (Exception Exc)
                {
                    // A failure during cleanup also passes through ChecDatabaseLockedOrOpen, which
                    // replaces p_ErrorMsg. A cleanup error that is not a SQLite lock message
                    // therefore clears any message set in the catch above.
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                    
                }
            }
            return hash;
        }

        /// <summary>
        /// Method                      :   prepareFilter(Filter[] filters)
        /// Summary                     :   Prepare the filter with the supplied filters, joined by the Conjunction of each filter.
        /// Call From                   :   GetData{Selected}
        /// DateTime's Column type are treated as a String To Xtend the Database Compatibility
        /// </summary>
        /// <param name="filters">Array of filters</param>
        /// <returns></returns>
        public string prepareFilter(Filter[] filters)
        {
            // Builds the text that follows WHERE, without the keyword, from the filters in order.
            // Each filter after the first is preceded by its own Conjunction, so the first
            // filter's Conjunction is never used. For example, Name EQUALTO "O'Hara" as String,
            // then Age GREATERTHAN 30 as Number with AND, gives Name = 'O''Hara' AND Age > 30. A
            // null array gives an empty string.
            string filter = string.Empty;
            List<string> objInClause = null;
            try
            {
                if (filters == null)
                    return string.Empty;
                else
                {
                    for (int i = 0; i < filters.Length; i++)
                    {
                        Filter filt = filters[i];
                        if (!string.IsNullOrEmpty(filter))
                        {
                            filter = filter + " " + filt.Conjunction.ToString() + " ";
                        }
                        try
                        {
                            string strColumn = null;
                            strColumn = strColumn + filt.FieldName + " ";
                            string strdata = null;

                            // IN takes its values from ListValue and escapes each one. Every other
                            // operator escapes the text of Value, and a null Value leaves strdata
                            // null.
                            if (filt.Operator == Operator.IN)
                            {
                                objInClause = EscapeLiterals(filt.ListValue);
                            }
                            else
                            {
                                if (filt.Value != null)
                                {
                                    strdata = EscapeLiteral(filt.Value.ToString());
                                }
                                else
                                {
                                    strdata = null;
                                }
                            }

                            // Maps the operator to the SQL text appended after the field name. Any
                            // operator not listed falls back to equality.
                            switch (filt.Operator)
                            {
                                case Operator.EQUALTO:
                                    {
                                        strColumn += "= ";
                                        break;
                                    }
                                case Operator.GREATERTHAN:
                                    {
                                        strColumn += "> ";
                                        break;

                                    }
                                case Operator.GREATERTHANEQUALTO:
                                    {
                                        strColumn += ">= ";
                                        break;
                                    }
                                case Operator.LESSTHAN:
                                    {
                                        strColumn += "< ";
                                        break;

                                    }
                                case Operator.LESSTHANEQUALTO:
                                    {
                                        strColumn += "<= ";
                                        break;

                                    }

                                case Operator.NOTEQUALTO:
                                    {
                                        // No space follows <>, so the value is joined straight on,
                                        // as in Age <>30.
                                        strColumn += "<>";
                                        break;
                                    }
                                case Operator.LIKE:
                                    {
                                        // The field name already ends with a space, so LIKE and IN
                                        // come out with two spaces before them, which SQL accepts.
                                        strColumn += " LIKE ";
                                        break;

                                    }
                                case Operator.IN:
                                    {
                                        strColumn += " IN ";
                                        break;
                                    }

                                default:
                                    {
                                        strColumn += "= ";
                                        break;

                                    }
                            }
                            // INCLUSEON IN THE FILTER FOR STRING
                            if (filt.Operator == Operator.IN)
                            {
                                // The IN list quotes every element whatever the filter's value
                                // type, so Id with 1 and 2 gives Id  IN  ('1','2'). An empty list
                                // gives " ()". A null list throws in the loop, and the filter is
                                // logged and dropped.
                                Boolean first = true;
                                strdata = " (";
                                foreach (string str in objInClause)
                                {
                                    if (first == false) strdata += ",";
                                    strdata = strdata + "'" + str + "'";
                                    first = false;
                                }
                                strdata += ")";
                            }

                            //set all the column values with the datatype to '' 
                            //but for the DateTime use the SPECIAL Query cases.
                            //HANDLING INT AND DOUBLE HERE
                            if (!(filt.Operator == Operator.IN))
                            {
                                // How the value is quoted depends on value_Type. String is quoted
                                // and, for LIKE, wrapped in % on both sides. DateTime is wrapped
                                // in # for MSAccess and quoted for the other stores. Number stays
                                // bare, and any other type is quoted.
                                switch (filt.value_Type)
                                {
                                    case Forensic.StorageFramework.ValueType.String:
                                        {
                                            
                                            if (filt.Operator == Operator.LIKE)
                                            {
                                                strdata = "'%" + strdata + "%'";
                                            }
                                            else
                                            {
                                                strdata = "'" + strdata + "'";
                                            }
                                            break;
                                        }

                                    case Forensic.StorageFramework.ValueType.DateTime:
                                        {
                                            switch (this.DatabaseType)
                                            {
                                                case StoreType.MSAccess:
                                                    {
                                                        strdata = "#" + strdata + "#";
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        strdata = "'" + strdata + "'";
                                                        break;
                                                    }
                                            }
                                            break;
                                        }

                                    case Forensic.StorageFramework.ValueType.Number:
                                        {

                                            break;
                                        }

                                    default:
                                        {

                                            strdata = "'" + strdata + "'";
                                            break;

                                        }
                                }
                            }
                            // Only an equality whose value text is exactly an unquoted null turns
                            // into Col Is null, as from a Number filter whose Value prints as
                            // "null". A String value "null" is already quoted and stays Col =
                            // 'null'. A null Value of Number type leaves nothing after "Col = ".
                            if (strColumn.EndsWith(" = ") && (strdata == "null"))
                            {
                                filter = filter + strColumn.Replace(" = ", " Is ") + strdata;

                            }
                            else
                            {
                                filter = filter + strColumn + strdata;
                            }

                        }
                        catch (Exception Exc)
                        {
                            m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return filter;

        }

        /// <summary>
        /// To Prepare The Filter With Left and Right Opr With Table Name
        /// Each group of filters is enclosed in brackets when it holds more than one filter.
        /// Required : Corresponding DataType  YYYY-MM-DD;
        /// </summary>
        /// <returns></returns>
        public string prepareFilter(List<Filter[]> p_Listfilters)
        {
            // Builds one WHERE body from groups of filters. Each group is handled like the
            // single-array overload and wrapped in parentheses when it holds more than one filter.
            // filter tracks all the text so far only to decide whether a conjunction is needed;
            // the returned text is Result, assembled from each group's strSubClause. A null group
            // anywhere returns an empty string, discarding groups already built.
            string filter = string.Empty;
            List<string> objInClause = null;
            string strSubClause = string.Empty;
            string Result = string.Empty;

            try
            {
                foreach (Filter[] filters in p_Listfilters)
                {
                    if (filters == null)
                        return string.Empty;
                    else
                    {
                        strSubClause = string.Empty;
                        for (int i = 0; i < filters.Length; i++)
                        {
                            Filter filt = filters[i];
                            // Because filter spans all groups, the first filter of a later group
                            // also gets its Conjunction, which then joins that group to the
                            // previous one.
                            if (!string.IsNullOrEmpty(filter))
                            {
                                filter = filter + " " + filt.Conjunction.ToString() + " ";
                                strSubClause = strSubClause + " " + filt.Conjunction.ToString() + " ";
                            }
                            try
                            {
                                string strColumn = null;
                                strColumn = strColumn + filt.FieldName + " ";
                                string strdata = null;

                                if (filt.Operator == Operator.IN)
                                {
                                    objInClause = EscapeLiterals(filt.ListValue);
                                }
                                else
                                {
                                    if (filt.Value != null)
                                    {
                                        // A Blob value must be a byte array. Its bytes are read as
                                        // ASCII text, where any byte above 127 becomes '?', then
                                        // escaped and quoted by the Blob case below.
                                        if (filt.value_Type.Equals(Forensic.StorageFramework.ValueType.Blob))
                                        {
                                            byte[] content = (byte[])filt.Value;
                                            strdata = BitConverter.ToString(content);
                                            strdata = EscapeLiteral(Encoding.ASCII.GetString(content));
                                        }
                                        else
                                            strdata = EscapeLiteral(filt.Value.ToString());
                                    }
                                    else
                                    {
                                        strdata = null;
                                    }
                                }

                                switch (filt.Operator)
                                {
                                    case Operator.EQUALTO:
                                        {
                                            strColumn += "= ";
                                            break;
                                        }
                                    case Operator.GREATERTHAN:
                                        {
                                            strColumn += "> ";
                                            break;

                                        }
                                    case Operator.GREATERTHANEQUALTO:
                                        {
                                            strColumn += ">= ";
                                            break;
                                        }
                                    case Operator.LESSTHAN:
                                        {
                                            strColumn += "< ";
                                            break;

                                        }
                                    case Operator.LESSTHANEQUALTO:
                                        {
                                            strColumn += "<= ";
                                            break;

                                        }

                                    case Operator.NOTEQUALTO:
                                        {
                                            strColumn += "<>";
                                            break;
                                        }
                                    case Operator.LIKE:
                                        {
                                            strColumn += " LIKE ";
                                            break;

                                        }
                                    case Operator.IN:
                                        {
                                            strColumn += " IN ";
                                            break;
                                        }

                                    default:
                                        {
                                            strColumn += "= ";
                                            break;

                                        }
                                }
                                // INCLUSEON IN THE FILTER FOR STRING
                                if (filt.Operator == Operator.IN)
                                {
                                    Boolean first = true;
                                    strdata = " (";
                                    foreach (string str in objInClause)
                                    {
                                        if (first == false) strdata += ",";
                                        strdata = strdata + "'" + str + "'";
                                        first = false;
                                    }
                                    strdata += ")";
                                }

                                //set all the column values with the datatype to '' 
                                //but for the DateTime use the SPECIAL Query cases.
                                //HANDLING INT AND DOUBLE HERE
                                if (!(filt.Operator == Operator.IN))
                                {
                                    switch (filt.value_Type)
                                    {
                                        case Forensic.StorageFramework.ValueType.String:
                                            {
                                                
                                                if (filt.Operator == Operator.LIKE)
                                                {
                                                    strdata = "'%" + strdata + "%'";
                                                }
                                                else
                                                {
                                                    strdata = "'" + strdata + "'";
                                                }
                                                break;
                                            }

                                        case Forensic.StorageFramework.ValueType.DateTime:
                                            {
                                                switch (this.DatabaseType)
                                                {
                                                    case StoreType.MSAccess:
                                                        {
                                                            strdata = "#" + strdata + "#";
                                                            break;
                                                        }
                                                    default:
                                                        {
                                                            strdata = "'" + strdata + "'";
                                                            break;
                                                        }
                                                }
                                                break;
                                            }

                                        case Forensic.StorageFramework.ValueType.Number:
                                            {

                                                break;
                                            }

                                        case Forensic.StorageFramework.ValueType.Blob:
                                            {

                                                strdata = "'" + strdata + "'";
                                                break;
                                            }

                                        default:
                                            {

                                                strdata = "'" + strdata + "'";
                                                break;

                                            }
                                    }
                                }
                                if (strColumn.EndsWith(" = ") && (strdata == "null"))
                                {
                                    filter = filter + strColumn.Replace(" = ", " Is ") + strdata;
                                    strSubClause = strSubClause + strColumn.Replace(" = ", " Is ") + strdata;
                                }
                                else
                                {
                                    filter = filter + strColumn + strdata;
                                    strSubClause = strSubClause + strColumn + strdata;
                                }

                            }
                            catch (Exception Exc)
                            {
                                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                            }
                        }

                        // Groups of more than one filter get parentheses placed after any leading
                        // conjunction. For example, take group A = 1, then a group of B = 2 with
                        // AND and C = 3 with OR. The second subclause is " AND B = 2 OR C = 3";
                        // "(" goes in at index 4, after " AND", and ")" at the end. The result is
                        // A = 1 AND( B = 2 OR C = 3).
                        if (filters.Length > 1)
                        {
                            if (strSubClause.Trim().StartsWith(Conjunction.AND.ToString()))
                                strSubClause = strSubClause.Insert(4, "(");
                            else if (strSubClause.Trim().StartsWith("OR"))
                                strSubClause = strSubClause.Insert(3, "(");
                            else
                                strSubClause = strSubClause.Insert(0, "(");
                            strSubClause = strSubClause.Insert(strSubClause.Length, ")");
                        }

                        Result += strSubClause;
                        
                    }
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return Result;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, turning it's
        /// into it''s. A null value passes through as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes every element and keeps their order and count. A null list gives null, which
        /// makes the IN loops in prepareFilter throw and drop that filter.
        /// </summary>
        private static List<string> EscapeLiterals(List<string> values)
        {
            if (values == null)
                return null;
            List<string> result = new List<string>(values.Count);
            foreach (string value in values)
                result.Add(EscapeLiteral(value));
            return result;
        }

        /// <summary>
        /// To Convert Byte Array to a Hexa Decimal String
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        public string ByteArrayToHexString(byte[] ba)
        {
            // Writes two uppercase hex digits per byte, in order, so the bytes 0x0A and 0xFF give
            // "0AFF". An empty array gives an empty string, and a null array throws.
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:X2}", b);
            return hex.ToString();
        }
        /// <summary>
        /// Serializes obj with a DataContractSerializer made for its runtime type and returns the
        /// XML bytes. A null object gives null, and a type the serializer cannot handle throws to
        /// the caller.
        /// </summary>
        private byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            DataContractSerializer serializer = new DataContractSerializer(obj.GetType());

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Decodes the bytes as text through a StreamReader, which reads UTF-8 unless a byte order
        /// mark names another encoding.
        /// </summary>
        private string BytesToStringConverted(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Method                      :   prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes, Logical_Operator p_objLogicalOpr)
        /// Summary                     :   Prepare the filter with the supplied filters, all joined by the given logical operator.
        ///                                 The value format depends on the column data type.
        /// Call From                   :   GetData{Selected}
        /// DateTime's Column type are treated as a String To Xtend the Database Compatibility
        /// </summary>
        /// <param name="filters">Array of filters</param>
        /// <param name="ColumnDataTypes">Column Name and DataType pairs</param>
        /// <param name="p_objLogicalOpr">Logical Operator between the filters</param>
        /// <returns></returns>
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes, Logical_Operator p_objLogicalOpr)
        {
            // Has the same shape as the single-array overload, with two differences. Every pair of
            // filters is joined by the name of p_objLogicalOpr, and quoting follows the column's
            // type in ColumnDataTypes. With an operator named OR, Name LIKE "ab" on a
            // System.String column and Size GREATERTHAN "10" on a System.Int32 column give Name
            // LIKE '%ab%' OR Size > 10. A null ColumnDataTypes makes each non-IN filter throw and
            // be dropped.
            string filter = string.Empty;
            List<string> objInClause = null;
            try
            {
                if (filters == null)
                    return string.Empty;
                else
                {
                    for (int i = 0; i < filters.Length; i++)
                    {
                        Filter filt = filters[i];
                        if (!string.IsNullOrEmpty(filter))
                        {
                            filter = filter + " " + p_objLogicalOpr.ToString() + " ";
                        }
                        try
                        {
                            string strColumn = null;
                            strColumn = strColumn + filt.FieldName + " ";
                            string strdata = null;

                            if (filt.Operator == Operator.IN)
                            {
                                objInClause = EscapeLiterals(filt.ListValue);
                            }
                            else
                            {
                                if (filt.Value != null)
                                {
                                    strdata = EscapeLiteral(filt.Value.ToString());
                                }
                                else
                                {
                                    strdata = null;
                                }
                            }

                            switch (filt.Operator)
                            {
                                case Operator.EQUALTO:
                                    {
                                        strColumn += "= ";
                                        break;
                                    }
                                case Operator.GREATERTHAN:
                                    {
                                        strColumn += "> ";
                                        break;

                                    }
                                case Operator.GREATERTHANEQUALTO:
                                    {
                                        strColumn += ">= ";
                                        break;
                                    }
                                case Operator.LESSTHAN:
                                    {
                                        strColumn += "< ";
                                        break;

                                    }
                                case Operator.LESSTHANEQUALTO:
                                    {
                                        strColumn += "<= ";
                                        break;

                                    }

                                case Operator.NOTEQUALTO:
                                    {
                                        strColumn += "<>";
                                        break;
                                    }
                                case Operator.LIKE:
                                    {
                                        strColumn += " LIKE ";
                                        break;

                                    }
                                case Operator.IN:
                                    {
                                        strColumn += " IN ";
                                        break;
                                    }

                                default:
                                    {
                                        strColumn += "= ";
                                        break;

                                    }
                            }
                            // INCLUSEON IN THE FILTER FOR STRING
                            if (filt.Operator == Operator.IN)
                            {
                                Boolean first = true;
                                strdata = " (";
                                foreach (string str in objInClause)
                                {
                                    if (first == false) strdata += ",";
                                    strdata = strdata + "'" + str + "'";
                                    first = false;
                                }
                                strdata += ")";
                            }

                            //set all the column values with the datatype to '' 
                            //but for the DateTime use the SPECIAL Query cases.
                            //HANDLING INT AND DOUBLE HERE
                            if (!(filt.Operator == Operator.IN))
                            {
                                //DataType From here
                                string strRetrunedType = (string)ColumnDataTypes[filt.FieldName];
                                // The lookup uses FieldName exactly as given, so it must match the
                                // column name as getDataTypes recorded it. A column not in the
                                // dictionary falls to the else branch and is quoted.
                                if (strRetrunedType != null)
                                {
                                    switch (strRetrunedType)
                                    {
                                        case "System.String":
                                            {
                                                if (filt.Operator == Operator.LIKE)
                                                {
                                                    strdata = "'%" + strdata + "%'";
                                                }
                                                else
                                                {
                                                    strdata = "'" + strdata + "'";
                                                }
                                                break;
                                            }

                                        case "System.DateTime":
                                            {
                                                switch (this.DatabaseType)
                                                {
                                                    case StoreType.MSAccess:
                                                        {
                                                            strdata = "#" + strdata + "#";
                                                            break;
                                                        }
                                                    default:
                                                        {
                                                            strdata = "'" + strdata + "'";
                                                            break;
                                                        }
                                                }
                                                break;
                                            }

                                        // Only these two type names stay unquoted. Other numeric
                                        // names, such as System.Int64, reach the default and are
                                        // quoted.
                                        case "System.Int32":
                                        case "System.Double":
                                            {

                                                break;
                                            }

                                        default:
                                            {

                                                strdata = "'" + strdata + "'";
                                                break;

                                            }
                                    }
                                }
                                else
                                {
                                    strdata = "'" + strdata + "'";
                                }

                            }
                            if (strColumn.EndsWith(" = ") && (strdata == "null"))
                            {
                                filter = filter + strColumn.Replace(" = ", " Is ") + strdata;

                            }
                            else
                            {
                                filter = filter + strColumn + strdata;
                            }

                        }
                        catch (Exception Exc)
                        {
                            m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return filter;
        }

        /// <summary>
        /// Method                      :   prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes)
        /// Summary                     :   Prepare the filter with the supplied filters, joined by the Conjunction of each filter.
        ///                                 The value format depends on the column data type.
        /// Call From                   :   GetData{Selected}
        /// DateTime's Column type are treated as a String To Xtend the Database Compatibility
        /// </summary>
        /// <param name="filters">Array of filters</param>
        /// <param name="ColumnDataTypes">Column Name and DataType pairs</param>
        /// <returns></returns>
        public string prepareFilter(Filter[] filters, ListDictionary ColumnDataTypes)
        {
            // Works like the previous overload, with two differences. Each filter after the first
            // is joined by its own Conjunction. IN reads its list from Value, cast to
            // List<string>, instead of from ListValue; a Value of another type throws and the
            // filter is dropped.
            string filter = string.Empty;
            List<string> objInClause = null;
            try
            {
                if (filters == null)
                    return string.Empty;
                else
                {
                    foreach (Filter filt in filters)
                    {
                        if (!string.IsNullOrEmpty(filter))
                        {
                            filter = filter + " " + filt.Conjunction.ToString() + " ";
                        }
                        try
                        {
                            string strColumn = null;
                            strColumn = strColumn + filt.FieldName + " ";
                            string strdata = null;

                            if (filt.Operator == Operator.IN)
                            {
                                objInClause = EscapeLiterals((List<string>)filt.Value);
                            }
                            else
                            {
                                if (filt.Value != null)
                                {
                                    strdata = EscapeLiteral(filt.Value.ToString());
                                }
                                else
                                {
                                    strdata = null;
                                }
                            }

                            switch (filt.Operator)
                            {
                                case Operator.EQUALTO:
                                    {
                                        strColumn += "= ";
                                        break;
                                    }
                                case Operator.GREATERTHAN:
                                    {
                                        strColumn += "> ";
                                        break;

                                    }
                                case Operator.GREATERTHANEQUALTO:
                                    {
                                        strColumn += ">= ";
                                        break;
                                    }
                                case Operator.LESSTHAN:
                                    {
                                        strColumn += "< ";
                                        break;

                                    }
                                case Operator.LESSTHANEQUALTO:
                                    {
                                        strColumn += "<= ";
                                        break;

                                    }

                                case Operator.NOTEQUALTO:
                                    {
                                        strColumn += "<>";
                                        break;
                                    }
                                case Operator.LIKE:
                                    {
                                        strColumn += " LIKE ";
                                        break;

                                    }
                                case Operator.IN:
                                    {
                                        strColumn += " IN ";
                                        break;
                                    }

                                default:
                                    {
                                        strColumn += "= ";
                                        break;

                                    }
                            }
                            // INCLUSEON IN THE FILTER FOR STRING
                            if (filt.Operator == Operator.IN)
                            {
                                Boolean first = true;
                                strdata = " (";
                                foreach (string str in objInClause)
                                {
                                    if (first == false) strdata += ",";
                                    strdata = strdata + "'" + str + "'";
                                    first = false;
                                }
                                strdata += ")";
                            }

                            //set all the column values with the datatype to '' 
                            //but for the DateTime use the SPECIAL Query cases.
                            //HANDLING INT AND DOUBLE HERE
                            if (!(filt.Operator == Operator.IN))
                            {
                                //DataType From here
                                string strRetrunedType = (string)ColumnDataTypes[filt.FieldName];
                                if (strRetrunedType != null)
                                {
                                    switch (strRetrunedType)
                                    {
                                        case "System.String":
                                            {
                                                if (filt.Operator == Operator.LIKE)
                                                {
                                                    strdata = "'%" + strdata + "%'";
                                                }
                                                else
                                                {
                                                    strdata = "'" + strdata + "'";
                                                }
                                                break;
                                            }

                                        case "System.DateTime":
                                            {
                                                switch (this.DatabaseType)
                                                {
                                                    case StoreType.MSAccess:
                                                        {
                                                            strdata = "#" + strdata + "#";
                                                            break;
                                                        }
                                                    default:
                                                        {
                                                            strdata = "'" + strdata + "'";
                                                            break;
                                                        }
                                                }
                                                break;
                                            }

                                        case "System.Int32":
                                        case "System.Double":
                                            {

                                                break;
                                            }

                                        default:
                                            {

                                                strdata = "'" + strdata + "'";
                                                break;

                                            }
                                    }
                                }
                                else
                                {
                                    strdata = "'" + strdata + "'";
                                }

                            }
                            if (strColumn.EndsWith(" = ") && (strdata == "null"))
                            {
                                filter = filter + strColumn.Replace(" = ", " Is ") + strdata;

                            }
                            else
                            {
                                filter = filter + strColumn + strdata;
                            }

                        }
                        catch (Exception Exc)
                        {
                            m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return filter;
        }

        /// <summary>
        /// Formats values the same way as prepareFilter(filters, ColumnDataTypes), but writes each
        /// filter's Conjunction after it rather than before, and none after the last. For A with
        /// AND, B with OR and C, this gives A … AND B … OR C …. The other overload would instead
        /// put B's conjunction before B and C's before C.
        /// </summary>
        public string prepare_Filter(Filter[] filters, ListDictionary ColumnDataTypes)
        {
            string filter = string.Empty;
            List<string> objInClause = null;
            int count = 0;
            try
            {
                if (filters == null)
                    return string.Empty;
                else
                {
                    foreach (Filter filt in filters)
                    {
                        count++;
                        try
                        {
                            string strColumn = null;
                            strColumn = strColumn + filt.FieldName + " ";
                            string strdata = null;

                            if (filt.Operator == Operator.IN)
                            {
                                objInClause = EscapeLiterals((List<string>)filt.Value);
                            }
                            else
                            {
                                if (filt.Value != null)
                                {
                                    strdata = EscapeLiteral(filt.Value.ToString());
                                }
                                else
                                {
                                    strdata = null;
                                }
                            }

                            switch (filt.Operator)
                            {
                                case Operator.EQUALTO:
                                    {
                                        strColumn += "= ";
                                        break;
                                    }
                                case Operator.GREATERTHAN:
                                    {
                                        strColumn += "> ";
                                        break;

                                    }
                                case Operator.GREATERTHANEQUALTO:
                                    {
                                        strColumn += ">= ";
                                        break;
                                    }
                                case Operator.LESSTHAN:
                                    {
                                        strColumn += "< ";
                                        break;

                                    }
                                case Operator.LESSTHANEQUALTO:
                                    {
                                        strColumn += "<= ";
                                        break;

                                    }

                                case Operator.NOTEQUALTO:
                                    {
                                        strColumn += "<>";
                                        break;
                                    }
                                case Operator.LIKE:
                                    {
                                        strColumn += " LIKE ";
                                        break;

                                    }
                                case Operator.IN:
                                    {
                                        strColumn += " IN ";
                                        break;
                                    }

                                default:
                                    {
                                        strColumn += "= ";
                                        break;

                                    }
                            }
                            // INCLUSEON IN THE FILTER FOR STRING
                            if (filt.Operator == Operator.IN)
                            {
                                Boolean first = true;
                                strdata = " (";
                                foreach (string str in objInClause)
                                {
                                    if (first == false) strdata += ",";
                                    strdata = strdata + "'" + str + "'";
                                    first = false;
                                }
                                strdata += ")";
                            }

                            //set all the column values with the datatype to '' 
                            //but for the DateTime use the SPECIAL Query cases.
                            //HANDLING INT AND DOUBLE HERE
                            if (!(filt.Operator == Operator.IN))
                            {
                                //DataType From here
                                string strRetrunedType = (string)ColumnDataTypes[filt.FieldName];
                                if (strRetrunedType != null)
                                {
                                    switch (strRetrunedType)
                                    {
                                        case "System.String":
                                            {
                                                if (filt.Operator == Operator.LIKE)
                                                {
                                                    strdata = "'%" + strdata + "%'";
                                                }
                                                else
                                                {
                                                    strdata = "'" + strdata + "'";
                                                }
                                                break;
                                            }

                                        case "System.DateTime":
                                            {
                                                switch (this.DatabaseType)
                                                {
                                                    case StoreType.MSAccess:
                                                        {
                                                            strdata = "#" + strdata + "#";
                                                            break;
                                                        }
                                                    default:
                                                        {
                                                            strdata = "'" + strdata + "'";
                                                            break;
                                                        }
                                                }
                                                break;
                                            }

                                        case "System.Int32":
                                        case "System.Double":
                                            {

                                                break;
                                            }

                                        default:
                                            {

                                                strdata = "'" + strdata + "'";
                                                break;

                                            }
                                    }
                                }
                                else
                                {
                                    strdata = "'" + strdata + "'";
                                }

                            }



                            if (strColumn.EndsWith(" = ") && (strdata == "null"))
                            {
                                filter = filter + strColumn.Replace(" = ", " Is ") + strdata;

                            }
                            else
                            {
                                filter = filter + strColumn + strdata;
                            }
                            // count was raised before this filter's try block. A filter that
                            // throws above therefore skips this line and adds no conjunction.
                            if (!(count == filters.Length))
                                filter = filter + " " + filt.Conjunction.ToString() + " ";

                        }
                        catch (Exception Exc)
                        {
                            m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return filter;
        }

        /// <summary>
        /// prepareFilter - Using 'IN' Clause
        /// </summary>
        /// <param name="p_objFilters"></param>
        /// <param name="p_ColumnName"></param>
        /// <returns></returns>
        public string prepareFilter(List<string> p_objFilters, string p_ColumnName)
        {
            // Builds Col IN ('a','b') from the values, each quoted with its single quotes doubled.
            // A null or empty list returns an empty string rather than an empty IN list.
            string filter = string.Empty;
            try
            {
                if (p_objFilters == null || p_objFilters.Count == 0)
                {
                    return string.Empty;
                }
                filter = p_ColumnName + " IN (";
                foreach (string filt in p_objFilters)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = filter + "'" + EscapeLiteral(filt) + "',";
                    }
                }
                // Every value is written with a trailing comma, and TrimEnd removes the last one
                // before the closing parenthesis.
                filter = filter.TrimEnd(new char[] { ',' });
                filter += ")";
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [InClause] ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return filter;
        }

        /// <summary>
        /// Method                                  :   string prepareFilter(Filter[] filters, Logical_Operator p_objLogicalOpr, Like_Placeholder p_objPlaceHold)
        /// Summary                                 :   prepares a LIKE filter string for filters having logical oprators same for all the condition.
        /// action                                  :   The placeholder decides where the % wildcard is put.
        /// </summary>
        /// <param name="filters">Array of filters</param>
        /// <param name="p_objLogicalOpr">Logical Operator ' AND ' ' OR '</param>
        /// <param name="p_objPlaceHold">Position of the wildcard</param>
        /// <returns></returns>
        public string prepareFilter(Filter[] filters, Logical_Operator p_objLogicalOpr, Like_Placeholder p_objPlaceHold)
        {
            // Every filter becomes a LIKE on the text of its Value, joined by the operator's name.
            // p_objPlaceHold chooses where % goes: BOTH gives '%abc%', END gives 'abc%' and START
            // gives '%abc'. A null Value converts to an empty string, so BOTH yields '%%'. The
            // operator and value type of each filter are ignored.
            string filter = string.Empty;
            try
            {
                if (filters == null)
                    return string.Empty;
                else
                {
                    foreach (Filter filt in filters)
                    {
                        if (!string.IsNullOrEmpty(filter))
                        {
                            filter = filter + " " + p_objLogicalOpr.ToString() + " ";
                        }
                        try
                        {
                            string strColumn = null;
                            strColumn = strColumn + filt.FieldName + " ";
                            string strdata = null;
                            strdata = EscapeLiteral(Convert.ToString(filt.Value)); 
                            strColumn += " LIKE ";
                            // A placeholder value outside these three leaves the escaped value
                            // unquoted after LIKE.
                            switch (p_objPlaceHold)
                            {
                                case Like_Placeholder.BOTH:
                                    {
                                        strdata = "'%" + strdata+ "%'";
                                        break;
                                    }
                                case Like_Placeholder.END:
                                    {
                                        strdata = "'" + strdata + "%'";
                                        break;
                                    }
                                case Like_Placeholder.START:
                                    {
                                        strdata = "'%" + strdata+ "'";
                                        break;
                                    }
                            }
                            filter = filter + strColumn + strdata;
                            
                        }
                        catch (Exception Exc)
                        {
                            m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [Like Filter] -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> prepareFilter [Like Filter] ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return filter;
        }
        #endregion

        #region Execute Query or Stored Procedure
        /// <summary>
        /// Method              :   ExecuteQuery(StringBuilder query, out string p_ErrorMsg)
        /// Summary             :   Executes the query against the database
        /// Call From           :   CreateTable() , UpdateRecord() , CreateRecords() etc.
        /// </summary>
        /// <param name="query">Query to be execute</param>
        /// <returns>
        /// True if successfull else false.
        /// </returns>

        private bool ExecuteQuery(StringBuilder query, out string p_ErrorMsg)
        {
            // Runs one statement on a connection of its own and closes it afterwards. Success
            // means at least one affected row, or text whose first non-blank characters spell
            // CREATE in any case, since such statements report no rows. An UPDATE or DELETE that
            // matches nothing returns false. SQLite lock and open failures return unlogged through
            // p_ErrorMsg for the retrying overload.
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            bool result = false;
            p_ErrorMsg = string.Empty;
            try
            {
                p_objConn = getConnection();
                p_objCmd = getCommand(query.ToString(), p_objConn);
               
                p_objConn.Open();
                if (p_objCmd.ExecuteNonQuery() > 0 || query.ToString().TrimStart().StartsWith("CREATE", StringComparison.OrdinalIgnoreCase))
                    result = true;
                else
                    result = false;
            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    result = false;
                }
                else
                {
                    result = false;
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out string p_ErrorMsg]: " + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message + Environment.NewLine + query);
                }
                
                
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                        p_objConn = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);    
                }
            }            
            return result;
        }
        /// <summary>
        /// Method              :   ExecuteQuery(StringBuilder query)
        /// Summary             :   Executes the query against the database, retrying while the SQLite database is locked
        /// Call From           :   CreateTable() , UpdateRecord() , CreateRecords() etc.
        /// </summary>
        /// <param name="query">Query to be execute</param>
        /// <returns>
        /// True if successfull else false.
        /// </returns>
        public bool ExecuteQuery(StringBuilder query)
        {
            // Calls the worker until its message no longer names a SQLite lock or a file it cannot
            // open, waiting 5 ms between attempts with no limit. Each attempt opens a fresh
            // connection, and the result of the last attempt is returned.
            string p_strErrorMSG = string.Empty;
            bool result = false;
            try
            {
                while (true)
                {
                    result = ExecuteQuery(query, out p_strErrorMSG);

                    if (this.DatabaseType == StoreType.SQLite && p_strErrorMSG.Contains("unable to open database file"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_strErrorMSG.Contains("database is locked")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() : " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + query);
            }
            return result;
        }

        /// <summary>
        /// Method              :   ExecuteQuery(StirngBuilder query, out int id, out string p_ErrorMsg)
        /// Summary             :   Executes the query against the database and returns the last inserted row id
        /// Call From           :   CreateRecord()
        /// </summary>
        /// <param name="query">Query to be executed</param>
        /// <param name="id">last inserted or affected row id</param>
        /// <returns>
        /// True if successfull else false.
        /// </returns>
        private bool ExecuteQuery(StringBuilder query, out int id, out string p_ErrorMsg)
        {
            // Runs an insert and, only when it affected rows, reads the new row id on the same
            // open connection. The id query is evaluated per connection and would see nothing on a
            // fresh one.
            bool result = false;
            id = 0;
            p_ErrorMsg = string.Empty;
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            try
            {
                p_objConn = getConnection();
                p_objCmd = getCommand(query.ToString(), p_objConn);

                p_objConn.Open();
                if (p_objCmd.ExecuteNonQuery() > 0)
                {
                    // GetLastRowIDQuery_ViaConn picks the id query from the connection's class
                    // name, so the choice follows the actual connection rather than
                    // m_DatabaseType.
                    string p_strQuery = GetLastRowIDQuery_ViaConn(p_objConn.GetType());
                    p_objCmd.CommandText = p_strQuery;
                    // The id is converted to a 32-bit int. A row id above int.MaxValue throws
                    // OverflowException, which is logged, and the method returns false with id 0
                    // even though the row was inserted.
                    id = Convert.ToInt32(p_objCmd.ExecuteScalar());
                    result = true;
                }
                else
                    result = false;
                
            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    result = false;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [Execute and out Row Id] -> " + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message + Environment.NewLine + query);
                    result = false;
                }
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                        p_objConn = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }
            }
            return (result);
        }
        /// <summary>
        /// Method              :   ExecuteQuery(StirngBuilder query, out int id)
        /// Summary             :   Executes the query against the database and returns the last inserted row id, retrying while the SQLite database is locked
        /// Call From           :   CreateRecord()
        /// </summary>
        /// <param name="query">Query to be executed</param>
        /// <param name="id">last inserted or affected row id</param>
        /// <returns>
        /// True if successfull else false.
        /// </returns>
        public bool ExecuteQuery(StringBuilder query, out int id)
        {
            // Retries the insert every 5 ms, without limit, on SQLite lock or open failures. Each
            // retry reruns the whole insert on a new connection.
            string p_strErrorMsg = string.Empty;
            bool result = false;
            id = 0;
            try
            {
                while (true)
                {
                    result = ExecuteQuery(query, out id, out p_strErrorMsg);
                    if (this.DatabaseType == StoreType.SQLite && p_strErrorMsg.Contains("unable to open database file"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_strErrorMsg.Contains("database is locked")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else
                        break;


                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out int id] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + query);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Method              :   PrevDataSet(string p_strQuery)
        /// Summary             :   Executes the query against the database to return the previous results - @ pagination
        /// Call From           :   Navigation - Previous DATASET from the Database.
        /// </summary>        
        /// <param name="p_strQuery">Query to be executed.</param>
        /// <returns>
        /// DataSet with the previous page.
        /// </returns>
        public DataSet PrevDataSet(string p_strQuery)
        {
            // Steps back one page. m_currentIndex points just past the page last shown, so the
            // read starts two pages back. With 500-row pages and the index at 1500 (rows 1000 to
            // 1499 shown), it reads rows 500 to 999 and sets the index to 1000, ready for
            // NextDataSet. At index 500 the start clamps to 0, so the first page comes back again
            // and the index becomes 0. At index 0 it returns an empty DataSet with no tables.
            DataSet ds = null;
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            int p_intRowCountInSet = 0;
            try
            {
                ds = new DataSet();

                if (m_currentIndex != 0)
                {
                    // Any error from here on is swallowed without logging. A failed read returns a
                    // DataSet that may be empty and leaves m_currentIndex unchanged.
                    p_objConn = getConnection();
                    p_objConn.Open();
                    p_objCmd = getCommand(p_strQuery.ToString(), p_objConn); ;
                    m_objadapter = getDataAdapter(p_objCmd);
                    m_objadapter.Fill(ds, Math.Max(0, m_currentIndex - 2 * m_pagesize), m_pagesize, "Table");
                    p_intRowCountInSet = ds.Tables[0].Rows.Count;
                    // The index moves back by the number of rows actually read, not by a full
                    // page.
                    if (ds.Tables[0].Rows.Count > 0)
                        m_currentIndex -= p_intRowCountInSet;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (p_objCmd != null)
                    p_objCmd.Dispose();
                if (p_objConn != null)
                    p_objConn.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Method              :   NextDataSet(string p_strQuery)
        /// Summary             :   Executes the query against the database to return the next results - @ pagination
        /// Call From           :   Navigation - Next DATASET from the Database.
        /// </summary>        
        /// <param name="p_strQuery">Query to be executed.</param>
        /// <returns>
        /// DataSet with the next page.
        /// </returns>
        public DataSet NextDataSet(string p_strQuery)
        {
            // Reads the page starting at m_currentIndex with the same query text. When rows come
            // back, the index moves forward by a full page even if fewer rows arrived. When none
            // come back it stays put, so calling again at the end keeps returning empty results.
            // For example, index 500 with 500-row pages reads rows 500 to 999 and leaves the index
            // at 1000. Errors are swallowed without logging and leave the index unchanged.
            DataSet ds = null;
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            int p_intRowCountInSet = 0;
            int p_intTempCount = 0;
            try
            {
                ds = new DataSet();

                p_objConn = getConnection();
                p_objConn.Open();
                p_objCmd = getCommand(p_strQuery.ToString(), p_objConn); ;
                m_objadapter = getDataAdapter(p_objCmd);

                p_intTempCount = m_currentIndex;
                // This Fill overload reads and discards the first m_currentIndex rows before
                // keeping up to m_pagesize of them, so later pages cost more to reach.
                m_objadapter.Fill(ds, m_currentIndex, m_pagesize, "Table");
                p_intRowCountInSet = ds.Tables[0].Rows.Count;
                if (p_intRowCountInSet > 0)
                    m_currentIndex += m_pagesize;
                else
                    m_currentIndex = p_intTempCount;

            }
            catch (Exception)
            {
            }
            finally
            {
                if (p_objCmd != null)
                    p_objCmd.Dispose();
                if (p_objConn != null)
                    p_objConn.Dispose();
            }
            return ds;
        }
        
        /// <summary>
        /// Method              :   ExecuteRead(StringBuilder selectQuery, out string p_ErrorMsg)
        /// Summary             :   Executes the query against the database and returns the first page
        /// Call From           :   ExecuteRead(StringBuilder selectQuery, bool p_bval, out string p_strErrorMSG)
        /// </summary>        
        /// <param name="selectQuery">Query to be executed.</param>
        /// <returns>
        /// DataSet if successfull else null.
        /// </returns>
        private DataSet ExecuteRead(StringBuilder selectQuery, out string p_ErrorMsg)
        {
            // Returns the first page of the query, rows 0 to m_pagesize - 1, and resets the paging
            // position for NextDataSet and PrevDataSet.
            DataSet ds = null;
            IDbConnection p_objTempConnection = null;
            IDbCommand p_objCmd = null;
            p_ErrorMsg = string.Empty;
            try
            {

                #region  Record Set Index

                // Need page index for 
                m_currentIndex = 0;

                #endregion

                p_objTempConnection = getConnection();
                p_objTempConnection.Open();
                p_objCmd = getCommand(selectQuery.ToString(), p_objTempConnection);
                    m_objadapter = getDataAdapter(p_objCmd);

                ds = new DataSet();
               
                m_objadapter.Fill(ds, 0, m_pagesize, "Table");
                // The index becomes one page size whatever came back. A 120-row result leaves it
                // at 500, so a following NextDataSet returns no rows and leaves it there.
                m_currentIndex = m_currentIndex+ m_pagesize; 
               

            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    // Returning here still runs the finally block below. The connection and
                    // command are released before the null goes back to the retrying caller.
                    return null;
                }
                
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + selectQuery);
            }
            finally
            {
                try
                {
                    if (p_objTempConnection != null && p_objTempConnection.State == ConnectionState.Open)
                    {
                        p_objTempConnection.Close();
                        p_objTempConnection.Dispose();
                        p_objTempConnection = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }
            }

            return ds;
        }

        /// <summary>
        /// Reads the first column of every result row as bytes and concatenates them in row order
        /// into one array. Two rows of 3 and 2 bytes give 5 bytes, and no rows give an empty array.
        /// SQLite lock and open failures return null without logging; other failures are logged and
        /// also return null.
        /// </summary>
        private byte [] ExecuteSingleRead(StringBuilder selectQuery)
        {
            DataSet ds = null;
            IDbConnection p_objTempConnection = null;
            SQLiteDataAdapter p_objadapter = null;
            IDbCommand p_objCmd = null;
            byte[] Bytes = null;
            MemoryStream ms =new MemoryStream();
            try
            {

                     p_objTempConnection = getConnection();
                     p_objTempConnection.Open();
                     p_objCmd = getCommand(selectQuery.ToString(), p_objTempConnection);

                     p_objadapter = getDataAdapter(p_objCmd);
                     using (IDataReader rdr = p_objCmd.ExecuteReader())
                     {
                         while(rdr.Read())
                         {
                             // GetBytes reads column 0 of the current row in chunks, so a large
                             // value never has to be read in a single call.
                             byte[] readBuffer = GetBytes(rdr);
                             ms.Write(readBuffer, 0, readBuffer.Length);
                         }
                     }
                ds = new DataSet();

                p_objadapter.Fill(ds);
               
                Bytes = ms.ToArray();
               
            }
            catch (Exception Exc)
            {
                
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    return null;
                }

                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + selectQuery);
            }
            finally
            {
                try
                {
                    if (p_objTempConnection != null && p_objTempConnection.State == ConnectionState.Open)
                    {
                        p_objTempConnection.Close();
                        p_objTempConnection.Dispose();
                        p_objTempConnection = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception)
                {
                }
            }

            return Bytes;
        }
        /// <summary>
        /// Copies column 0 of the current row in 2048-byte chunks until GetBytes reports no more. A
        /// 5000-byte value is read as 2048, 2048 and 904 bytes at offsets 0, 2048 and 4096, and a
        /// fourth call at offset 5000 returns 0. The reader must already be positioned on a row.
        /// </summary>
        internal byte[] GetBytes(IDataReader reader)
        {
            byte[] buffer = new byte[2048];
            long bytesRead;
            long fieldOffset = 0;
            using (MemoryStream stream = new MemoryStream())
            {
                while ((bytesRead = reader.GetBytes(0, fieldOffset,  buffer, 0, buffer.Length)) > 0)
                {
                    stream.Write(buffer, 0, (int)bytesRead);
                    fieldOffset += bytesRead;
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Method              :   ExecuteRead(StringBuilder selectQuery, bool p_bval, out string p_strErrorMSG)
        /// Summary             :   Executes the query against the database, retrying while the SQLite database is locked
        /// Call From           :   ReadRecords()
        /// </summary>        
        /// <param name="selectQuery">Query to be executed.</param>
        /// <param name="p_bval">not used.</param>
        /// <returns>
        /// DataSet if successfull else null.
        /// </returns>
        public DataSet ExecuteRead(StringBuilder selectQuery, bool p_bval, out string p_strErrorMSG)
        {
            // Loops over the private ExecuteRead without limit. It waits 5 ms while SQLite reports
            // a lock and 10 ms while the file cannot be opened. The message from the last attempt
            // is passed out unchanged: empty on success, or the text of a non-retried failure.
            string p_ErrorMsg = string.Empty;
            DataSet p_objResult = null;
            try
            {
                while (true)
                {
                    p_objResult = ExecuteRead(selectQuery, out p_ErrorMsg);

                    if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_ErrorMsg.Contains("unable to open database file")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(10);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            p_strErrorMSG = p_ErrorMsg;
            return p_objResult;
        }
        /// <summary>
        /// Returns the concatenated first-column bytes from ExecuteSingleRead, or null when that
        /// read failed.
        /// </summary>
        public byte[] ExecuteSingleValueRead(StringBuilder selectQuery)
        {
            string p_ErrorMsg = string.Empty;
            byte[] p_Result = null;
            try
            {
                while (true)
                {
                    p_Result = ExecuteSingleRead(selectQuery);

                    if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("database is locked"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_ErrorMsg.Contains("unable to open database file")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(10);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteRead : [StringBuilder selectQuery] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            return p_Result;
        }

        /// <summary>
        /// Method                          :   ExecuteReader(StringBuilder selectQuery, out string p_ErrorMsg)
        /// Summary                         :   Executes the query against the database and returns the selected rows as DataSet
        /// Call From                       :   ReadRecord()
        /// </summary>
        /// <param name="selectQuery">Query to be executed.</param>
        /// <returns>
        /// DataSet containing the data when sucessful else null.
        /// </returns>
        private DataSet ExecuteReader(StringBuilder selectQuery, out string p_ErrorMsg)
        {
            // Fills every row of the result at once, with no paging. It replaces m_objadapter but
            // leaves m_currentIndex alone, so it does not disturb a paging sequence.
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            p_ErrorMsg = string.Empty;
            DataSet p_objDS = null;
            try
            {
                p_objConn = getConnection();
                p_objConn.Open();
                p_objCmd = getCommand(selectQuery.ToString(), p_objConn);
                m_objadapter = getDataAdapter(p_objCmd);
                p_objDS = new DataSet();
                m_objadapter.Fill(p_objDS);
            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    return null;
                }
                m_objLogFile.Error(" DataAccessLayer -> ExecuteReader : [StringBuilder selectQuery, out string p_ErrorMsg] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + selectQuery);

            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                        p_objConn = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }
            }
            return p_objDS;
        }

        /// <summary>
        /// Method                          :   ExecuteReader(StringBuilder selectQuery)
        /// Summary                         :   Executes the query against the database and returns the selected rows
        /// Call From                       :   ReadRecord()
        /// </summary>
        /// <param name="selectQuery">Query to be executed.</param>
        /// <returns>
        /// DataSet containing the data when sucessful else null.
        /// </returns>
        public DataSet ExecuteReader(StringBuilder selectQuery)
        {
            // Uses the same retry loop as ExecuteRead(StringBuilder, bool, out string): 5 ms on a
            // lock and 10 ms on a file that cannot be opened. The last message is not passed out.
            // The caller sees only the DataSet, which is null when the read failed before the
            // DataSet was created and empty when it failed while filling.
            string p_strErrorMSG = string.Empty;
            DataSet p_objDS = null;
            try
            {
                while (true)
                {
                    p_objDS = ExecuteReader(selectQuery, out p_strErrorMSG);

                    if (this.DatabaseType == StoreType.SQLite && p_strErrorMSG.Contains("database is locked"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_strErrorMSG.Contains("unable to open database file")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(10);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteReader : [StringBuilder selectQuery] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            return p_objDS;
        }

        /// <summary>
        /// Executes the query, and returns the first column of the first row in the resultset returned by the query. 
        /// Extra columns or rows are ignored. 
        /// This method uses the ExecuteScalar method of the .NET Command Object
        /// </summary>
        /// <param name="selectQuery">
        /// The SQL statement to execute
        ///</param>
        /// <returns>
        /// True when a value was returned.
        ///</returns>
        private bool ExecuteScalar(StringBuilder selectQuery, out object p_obj, out string p_ErrorMsg)
        {
            // Returns true with the value when the query yields a non-null first cell.
            // ExecuteScalar gives null when there are no rows, so that case returns false. A row
            // whose first column is NULL gives DBNull.Value, which is not null, so that case
            // returns true with p_obj set to DBNull.Value.
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            bool result = false;
            p_obj = null;
            p_ErrorMsg = string.Empty;
            try
            {
                p_objConn = getConnection();
                p_objConn.Open();
                p_objCmd = getCommand(selectQuery.ToString(), p_objConn);

                p_obj = p_objCmd.ExecuteScalar();
                if (p_obj != null)
                    result = true;
            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    result = false;
                }
                else
                {
                    result = false;
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteScalar() [Read Single Value out errormsg] -> " + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message + Environment.NewLine + selectQuery);

                }
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                        p_objConn = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }
            }
            return result;
        }
        /// <summary>
        /// Executes the query, and returns the first column of the first row in the resultset returned by the query. 
        /// Extra columns or rows are ignored. 
        /// This method uses the ExecuteScalar method of the .NET Command Object
        /// </summary>
        /// <param name="selectQuery">
        /// The SQL statement to execute
        ///</param>
        /// <returns>
        /// True when a value was returned.
        ///</returns>
        public bool ExecuteScalar(StringBuilder selectQuery, out object p_obj)
        {
            // Retries like the other wrappers, 5 ms on a lock and 10 ms on a file that cannot be
            // opened, and returns the value and flag of the last attempt.
            string p_strErrorMSG = string.Empty;
            bool result = false;
            p_obj = null;
            try
            {
                while (true)
                {
                    result = ExecuteScalar(selectQuery, out p_obj, out p_strErrorMSG);

                    if (this.DatabaseType == StoreType.SQLite && p_strErrorMSG.Contains("database is locked"))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_strErrorMSG.Contains("unable to open database file")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(10);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                result = false;
                m_objLogFile.Error(" DataAccessLayer -> ExecuteScalar() [Read Single Value GoTo Loop] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + selectQuery);
            }
            return result;

        }
        #endregion

        #region parameter based query execution

        /// <summary>
        /// Executes the query.
        ///
        /// The parameters (Param name, Param Value (object)) are added to the Command object. 
        /// This adding of the parameters is important for table (record) containing images .
        ///</summary>
        /// <param name="p_objParam">
        /// The Object Containing the Query, Param Names and Objects.
        ///</param>
        /// <returns>
        /// True / False
        ///</returns>
        private bool ExecuteParamQuery(Table_Column.ParamProperties p_objParam, out string p_ErrorMsg)
        {
            // Runs one parameterized statement on its own connection, outside any transaction.
            // Every parameter is built through getParameter, so under SQLite each is declared
            // binary. Success means at least one affected row.
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            IDataParameter p_objParameter = null;
            bool result = false;
            p_ErrorMsg = string.Empty;
            try
            {
                p_objConn = getConnection();
                p_objConn.Open();
                p_objCmd = p_objConn.CreateCommand();
                p_objCmd.CommandText = p_objParam.Query;
                for (int i = 0; i < p_objParam.objParamValues.Length; i++)
                {
                    p_objParameter = getParameter(p_objParam.strParamName[i], p_objParam.objParamValues[i], DbType.Binary);
                    p_objCmd.Parameters.Add(p_objParameter);
                }

                if (p_objCmd.ExecuteNonQuery() > 0)
                    result = true;
                else
                    result = false;
            }
            catch (Exception Exc)
            {
                p_ErrorMsg = Exc.Message;
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    result = false;
                }
                else
                {
                    result = false;
                    m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() [StringBuilder query, out string p_ErrorMsg]: " + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message + Environment.NewLine + p_objParam.Query);
                }
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                        p_objConn = null;
                    }
                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                        p_objCmd = null;
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }
            }
            return result;
        }

        /// <summary>
        /// Executes the query, retrying while the SQLite database is locked.
        ///
        /// The parameters (Param name, Param Value (object)) are added to the Command object. 
        /// This adding of the parameters is important for table (record) containing images .
        ///</summary>
        /// <param name="p_objParamProp">
        /// The Object Containing the Query, Param Names and Objects.
        ///</param>
        /// <returns>
        /// True / False
        ///</returns>
        internal bool ExecuteParamQuery(Table_Column.ParamProperties p_objParamProp)
        {
            // Retries the parameterized statement every 5 ms, without limit, while SQLite reports
            // a lock or a file it cannot open. Each retry builds the parameters again from
            // p_objParamProp.
            string p_strErrorMSG = string.Empty;
            bool result = false;
            try
            {
                while (true)
                {
                    result = ExecuteParamQuery(p_objParamProp, out p_strErrorMSG);

                    if (this.DatabaseType == StoreType.SQLite && p_strErrorMSG.Contains("unable to open database file"))
                    {
                        System.Threading.ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_strErrorMSG.Contains("database is locked")))
                    {
                        System.Threading.ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ExecuteQuery() : " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + p_objParamProp.Query);
            }
            return result;
        }
        
        #endregion

        #region Roll Back operations
        private string GetLastRowIDQuery_ViaConn(Type p_objType)
        {
            string p_strResult = string.Empty;
            try
            {
                string typename = p_objType.Name;
                switch (typename)
                {
                    case "SQLiteConnection":
                        p_strResult = "SELECT last_insert_rowid()";
                        break;

                    default:
                        p_strResult = "Select @@Identity";
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> GetLastRowIDQuery_ViaConn -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }

            return p_strResult;
        }
        #endregion

        #region Run_TransAction

        /// <summary>
        /// Method                  :   Run_TransAction(List<string> p_objList, out string p_ErrorMsg)
        /// Summary                 :   Runs the queries in one transaction.
        /// </summary>
        /// <param name="p_objList">
        /// List<string> contains the Queries to be Run as TransAction
        /// </param>
        /// <returns>
        /// True / False
        ///</returns>
        private bool Run_TransAction(List<string> p_objList,out string p_ErrorMsg)
        {
            // Runs the statements in order inside one transaction on a new connection and commits
            // at the end. A statement that fails for another reason is logged and skipped, and the
            // rest still run and are committed. If a statement fails with exactly one of the two
            // SQLite messages, the method returns before Commit, and the finally block closes the
            // connection with the transaction still open. The retrying overload then replays the
            // whole list from the first statement. An empty list commits an empty transaction and
            // returns true.
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            IDbTransaction p_objTransaction = null;
            bool result = false;
            p_ErrorMsg = string.Empty;
            try
            {
                p_objConn = getConnection();
                p_objConn.Open();
                p_objTransaction = p_objConn.BeginTransaction();

                p_objCmd = p_objConn.CreateCommand();

                for (int i = 0; i < p_objList.Count; i++)
                {
                    try
                    {
                        string strquery = p_objList[i];
                        p_objCmd.CommandText = strquery;
                        p_objCmd.ExecuteNonQuery();
                    }
                    catch (Exception Exc)
                    {
                        // Equals requires the whole message to match, while the outer catch and
                        // the retry loop use Contains. A lock message carrying extra text is
                        // therefore logged and skipped here instead of stopping the batch.
                        if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Equals("database is locked") || Exc.Message.Equals("unable to open database file")))
                        {
                            p_ErrorMsg = Exc.Message;
                            return result;
                        }
                        m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() :: [For Loop]-> " + Exc.StackTrace);
                        m_objLogFile.Error(Exc.Message);
                    }
                }
                // Commit is reached even when some statements failed and were skipped, so a true
                // result does not mean every statement ran.
                p_objTransaction.Commit();
                result = true;
            }
            catch (Exception Exc)
            {
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    p_ErrorMsg = Exc.Message;
                    result = false;
                }
                else
                {
                    result = false;
                    m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() ->: Out Param" + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message);
                }
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                    }

                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }
            }

            return result;
        }
        /// <summary>
        /// Method          :   Run_TransAction(List<string> p_objList)
        /// Summary         :   Runs the queries in one transaction, retrying while the SQLite database is locked.
        /// </summary>
        /// <param name="p_objList">
        /// List<string> contains the Queries to be Run as TransAction
        /// </param>
        /// <returns>
        /// True / False
        ///</returns>
        internal bool Run_TransAction(List<string> p_objList)
        {
            // Retries the whole batch without limit, waiting 5 ms when SQLite cannot open the file
            // and 7 ms when it is locked. Statements that failed for other reasons in a committed
            // attempt are not retried.
            bool result = false;
            string p_ErrorMsg = string.Empty;
            try
            {
                while (true)
                {
                    result = Run_TransAction(p_objList,out p_ErrorMsg);

                    if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        System.Threading.ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_ErrorMsg.Contains("database is locked")))
                    {
                        System.Threading.ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(7);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Method              :   Run_TransAction(List<Table_Column.ParamProperties> p_objList, out string p_ErrorMsg)
        /// Summary             :   Runs the parameterized queries in one transaction.
        /// </summary>
        /// <param name="p_objList">
        /// List of ParamProperties containing the Queries to be Run as TransAction
        /// </param>
        /// <returns>
        /// True / False
        ///</returns>
        private bool Run_TransAction(List<Table_Column.ParamProperties> p_objList, out string p_ErrorMsg)
        {
            // Follows the same flow as the string overload, except that each item supplies its own
            // query text and parameters.
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            IDbTransaction p_objTransaction = null;
            IDataParameter p_objParameter = null;
            bool result = false;
            p_ErrorMsg = string.Empty;
            try
            {
                p_objConn = getConnection();
                p_objConn.Open();
                p_objTransaction = p_objConn.BeginTransaction();

                p_objCmd = p_objConn.CreateCommand();

                for (int i = 0; i < p_objList.Count; i++)
                {
                    try
                    {
                        Table_Column.ParamProperties p_objParam = p_objList[i];
                        // The parameters are cleared before every item because the command is
                        // shared across the loop. Without this, each statement would also carry
                        // the previous item's parameters.
                        p_objCmd.Parameters.Clear();
                        p_objCmd.CommandText = p_objParam.Query;
                        for (int ii = 0; ii < p_objParam.objParamValues.Length; ii++)
                        {
                            p_objParameter = getParameter(p_objParam.strParamName[ii], p_objParam.objParamValues[ii], DbType.Binary);
                            p_objCmd.Parameters.Add(p_objParameter);
                        }

                        p_objCmd.ExecuteNonQuery();
                    }
                    catch (Exception Exc)
                    {
                        if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Equals("database is locked") || Exc.Message.Equals("unable to open database file")))
                        {
                            p_ErrorMsg = Exc.Message;
                            return result;
                        }
                        m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() :: [For Loop]-> " + Exc.StackTrace);
                        m_objLogFile.Error(Exc.Message);
                    }
                }
                // As in the string overload, items that failed for other reasons were skipped, and
                // the remaining ones are committed together here.
                p_objTransaction.Commit();
                result = true;
            }
            catch (Exception Exc)
            {
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("unable to open database file") || Exc.Message.Contains("database is locked")))
                {
                    p_ErrorMsg = Exc.Message;
                    result = false;
                }
                else
                {
                    result = false;
                    m_objLogFile.Error("DataAccessLayer -> Run_TransAction() -> [ParamProperties] 'Out' Param" + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message);
                }
            }
            finally
            {
                try
                {
                    if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                    {
                        p_objConn.Close();
                        p_objConn.Dispose();
                    }

                    if (p_objCmd != null)
                    {
                        p_objCmd.Dispose();
                    }
                }
                catch (Exception Exc)
                {
                    ChecDatabaseLockedOrOpen(Exc, out p_ErrorMsg);
                }

            }
            return result;
        }

        /// <summary>
        /// Method          :   Run_TransAction(List<Table_Column.ParamProperties> p_objList)
        /// Summary         :   Runs the parameterized queries in one transaction, retrying while the SQLite database is locked.
        /// </summary>
        /// <param name="p_objList">
        /// List of ParamProperties containing the Queries to be Run as TransAction
        /// </param>
        /// <returns>
        /// True / False
        ///</returns>
        internal bool Run_TransAction(List<Table_Column.ParamProperties> p_objList)
        {
            // Retry loop for the parameterized batch, waiting 5 ms between attempts for both
            // SQLite conditions, with no limit.
            string p_ErrorMsg = string.Empty;
            bool result = false;
            try
            {
                while (true)
                {
                    result = Run_TransAction(p_objList, out p_ErrorMsg);

                    if (this.DatabaseType == StoreType.SQLite && p_ErrorMsg.Contains("unable to open database file"))
                    {
                        System.Threading.ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else if (this.DatabaseType == StoreType.SQLite && (p_ErrorMsg.Contains("database is locked")))
                    {
                        System.Threading.ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;

                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> Run_TransAction() -> : [ParamProperties]" + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            finally
            {
            }
            return result;
        }
        #endregion

        #region Prepare Update Queries
        /// <summary>
        /// Method          :   prepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr, bool IsConcat, bool IsReplace)
        /// Summary         :   prepares Update Query.
        /// Call From       :   UpdateRecord()
        /// action          :   HANDLING STRING AND NUMERIC VALUES
        ///                     HANDLING THE ' SINGLE QUOTE AS STRING VALUE - '' DOUBLE QUOTED
        /// </summary>
        /// <param name="tableName">Name of the Table</param>
        /// <param name="fields">Array of fields</param>
        /// <param name="data">Data related to the fields</param>
        /// <param name="p_strWhereExpr">Where Condition {ID = 1}</param>
        /// <returns></returns>
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr, bool IsConcat, bool IsReplace)
        {
            // Builds UPDATE [TABLE] SET … WHERE … in one of three modes per field, with IsConcat
            // taking precedence over IsReplace. Null fields are skipped. Any exception, such as a
            // null value reaching the quoted branch, is logged and returns null rather than
            // partial text.
            StringBuilder sb = new StringBuilder(100);
            int p;
            try
            {


                sb.Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                p = 0;
                for (int i = 0; i < fields.Length; i++)
                {
                    if (null == fields[i]) continue;
                    if (IsConcat)
                    {

                        // Concat mode appends the value to the existing text with || and extends
                        // the WHERE with a NOT LIKE test, so rows that already contain the value
                        // are left alone. For example, field Tags, value x and where ID = 1 give
                        // UPDATE [T] SET Tags = Tags || 'x' WHERE ID = 1 and Tags NOT LIKE '%x%'.
                        sb.Append(fields[i] + " = " + fields[i] + " || '" + data[i].Replace("'", "''").Replace("\0","\\0") + "' ,");
                        p_strWhereExpr = p_strWhereExpr + " and " + fields[i] + " NOT LIKE '%" + data[i].Replace("'", "''") + "%'";

                    }
                    else if (IsReplace)
                    {
                        // Replace mode drops the first character of the value, puts a comma in
                        // front and removes that text from the column. The value ",abc" produces
                        // replace( Tags,',abc','') , which turns a,abc,b into a,b. This text ends
                        // with a space rather than a comma, so the final trim removes that space.
                        sb.Append(fields[i] + " = replace( " + fields[i] + ",'," + data[i].Substring(1).Replace("'", "''") + "','') ");
                    }
                    else
                    {
                        // Plain mode writes int-parsable values bare and everything else quoted.
                        // In quoted values, single quotes are doubled and each NUL character
                        // becomes a backslash followed by 0.
                        if (int.TryParse(data[i], out p))
                        {
                            sb.Append(fields[i] + " =  " + data[i] + "  ,");
                        }
                        else
                        {
                            sb.Append(fields[i] + " = '" + data[i].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                        }
                    }
                }
                // The text is copied without its last character, which removes the trailing comma
                // of the last plain or concat assignment.
                string strTemp = sb.ToString();
                sb = new StringBuilder("");
                sb.Append(strTemp.Substring(0, strTemp.Length - 1));
                // A null or empty expression leaves out WHERE, so the UPDATE applies to every row
                // of the table.
                if (!string.IsNullOrEmpty(p_strWhereExpr))
                {
                    sb.Append(" WHERE ");
                    sb.Append(p_strWhereExpr);
                }
                return sb;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareUpdateQuery -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Method                          :   prepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        /// Summary                         :   prepares Update Query.
        /// Call From                       :   UpdateRecord()
        /// action                          :   HANDLING STRING AND NUMERIC VALUES
        ///                                     HANDLING THE ' SINGLE QUOTE AS STRING VALUE - '' DOUBLE QUOTED
        /// </summary>
        /// <param name="tableName">Name of the Table</param>
        /// <param name="fields">Array of fields</param>
        /// <param name="data">Data related to the fields</param>
        /// <param name="p_strWhereExpr">Where Condition {ID = 1}</param>
        /// <returns></returns>
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, string p_strWhereExpr)
        {
            // Plain-assignment form: with both mode flags fixed to false, each non-null field
            // becomes field = value. The value is bare when it parses as an int and quoted
            // otherwise. For example, table t with Name "O'Neil" and Age "42" and where ID = 7
            // gives UPDATE [T] SET Name = 'O''Neil' ,Age =  42   WHERE ID = 7. A null value
            // throws, is logged, and returns null.
            StringBuilder sb = new StringBuilder(100);
            bool IsConcat, IsReplace;
            int p;
            try
            {
                IsConcat = false;
                IsReplace = false;
                sb.Append("UPDATE [" + tableName.ToUpper() + "] SET ");
                p = 0;
                for (int i = 0; i < fields.Length; i++)
                {
                    if (null == fields[i]) continue;
                    if (IsConcat)
                    {

                        sb.Append(fields[i] + " = " + fields[i] + " || '" + data[i].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                        p_strWhereExpr = p_strWhereExpr + " and " + fields[i] + " NOT LIKE '%" + data[i] + "%'";

                    }
                    else if (IsReplace)
                    {
                        sb.Append(fields[i] + " = replace( " + fields[i] + ",'," + data[i].Substring(1) + "','') ");
                    }
                    else
                    {
                        if (int.TryParse(data[i], out p))
                        {
                            sb.Append(fields[i] + " =  " + data[i] + "  ,");
                        }
                        else
                        {
                            sb.Append(fields[i] + " = '" + data[i].Replace("'", "''").Replace("\0", "\\0") + "' ,");
                        }
                    }
                }
                string strTemp = sb.ToString();
                sb = new StringBuilder("");
                sb.Append(strTemp.Substring(0, strTemp.Length - 1));
                if (!string.IsNullOrEmpty(p_strWhereExpr))
                {
                    sb.Append(" WHERE ");
                    sb.Append(p_strWhereExpr);
                }
                return sb;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareUpdateQuery -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Method                          :   prepareUpdateQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParam, string p_WhereExpr)
        /// Summary                         :   prepares Update Query. Values listed in p_CmdParam are written unquoted (command parameters).
        /// Call From                       :   UpdateParamRecord()
        /// action                          :   HANDLING STRING AND NUMERIC VALUES
        ///                                     HANDLING THE ' SINGLE QUOTE AS STRING VALUE - '' DOUBLE QUOTED
        /// </summary>
        /// <param name="tableName">Name of the Table</param>
        /// <param name="fields">Array of fields</param>
        /// <param name="data">Data related to the fields</param>
        /// <param name="p_CmdParam">Names of the command parameters</param>
        /// <param name="p_WhereExpr">Where Condition {ID = 1}</param>
        /// <returns></returns>
        public StringBuilder PrepareUpdateQuery(string tableName, string[] fields, string[] data, List<string> p_CmdParam, string p_WhereExpr)
        {
            // Works like the plain form, with two differences. Fields whose value is null or empty
            // are skipped, so an empty string cannot clear a column here. Values equal to an entry
            // in p_CmdParam are written bare as parameter placeholders. On failure it logs and
            // returns whatever text was built, not null.
            StringBuilder sb = new StringBuilder();
            int p = 0;
            try
            {
                sb.Append("UPDATE [" + tableName.ToUpper() + "] SET ");

                for (int i = 0; i < fields.Length; i++)
                {
                    if (null == fields[i]) continue;

                    if (!string.IsNullOrEmpty(data[i]))
                    {
                        if (int.TryParse(data[i], out p))
                        {
                            sb.Append(fields[i] + " =  " + data[i] + "  ,");
                        }
                        else

                        {
                            string strTempData = null;
                            if (data[i] != null)
                            {
                                strTempData = Convert.ToString(data[i]).Replace("'", "''");


                            }
                            // Only an exact, case-sensitive match against p_CmdParam counts as a
                            // placeholder. Any other text is quoted, with NUL characters written
                            // as a backslash followed by 0.
                            if (p_CmdParam.Contains(strTempData))
                            {
                                sb.Append(fields[i] + " =  " + strTempData + "  ,");
                            }
                            else
                            {
                                sb.Append(fields[i] + " = '" + strTempData.Replace("\0", "\\0") + "' ,");
                            }



                        }
                    }
                }

                string strTemp = sb.ToString();
                sb = new StringBuilder("");
                sb.Append(strTemp.Substring(0, strTemp.Length - 1));
                if (!string.IsNullOrEmpty(p_WhereExpr))
                {
                    sb.Append(" WHERE ");
                    sb.Append(p_WhereExpr);
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareUpdateQuery() -> " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return sb;
        }
        #endregion

        #region Delete Records
        /// <summary>
        /// Method              :   DeleteRecord(string tableName, string id, out string p_ExceptionMsg)
        /// Summary             :   Deletes record from given table with the corresponding condition
        /// Call From           :   Main Method DeleteRecord()
        /// </summary>
        /// <param name="tableName">Table containing the records.</param>
        /// <param name="id">Where Clause</param>
        /// <param name="p_ExceptionMsg">Exception Message</param>
        /// <returns>
        /// True if sucessful else false.
        /// </returns>
        private bool DeleteRecord(string tableName, string id, out string p_ExceptionMsg)
        {
            // Deletes rows, using id as the raw WHERE text, so a null or empty id removes every
            // row of the table. Success means at least one row was deleted; deleting nothing
            // returns false. Only "database is locked" comes back unlogged for a retry. A file
            // that cannot be opened is logged like any other failure.
            StringBuilder sb = new StringBuilder(100);
            IDbConnection p_objConn = null;
            IDbCommand p_objCmd = null;
            p_ExceptionMsg = string.Empty;
            try
            {
                sb.Append("DELETE FROM  [" + tableName.ToUpper() + "]");
                if (!string.IsNullOrEmpty(id))
                    sb.Append(" WHERE " + id);


                p_objConn = getConnection();
                p_objCmd = getCommand(sb.ToString(), p_objConn);
                p_objConn.Open();
                if (p_objCmd.ExecuteNonQuery() > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception Exc)
            {
                p_ExceptionMsg = Exc.Message;
                if (this.DatabaseType == StoreType.SQLite && (Exc.Message.Contains("database is locked")))
                {
                    return false;
                }
                else
                {
                    m_objLogFile.Error(" DataAccessLayer -> DeleteRecord [2] -> " + Exc.StackTrace);
                    m_objLogFile.Error(Exc.Message + Environment.NewLine + sb);
                }
            }
            finally
            {
                if (p_objConn != null && p_objConn.State == ConnectionState.Open)
                {
                    p_objConn.Close();
                    p_objConn.Dispose();
                    p_objConn = null;
                }
                if (p_objCmd != null)
                {
                    p_objCmd.Dispose();
                    p_objCmd = null;
                }
            }
            return false;
        }
        /// <summary>
        /// Method          :   DeleteRecord(string tableName, string id)
        /// Summary         :   Deletes record from given table with the corresponding condition
        /// Call From       :   Sub Method DeleteRecord()
        /// </summary>
        /// <param name="tableName">Table containing the records.</param>
        /// <param name="id">Where Clause</param>
        /// <returns>
        /// True if sucessful else false.
        /// </returns>
        public bool DeleteRecord(string tableName, string id)
        {
            // Retries every 5 ms, without limit, but only while SQLite reports a lock.
            bool result = false;
            string p_ExceptionMsg = string.Empty;
            try
            {
                while (true)
                {
                    result = DeleteRecord(tableName, id, out p_ExceptionMsg);
                    if (this.DatabaseType == StoreType.SQLite && (p_ExceptionMsg.Contains("database is locked")))
                    {
                        ManualResetEvent p = new ManualResetEvent(false);
                        p.WaitOne(5);
                        continue;
                    }
                    else
                        break;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> DeleteRecord [1] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message);
            }
            return result;
        }

        #endregion

        #region ReadRecord(s)

        

        /// <summary>
        /// Method                  :   ReadRecords(string tableName, string[] fields, string filter)
        /// Summary                 :   prepares the query using prepareReadQuery() and get it executed using ExecuteRead()
        /// Call From               :   READ - Read Query to Retrive the records corresponding to filter and fields from TABLENAME
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="fields">String Array of fields to be selected</param>
        /// <param name="filter">Where Clause to filter the records</param>
        /// <returns>
        /// DataSet containing the records if successful else null.
        /// </returns>
        public DataSet ReadRecords(string tableName, string[] fields, string filter)
        {
            // Returns only the first page of the result, at most 500 rows with the current page
            // size, and resets paging. NextDataSet and PrevDataSet called with the same query text
            // then walk the remaining rows.
            StringBuilder sb = null;
            string p_strErrorMSG = string.Empty;
            try
            {
                sb = prepareReadQuery(tableName, fields, filter);
                return ExecuteRead(sb, false, out p_strErrorMSG);
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecords() [Read DtaSet] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + sb.ToString());
            }
            return null;
        }
        /// <summary>
        ///    Reads the first column of the first selected row.
        /// </summary>
        /// <param name="tableName">Table Name</param>
        /// <param name="fields">String Array of fields to be selected</param>
        /// <param name="filter">Where Clause to filter the records</param>
        /// <returns>
        /// True when a value was read.
        /// </returns>
        public bool ReadRecord(string tableName, string[] fields, string filter, out object p_objValue)
        {
            // Only the first column of the first row comes back, so fields should name the wanted
            // column first. A true result means a non-null cell, and that includes DBNull.Value.
            StringBuilder p_objQuery = null;
            bool result = false;
            p_objValue = null;
            try
            {
                p_objQuery = prepareReadQuery(tableName, fields, filter);
                result = ExecuteScalar(p_objQuery, out p_objValue);
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecord() [Read Single Value] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + p_objQuery.ToString());
            }
            return result;
        }
        /// <summary>
        /// Returns every matching row in one DataSet, without paging, through the retrying
        /// ExecuteReader.
        /// </summary>
        public DataSet ReadRecord(string tableName, string[] fields, string filter)
        {
            StringBuilder p_objQuery = null;
            DataSet ds = null;
            try
            {
                p_objQuery = prepareReadQuery(tableName, fields, filter);
                 ds= ExecuteReader(p_objQuery);
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(" DataAccessLayer -> ReadRecord() [Read Single Row] -> " + Exc.StackTrace);
                m_objLogFile.Error(Exc.Message + Environment.NewLine + p_objQuery.ToString());
            }
            return ds;
        }
        
        /// <summary>
        /// Method                   :   ChecDatabaseLockedOrOpen(Exception p_objEx, out string p_Message)
        /// </summary>
        /// <param name="p_objEx">Exception Object</param>
        /// <param name="p_Message">Exception Message Refernce</param>
        /// <returns></returns>
        private bool ChecDatabaseLockedOrOpen(Exception p_objEx, out string p_Message)
        {
            // Recognises the two SQLite messages by exact, case-sensitive equality, so a message
            // that merely contains one of them with other text around it is not matched. For any
            // other exception or store type it returns false with an empty message. Callers pass
            // their own message variable as p_Message, so that empty value replaces whatever it
            // held.
            bool result = false;
            p_Message = string.Empty;

            try
            {
                if (this.DatabaseType == StoreType.SQLite && (p_objEx.Message.Equals("database is locked") || p_objEx.Message.Equals("unable to open database file")))
                {
                    p_Message = p_objEx.Message;
                    result = true;
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> ChecDatabaseLockedOrOpen ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return result;
        }
        #endregion

        #region QueryPrepration Read Query

        /// <summary>
        /// Method              :   prepareReadQuery(string tableName, string[] fields, string filter)
        /// Summary             :   action is add Corresponding Where - DataAccessLayer.prepareFilter returns only the FILTER
        /// Returns             :   StringBuilder Selectquery - built. --- SELECT *  FROM  [TABLE_NAME] WHERE FT_PATH = 'C:\Temp' and FT_FILENAME like '%i%'
        /// </summary>
        /// <param name="tableName"></param> string - TABLE_NAME
        /// <param name="fields"></param> Array to Filter via columns SELECT Statements
        /// <param name="filter"></param> DataAccessLayer.prepareFilter
        /// <returns></returns>
        private StringBuilder prepareReadQuery(string tableName, string[] fields, string filter)
        {
            // Builds SELECT list FROM [TABLE] with an optional WHERE. Columns are joined with
            // commas as given, and a null or empty array selects *. For example, "files" with A
            // and B and filter "A = 1" gives SELECT A,B FROM [FILES] WHERE A = 1. An empty table
            // name throws ArgumentNullException to the caller.
            if (string.IsNullOrEmpty(tableName))
            {
                throw new ArgumentNullException("tableName");
            }
            try
            {
                StringBuilder sb = new StringBuilder(100);
                sb.Append("SELECT ");
                if (fields != null)
                {
                    if (fields.Length > 0)
                    {
                        sb.Append(string.Join(",", fields));
                    }
                    else
                    {
                        sb.Append("*");
                    }
                }
                else
                {
                    sb.Append("*");
                }

                if (tableName != null)
                    sb.Append(" FROM [" + tableName.ToUpper() + "]");

                // The filter is trimmed and used only if something remains. Text that already
                // starts with an uppercase WHERE is appended as it is; anything else gets " WHERE
                // " put in front, so prepareFilter output can be passed straight in.
                if ((filter != null) && (!filter.Equals("")))
                {
                    filter = filter.Trim();
                    if (!filter.Equals(""))
                    {
                        if (!filter.StartsWith("WHERE"))
                            sb.Append(" WHERE " + filter);
                        else
                            sb.Append(" " + filter);
                    }
                }
                return sb;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return null;
        }

        /// <summary>
        /// Prepares the Delete Query with the given Where Clause.
        /// </summary>
        /// <param name="p_strtableName">Table Name</param>
        /// <param name="ID">Where Clause</param>
        /// <returns></returns>
        internal StringBuilder PrepareDeleteQuery(string p_strtableName, string ID)
        {
            // Builds the same DELETE text that DeleteRecord executes but does not run it. A null
            // or empty ID leaves out the WHERE, so the text matches every row.
            StringBuilder p_objStrResult = new StringBuilder(100);
            try
            {
                p_objStrResult.Append("DELETE FROM  [" + p_strtableName.ToUpper() + "]");
                if (!string.IsNullOrEmpty(ID))
                    p_objStrResult.Append(" WHERE " + ID);
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return p_objStrResult;
        }

        /// <summary>
        /// Prepares the Delete Query for the rows whose column has the given value.
        /// </summary>
        /// <param name="p_strtableName">Table Name</param>
        /// <param name="p_strColumnName">Column Name</param>
        /// <param name="p_strColumnValue">Column Value</param>
        /// <returns></returns>
        internal StringBuilder PrepareDeleteQuery(string p_strtableName, string p_strColumnName, string p_strColumnValue)
        {
            // Builds DELETE FROM [TABLE] WHERE col = 'value', with the value quoted and its single
            // quotes doubled. For example, "files", "NAME" and "O'Hara" give DELETE FROM  [FILES]
            // WHERE NAME = 'O''Hara'. An empty value drops the WHERE, so the text deletes every
            // row.
            StringBuilder p_objStrResult = new StringBuilder(100);
            try
            {
                p_objStrResult.Append("DELETE FROM  [" + p_strtableName.ToUpper() + "]");
                if (!string.IsNullOrEmpty(p_strColumnValue))
                    p_objStrResult.Append(" WHERE " + p_strColumnName + " = '" + p_strColumnValue.Replace("'", "''") + "'");
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error(DateTime.Now.ToString() + " DataAccessLayer -> PrepareReadQuery ->  " + Exc.StackTrace + Environment.NewLine + Exc.Message);
            }
            return p_objStrResult;
        }
        #endregion
    }
}
