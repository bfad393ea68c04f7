/*
 * Keeps one reader per opened database file and runs scans and record reads through them. Scan, or
 * OpenReader for a stored case, builds a reader by loading through reflection the assembly named
 * in the reader configuration, subscribes to its events, and registers it under the file path and
 * any journal path; Scan then runs the reader's scan on a worker of its own. Record requests first
 * pick the reader for a path with setReader, which changes the shared m_objReader, and then either
 * queue the read on one shared worker or call the reader directly. Reader events are passed on as
 * this class's events, and a request made while the shared worker is busy asks OnShowStopScanView
 * first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using SQLiteReader;
using Forensic.FileReader;
using Forensic.FileCommon;
using IDatabaseFile;
using FileItems;

namespace SQLiteForensicExplorer.Model
{
    /// <summary>
    /// One instance holds every reader for the session; readers stay registered until
    /// RemoveReaderObject drops them.
    /// </summary>
    public class ReadingManager
    {
        /// <summary>
        /// The reader that every read and stop call goes through; setReader, CreateReaderFile and
        /// the worker's DoWork all reassign it, so it is whichever reader the latest of these
        /// selected.
        /// </summary>
        private IDatabaseReader m_objReader;
        private String m_strFilePath;
        private String m_strJournalFilePath;
        /// <summary>
        /// The single worker for table record reads and exports; scans use workers of their own, so
        /// its IsBusy says nothing about a running scan.
        /// </summary>
        private BackgroundWorker m_objBackgroundWorker;
        private ManualResetEvent manualResetEvent = null;
        /// <summary>
        /// Maps a database path, and a journal scanned with it, to the same reader; keys compare
        /// case-sensitively.
        /// </summary>
        private Dictionary<String, IDatabaseReader> m_objReaderDict = null;
        /// <summary>
        /// The latest queued read request; when a pending task is set, the completion handler
        /// starts this one, so a later request replaces an earlier waiting one.
        /// </summary>
        private ThreadParams m_objThreadParams = null;
        /// <summary>
        /// Set when OnShowStopScanView answers true; the completion handler then reports the
        /// stopped task's context, raises OnClearDS and starts m_objThreadParams.
        /// </summary>
        private bool IsPendingTask = false;
        /// <summary>
        /// Context of the request made last; reported when a run finishes with nothing pending.
        /// </summary>
        public SQLiteForensicExplorer.Common.Enumerators.RecordContext m_currentTaskContext = 0;
        /// <summary>
        /// Context reported for a run that ends while a replacement is pending.
        /// </summary>
        public SQLiteForensicExplorer.Common.Enumerators.RecordContext m_PrevTaskContext = 0;
        public delegate void TableFound(object p_objTable);
        /// <summary>
        /// Raised for each non-null table the current reader reports during a scan, but not while
        /// OpenReader runs.
        /// </summary>
        public event TableFound OnTableFound;

        public delegate void TableComplete(object p_objTable);
        public event TableComplete onTableComplete;

        public delegate void RecordFound(object p_objRecord);
        /// <summary>
        /// Passes on each non-null record the reader reports, for scans and record reads alike.
        /// </summary>
        public event RecordFound OnRecordFound;

        public delegate void ScanComplete(object p_obj);
        /// <summary>
        /// Raised from the scan worker's completion with the reader's scan result, or null if the
        /// reader reported none.
        /// </summary>
        public event ScanComplete OnScanComplete;

        public delegate void ScanPercentage(object p_obj);
        /// <summary>
        /// Forwards the reader's progress object unchanged.
        /// </summary>
        public event ScanPercentage OnScanPercentage;

        public delegate void TableRecordReadComplete();
        public event TableRecordReadComplete OnTableRecordReadComplete;

        public delegate void RecordReadCompleteORStop(SQLiteForensicExplorer.Common.Enumerators.RecordContext p_CurrentContext);
        /// <summary>
        /// Raised each time the shared record worker finishes, with the context of the task that
        /// ran or was stopped.
        /// </summary>
        public event RecordReadCompleteORStop OnRecordReadCompleteORStop;

        public delegate void RecordExoprtComplete();
        public event RecordExoprtComplete OnRecordExoprtComplete;

        public delegate bool ShowStopScanView();
        /// <summary>
        /// Asked whether to stop the running read; true lets the new request take its place.
        /// </summary>
        public event ShowStopScanView OnShowStopScanView;

        public delegate void ClearDS();
        /// <summary>
        /// Raised just before a pending request is started, so listeners can drop the data of the
        /// stopped one.
        /// </summary>
        public event ClearDS OnClearDS;

        /// <summary>
        /// Starts with no reader, an empty registry and the shared worker wired to its handlers;
        /// both context fields begin as RecordContext.Delete.
        /// </summary>
        public ReadingManager()
        {
            m_objReader = null;
            m_strFilePath = string.Empty;
            m_strJournalFilePath = string.Empty;
            m_objBackgroundWorker = null;
            manualResetEvent = null;
            m_objReaderDict = null;
            m_objThreadParams = null;
            IsPendingTask = false;
            m_currentTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Delete;
            m_PrevTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Delete;

            m_objReaderDict = new Dictionary<String, IDatabaseReader>();
            m_objThreadParams = new ThreadParams();
            manualResetEvent = new ManualResetEvent(false);

            InitBackgroundWorkerThread();
        }

        /// <summary>
        /// Returns the reader's page info for the file, or null when the path is empty or the call
        /// throws, as it does when no reader is registered for the path and m_objReader is left
        /// null.
        /// </summary>
        public PageInfo GetPageInfo(PageInfo p_objPageInfo, string p_strFilePath)
        {
            PageInfo l_objPageInfo = null;
            try
            {
                if (!string.IsNullOrEmpty(p_strFilePath))
                {
                    // setReader changes the shared current reader, so any later call that relies
                    // on it uses the reader for this path. An unknown path leaves none selected.
                    setReader(p_strFilePath);
                    l_objPageInfo = m_objReader.getPageInfo(p_objPageInfo);
                }
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "GetPageInfo", ex);
            }
            return l_objPageInfo;
        }

        /// <summary>
        /// Starts a scan of a new file: builds and subscribes its reader, registers it, then runs
        /// the scan on a fresh worker whose completion raises OnScanComplete.
        /// </summary>
        public void Scan(string p_strFilePath, SQLiteForensicExplorer.Common.Enumerators.ReaderType p_ReaderType, SQLiteForensicExplorer.Common.FilePropertyParams p_FilePropertyParams)
        {
            try
            {
                m_strFilePath = p_strFilePath;
                // Kept in fields because objWorker_DoWork reads the path, journal and read-data
                // flag from them, not from arguments.
                m_blIsReadData = p_FilePropertyParams.m_blIsReadData;
                // Only an SQLite database scan passes a journal as the associated file; a journal
                // scan gets none.
                if (p_ReaderType == SQLiteForensicExplorer.Common.Enumerators.ReaderType.SQLITE)
                    m_strJournalFilePath = p_FilePropertyParams.m_strJournalFilePath;
                else
                    m_strJournalFilePath = "";

                if (!CreateReaderFile(p_ReaderType, p_strFilePath, p_FilePropertyParams))
                    return;
                // Subscribed before registration and before the scan starts, so the reader's first
                // events already reach this class.
                RegisterReaderEvents();

                // Add throws if the path is already registered; the exception is caught and
                // logged, no scan runs, and the new reader still stays current.
                m_objReaderDict.Add(p_strFilePath, m_objReader);
                // The journal is keyed to the same reader, so selecting either path reads through
                // it; a journal path that is already registered keeps its reader.
                if (!string.IsNullOrEmpty(p_FilePropertyParams.m_strJournalFilePath))
                {
                    if (!m_objReaderDict.ContainsKey(p_FilePropertyParams.m_strJournalFilePath))
                        m_objReaderDict.Add(p_FilePropertyParams.m_strJournalFilePath, m_objReader);
                }

                // A new worker per scan, separate from the shared record worker, so a scan and a
                // record read can run at once and CheckTableRecordsScanning does not count scans.
                BackgroundWorker m_objWorker = new BackgroundWorker();
                m_objWorker.DoWork += new DoWorkEventHandler(objWorker_DoWork);
                m_objWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objWorker_RunWorkerCompleted);
                // Returns at once; OnScanComplete signals the end of the scan.
                m_objWorker.RunWorkerAsync();
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "Scan", ex);
            }
        }

        /// <summary>
        /// Subscribes to the current reader's scan, table and record events.
        /// </summary>
        private void RegisterReaderEvents()
        {
            // Removing each handler first keeps a reader registered again from raising each event
            // twice here; removing one not attached does nothing.
            m_objReader.eGetTable -= new IDatabaseFile.TableFound(objSQLiteReader_eGetTable);
            m_objReader.eRecordFound -= new IDatabaseFile.RecordFound(objSQLiteReader_eGetRecordFound);
            m_objReader.eScanCompleted -= new Forensic.FileReader.ScanCompleted(objSQLiteReader_eScanCompleted);
            m_objReader.eScanProgress -= new Forensic.FileReader.ScanProgress(objSQLiteReader_eScanProgress);
            m_objReader.eTableComplete -= new TableCompletion(m_objReader_eTableComplete);

            m_objReader.eGetTable += new IDatabaseFile.TableFound(objSQLiteReader_eGetTable);
            m_objReader.eRecordFound += new IDatabaseFile.RecordFound(objSQLiteReader_eGetRecordFound);
            m_objReader.eScanCompleted += new Forensic.FileReader.ScanCompleted(objSQLiteReader_eScanCompleted);
            m_objReader.eScanProgress += new Forensic.FileReader.ScanProgress(objSQLiteReader_eScanProgress);
            m_objReader.eTableComplete += new TableCompletion(m_objReader_eTableComplete);
        }

        /// <summary>
        /// Gives a database of a case stored in an earlier run its reader, made and registered
        /// as Scan makes it. The reader learns the file's structure through its own scan, run
        /// here; the tables that scan raises are dropped, because the case stores them already.
        /// </summary>
        internal void OpenReader(string p_strFilePath)
        {
            try
            {
                // Set before the reader is built so the table handlers ignore anything raised
                // while it is built and scanned; the finally block clears it even when creation or
                // the scan throws.
                m_blIsOpening = true;
                // A new FilePropertyParams is passed, so the reader is built with that type's
                // default encoding and no journal.
                if (CreateReaderFile(SQLiteForensicExplorer.Common.Enumerators.ReaderType.SQLITE, p_strFilePath, new SQLiteForensicExplorer.Common.FilePropertyParams()))
                {
                    RegisterReaderEvents();
                    // Add throws for a path already registered; that is logged and this reader is
                    // not scanned.
                    m_objReaderDict.Add(p_strFilePath, m_objReader);
                    m_objReader.Scan(new ScanParams { m_ObjScanType = ScanType.NORMAL, m_strFilePath = p_strFilePath });
                }
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "OpenReader", ex);
            }
            finally
            {
                m_blIsOpening = false;
            }
        }

        /// <summary>
        /// Forwarded only outside OpenReader, like the table-found events.
        /// </summary>
        private void m_objReader_eTableComplete(object p_objTable)
        {
            if (onTableComplete != null && !m_blIsOpening)
            {
                onTableComplete(p_objTable);
            }
        }

       /// <summary>
       /// Builds a reader of the given type and makes it current, returning true; returns false,
       /// with the current reader unchanged, when the configuration has no entry, the assembly is
       /// missing or creation fails. A reader type other than the two cases below also returns
       /// false.
       /// </summary>
       public bool CreateReaderFile(SQLiteForensicExplorer.Common.Enumerators.ReaderType p_ReaderType, string p_strFilePath, SQLiteForensicExplorer.Common.FilePropertyParams p_objFilePropertyParams)
        {
            bool l_blnRetVal = false;
            String l_FactoryClassName = string.Empty;
            String l_strAssemblyFilePath = string.Empty;
            IDatabaseReader l_objReaderObj = null;
            try
            {
                String l_DllName; 


                switch (p_ReaderType)
                {
                    case SQLiteForensicExplorer.Common.Enumerators.ReaderType.SQLITE:
                        {
                            // The configuration entry named SQLITE gives the assembly file name,
                            // looked for in the folder of the running assembly.
                            GetClassNameFromReaderXMLFile("SQLITE", out l_FactoryClassName, out l_DllName);
                            // A missing entry leaves the name empty, so the path is only the
                            // folder, no assembly loads and false is returned.
                            l_strAssemblyFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + l_DllName;
                            SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CreateBackupFile", "DLL To LOAD = " + l_strAssemblyFilePath);
                            l_objReaderObj = (IDatabaseReader)CreateReaderObject(p_ReaderType, l_strAssemblyFilePath, p_strFilePath, p_objFilePropertyParams);
                            if (l_objReaderObj == null)
                            {
                                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CreateBackupFile", "Reader Object Unable To Initialsise...\n" + l_strAssemblyFilePath);
                            }
                            else
                            {
                                // The current reader is replaced only on success. On failure the
                                // previous reader stays current, and Scan then returns without
                                // subscribing or registering any reader for the new path.
                                m_objReader = l_objReaderObj;
                                l_blnRetVal = true;
                            }
                        }
                        break;
                    case SQLiteForensicExplorer.Common.Enumerators.ReaderType.SQLITE_JOURNAL:
                        {
                            // Same steps as the SQLite case, with the entry named SQLITEJOURNAL.
                            GetClassNameFromReaderXMLFile("SQLITEJOURNAL", out l_FactoryClassName, out l_DllName);
                            l_strAssemblyFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + l_DllName;
                            l_objReaderObj = (IDatabaseReader)CreateReaderObject(p_ReaderType, l_strAssemblyFilePath, p_strFilePath, p_objFilePropertyParams);
                            if (l_objReaderObj == null)
                            {
                                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CreateBackupFile", "Reader Object Unable To Initialsise...\n" + l_strAssemblyFilePath);
                            }
                            else
                            {
                                m_objReader = l_objReaderObj;
                                l_blnRetVal = true;
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CreateBackupFile", ex);
                return false;
            }
            finally
            {
                l_strAssemblyFilePath = null;
            }
            return l_blnRetVal;
        }

        /// <summary>
        /// Looks up a reader entry by name in the configuration file, whose text comes from
        /// FileProtection.DecryptXMLFile. Both outputs stay empty when the file is absent, its text
        /// is empty, parsing fails or no entry matches.
        /// </summary>
        private void GetClassNameFromReaderXMLFile(String p_strReaderName, out String p_FactoryClassName, out String p_DllName)
        {
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            SQLiteForensicExplorer.Common.FileProtection l_objObject = null;
            XmlDocument l_objXmlDoc = null;
            XmlNodeList l_objXmlChildNodeList = null;
            try
            {
                if (System.IO.File.Exists(SQLiteForensicExplorer.Common.Constants.ReaderXMLFilePath))
                {
                    l_objObject = new SQLiteForensicExplorer.Common.FileProtection();
                    String l_strXMLContents = l_objObject.DecryptXMLFile(SQLiteForensicExplorer.Common.Constants.ReaderXMLFilePath);
                    if (!string.IsNullOrEmpty(l_strXMLContents))
                    {
                        l_objXmlDoc = new XmlDocument();
                        l_objXmlDoc.LoadXml(l_strXMLContents);
                        // Elements with the configured tag anywhere in the document are searched
                        // in order; the first with all three attributes whose Name matches,
                        // ignoring case, wins.
                        l_objXmlChildNodeList = l_objXmlDoc.GetElementsByTagName(Common.Constants.ReaderXMLTagName);
                        foreach (XmlNode item in l_objXmlChildNodeList)
                        {
                            if (item != null)
                            {
                                if (item.Name.ToLower() == Common.Constants.ReaderXMLTagName.ToLower())
                                {
                                    // An entry lacking any of Name, Dll or ClassName is skipped
                                    // rather than ending the lookup.
                                    if (item.Attributes[Common.Constants.RdrWriXMlAttributes.Name] != null && item.Attributes[Common.Constants.RdrWriXMlAttributes.Dll] != null && null != item.Attributes[Common.Constants.RdrWriXMlAttributes.ClassName])
                                    {
                                        if (item.Attributes[Common.Constants.RdrWriXMlAttributes.Name].Value.ToLower() == p_strReaderName.ToLower())
                                        {
                                            p_FactoryClassName = item.Attributes[Common.Constants.RdrWriXMlAttributes.ClassName].Value;
                                            p_DllName = item.Attributes[Common.Constants.RdrWriXMlAttributes.Dll].Value;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "GetClassNameFromWriterXMLFile", ex);
            }
            finally
            {
                l_objObject = null;
                l_objXmlDoc = null;
                l_objXmlChildNodeList = null;
            }
        }

        /// <summary>
        /// Packs the source path and encoding into CreateDatabaseParams and has the loaded
        /// assembly's factory create the reader; returns null if the encoding cannot be converted
        /// or loading fails.
        /// </summary>
        private object CreateReaderObject(SQLiteForensicExplorer.Common.Enumerators.ReaderType p_ExportType, string p_strDllFullPathToLoad, string p_strFilePath, SQLiteForensicExplorer.Common.FilePropertyParams p_objFilePropertyParams)
        {
            object[] l_objParams = null;
            object l_objLoadDllObject = null;
            try
            {
                CreateDatabaseParams p_objCreateDatabasesParams = new CreateDatabaseParams();
                p_objCreateDatabasesParams.m_strSourcePath = p_strFilePath;
                // The encoding is carried across by name: the application's value is turned into
                // its name and parsed as Forensic.FileCommon.EncodingTypes, so a name missing
                // there throws, is logged, and null is returned.
                p_objCreateDatabasesParams.m_strEncoding = (Forensic.FileCommon.EncodingTypes)Enum.Parse(typeof(Forensic.FileCommon.EncodingTypes), p_objFilePropertyParams.m_encodingType.ToString());
                l_objParams = new object[2];
                l_objParams[0] = p_objCreateDatabasesParams;
                // The factory method is found by its argument types, so this array fixes the
                // signature sought, CreateInstance(CreateDatabaseParams, string); the same string
                // is passed for both reader types.
                l_objParams[1] = "SQLITE-JOURNAL";
                l_objLoadDllObject = LoadDllFromPathUsingReflection(p_strDllFullPathToLoad, l_objParams);
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CreateWriterObject", ex);
            }
            return l_objLoadDllObject;
        }

        /// <summary>
        /// Loads the assembly and creates the reader through the first class, in GetTypes order,
        /// that descends from a type named IDatabaseReaderFactory and whose direct base is
        /// abstract; later matching classes are ignored.
        /// </summary>
        object LoadDllFromPathUsingReflection(string p_strDLLFullPathToLoad, object[] p_objParams)
        {
            System.Reflection.Assembly l_objRefAssembly = null;
            String l_strSearchPattern = string.Empty;
            object l_objWriterObj = null;
            try
            {
                if (!System.IO.File.Exists(p_strDLLFullPathToLoad))
                {
                    return false;
                }
                l_objRefAssembly = System.Reflection.Assembly.LoadFrom(p_strDLLFullPathToLoad);
                // GetTypes throws if some type in the assembly cannot be loaded; that is logged
                // and nothing is created.
                Type[] l_objTypeList = l_objRefAssembly.GetTypes();

                foreach (Type l_tp in l_objTypeList)
                {
                    if (!l_tp.IsInterface && l_tp.IsClass)
                    {
                        if (checkBaseType(l_tp))
                        {
                            // The direct base must be abstract, so a class that sits below a
                            // concrete class under the factory type is passed over.
                            if (l_tp.BaseType != null && l_tp.BaseType.IsAbstract)
                            {
                                l_objWriterObj = process(l_tp, "CreateInstance", p_objParams);
                                return l_objWriterObj;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "LoadDllFromPathUsingReflection", ex);
            }
            return l_objWriterObj;
        }

        /// <summary>
        /// Calls a method on a new instance of the type: the parameter types come from the
        /// arguments' runtime types and the instance from the public parameterless constructor.
        /// Returns the method's result, or null when the method or constructor is not found or
        /// either call throws.
        /// </summary>
        private Object process(Type p_Type, String p_MethodName, object[] p_ParameterForMethod)
        {
            System.Type[] l_tpParam = null;
            MethodInfo l_DialogMethod = null;
            ConstructorInfo l_DialogConstructor = null;
            Type l_objType = null;
            Object l_objInstance = null;
            Object l_objPassFilename = null;
            int i = 0;
            try
            {
                l_objType = p_Type;
                // One slot per argument; a null argument leaves its slot null, which makes
                // GetMethod throw, so nothing is created.
                l_tpParam = new System.Type[p_ParameterForMethod.GetUpperBound(0) + 1];

                foreach (Object l_objParams in p_ParameterForMethod)
                {
                    try
                    {
                        if (l_objParams != null)
                            l_tpParam[i] = l_objParams.GetType();
                        i++;
                    }
                    catch (Exception ex1)
                    {
                        SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "process", ex1);
                    }
                }
                l_DialogMethod = l_objType.GetMethod(p_MethodName, l_tpParam);
                l_DialogConstructor = l_objType.GetConstructor(Type.EmptyTypes);
                l_objInstance = l_DialogConstructor.Invoke(null);
                l_objPassFilename = l_DialogMethod.Invoke(l_objInstance, p_ParameterForMethod);
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "process", ex);
            }
            finally
            {
                l_DialogMethod = null;
                l_DialogConstructor = null;
                l_objInstance = null;
                l_objType = null;
                l_tpParam = null;
            }
            return l_objPassFilename;
        }

        /// <summary>
        /// Walks up the base chain comparing simple names only, so the namespace does not matter,
        /// and stops with false at Object or a null base. Example: for C : B :
        /// IDatabaseReaderFactory, C's base B does not match, so it recurses into B, whose base
        /// matches, and returns true.
        /// </summary>
        private bool checkBaseType(Type p_type)
        {
            try
            {
                if (p_type != null)
                {
                    if (p_type.BaseType != null)
                    {
                        if (p_type.BaseType.Name.ToLower().CompareTo("object") != 0)
                        {
                            if (p_type.BaseType.Name.CompareTo("IDatabaseReaderFactory") == 0)
                                return true;
                            return checkBaseType(p_type.BaseType);
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "checkBaseType", ex);
            }
            return false;
        }


        /// <summary>
        /// Queues a read of the table's live records on the shared worker. If the worker is busy
        /// nothing starts now: with OnShowStopScanView's consent the request waits as pending and
        /// starts when the running read completes.
        /// </summary>
        public void ReadTableRecords(DatabaseTable p_objTable, string p_strFilePath)
        {
            ThreadParams l_ThreadParams = new ThreadParams();
            bool l_IsNeedToStopPrevProcess = false;
            try
            {
                Forensic.FileCommon.RecordParams p_objRecordParams = new RecordParams();
                p_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.DATABASE_RECORD;

                l_ThreadParams.FilePath = p_strFilePath;
                l_ThreadParams.objDatabaseTable = p_objTable;
                l_ThreadParams.objRecordParams = p_objRecordParams;

                // Stored even when it cannot start, so a pending restart uses this latest request.
                m_objThreadParams = l_ThreadParams;
                m_currentTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Tabuler;
                if (m_objBackgroundWorker.IsBusy)
                {
                    // The running task is taken to be an export; that context is what the
                    // completion handler reports for the stopped run.
                    m_PrevTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Export;
                    if (OnShowStopScanView != null)
                        l_IsNeedToStopPrevProcess = OnShowStopScanView();
                    if (l_IsNeedToStopPrevProcess)
                    {
                        // Only a true answer queues the request; this does not stop the running
                        // read, which ends by itself or through StopProcess.
                        IsPendingTask = l_IsNeedToStopPrevProcess;
                    }
                }
                else
                {
                    m_objBackgroundWorker.RunWorkerAsync(l_ThreadParams);
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "ReadTableRecords", ex);
            }
        }


        /// <summary>
        /// Cancellation is enabled so StopProcess can call CancelAsync; DoWork checks the flag only
        /// before it starts reading.
        /// </summary>
        private void InitBackgroundWorkerThread()
        {
            m_objBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            m_objBackgroundWorker.WorkerSupportsCancellation = true;
            m_objBackgroundWorker.DoWork += new DoWorkEventHandler(objBackgroundWorker_DoWork);
            m_objBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_objBackgroundWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// Reports the finished run's context, then starts a pending request. The worker is no
        /// longer busy inside this handler, so RunWorkerAsync can be called again here.
        /// </summary>
        void m_objBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SQLiteForensicExplorer.Common.Enumerators.RecordContext l_Context = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Delete;
            if (IsPendingTask)
                l_Context = m_PrevTaskContext;
            else
                l_Context = m_currentTaskContext;

            if (OnRecordReadCompleteORStop != null)
                OnRecordReadCompleteORStop(l_Context);

            if (IsPendingTask)
            {
                if (OnClearDS != null)
                    OnClearDS();
                // The flag is cleared after starting, so the next completion reports the new run
                // under the current context.
                m_objBackgroundWorker.RunWorkerAsync(m_objThreadParams);
                IsPendingTask = false;
            }

        }
        void objBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            if (OnTableRecordReadComplete != null)
                OnTableRecordReadComplete();
        }

        /// <summary>
        /// Runs on the worker thread: selects the reader for the request's path, which changes the
        /// shared current reader, then reads unless cancellation was already requested.
        /// </summary>
        void objBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ThreadParams l_ThreadParams = null;

            try
            {
                l_ThreadParams = (ThreadParams)e.Argument;
                if (!string.IsNullOrEmpty(l_ThreadParams.FilePath))
                    setReader(l_ThreadParams.FilePath);
                if (!m_objBackgroundWorker.CancellationPending)
                {
                    // Records reach listeners through the reader's events; a cancel request made
                    // once this call has started is not checked again here.
                    m_objReader.GetTableRecord(l_ThreadParams.objDatabaseTable, l_ThreadParams.objRecordParams);
                }
                else
                {
                    // Marks the run cancelled, so RunWorkerCompleted gets Cancelled set; the
                    // completion handler does not look at it.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "objBackgroundWorker_DoWork", ex);
            }

        }

        /// <summary>
        /// Selects the reader registered for the exact path, compared case-sensitively as a string.
        /// When no entry matches, there is no current reader, so no file is read through another's.
        /// </summary>
        private void setReader(String p_strFilePath)
        {
            try
            {
                IDatabaseReader l_objReader = null;
                foreach (KeyValuePair<String, IDatabaseReader> l_valPair in m_objReaderDict)
                {
                    if (p_strFilePath == l_valPair.Key)
                    {
                        l_objReader = l_valPair.Value;
                        break;
                    }
                }
                // Assigned even when nothing matched, so a later call through m_objReader throws
                // and is logged by that caller.
                m_objReader = l_objReader;
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "setReader", ex);
            }
        }

        /// <summary>
        /// Exceptions from listeners are logged here and not passed back into the reader.
        /// </summary>
        private void objSQLiteReader_eScanProgress(object p_objScanProgess)
        {
            try
            {
                if (OnScanPercentage != null)
                    OnScanPercentage(p_objScanProgess);
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "m_objSQLiteReader_eScanProgress", ex);
            }
        }

        private void objSQLiteReader_eScanCompleted(object p_objScanCompletedParams)
        {
            try
            {
                // Raised once, when the scan's worker ends, with the reader's last result.
                m_objScanCompletedParams = p_objScanCompletedParams;
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "m_objSQLiteReader_eScanCompleted", ex);
            }
        }

        private object m_objScanCompletedParams = null;
        private bool m_blIsReadData = false;
        private bool m_blIsOpening = false;
        private readonly List<DatabaseTable> m_objScannedTables = new List<DatabaseTable>();

        /// <summary>
        /// Runs the scan on its worker with the settings Scan left in fields; the scanned-table
        /// list is cleared first so only this scan's tables are read for the index.
        /// </summary>
        private void objWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset so a scan whose reader raises no completion event reports null.
            m_objScanCompletedParams = null;
            try
            {
                Forensic.FileCommon.ScanParams l_objScanParams = new Forensic.FileCommon.ScanParams();
                l_objScanParams.m_ObjScanType = Forensic.FileCommon.ScanType.NORMAL;
                l_objScanParams.m_strFilePath = m_strFilePath;
                l_objScanParams.m_strAssociateFilePath = m_strJournalFilePath;
                // Unless the records are to be indexed, the scan only finds table structure without
                // reading record data. Records are fetched later through GetTableRecord.
                l_objScanParams.m_blIsReadData = m_blIsReadData;
                m_objScannedTables.Clear();
                m_objReader.Scan(l_objScanParams);
                // The reader finds the tables from the schema alone, so for the index each table's
                // records are then read in turn, on this worker, before the scan is reported done.
                if (m_blIsReadData)
                    foreach (DatabaseTable l_objTable in m_objScannedTables)
                        m_objReader.GetTableRecord(l_objTable, new RecordParams { m_RecordType = RecordParams.RECORD_TYPE.ALL_RECORD });
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "objWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// Runs after DoWork has returned, including the index's record reads, and passes on
        /// whatever the reader's completion event left.
        /// </summary>
        private void objWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (OnScanComplete != null)
                    OnScanComplete(m_objScanCompletedParams);
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "objWorker_DoWork", ex);
            }
        }

        /// <summary>
        /// Tables are collected for the index only when OnTableFound has a subscriber, since the
        /// whole block needs one; a non-table object makes the cast throw, which is logged, and it
        /// is not forwarded.
        /// </summary>
        private void objSQLiteReader_eGetTable(object p_objTable)
        {
            try
            {
                if (p_objTable != null && OnTableFound != null && !m_blIsOpening)
                {
                    if (m_blIsReadData)
                        m_objScannedTables.Add((DatabaseTable)p_objTable);
                    OnTableFound(p_objTable);
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "objSQLiteReader_eGetTable", ex);
            }
        }

        /// <summary>
        /// Null records are dropped; others go to OnRecordFound unchanged.
        /// </summary>
        private void objSQLiteReader_eGetRecordFound(object p_objRecord)
        {
            try
            {
                if (p_objRecord != null && OnRecordFound != null)
                {
                    OnRecordFound(p_objRecord);
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "objSQLiteReader_eGetRecordFound", ex);
            }
        }

        /// <summary>
        /// Removes the path and at most one other key sharing its reader, which is its journal or
        /// its database; an unknown path is ignored.
        /// </summary>
        internal void RemoveReaderObject(string p_strFilePath)
        {
            try
            {
                if (m_objReaderDict.ContainsKey(p_strFilePath))
                {
                    IDatabaseReader l_objReaderInstance = m_objReaderDict[p_strFilePath];
                    m_objReaderDict.Remove(p_strFilePath);

                    foreach (KeyValuePair<String, IDatabaseReader> item in m_objReaderDict)
                    {
                        if (item.Value == l_objReaderInstance)
                        {
                            // The loop stops right after removing, since continuing to enumerate a
                            // changed Dictionary throws.
                            m_objReaderDict.Remove(item.Key);
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "RemoveReaderObject", ex);
            }
        }

        /// <summary>
        /// Reads every record of the given page, on the calling thread rather than the shared
        /// worker. When the worker is busy, the page is read only if OnShowStopScanView answers
        /// true, and then alongside the worker's read; a refusal reads nothing.
        /// </summary>
        internal void GetRecordsFromPage(DatabaseTable p_databaseTable, string p_strFilePath, int p_FirstTablePageNo)
        {
            bool l_IsNeedToStopPrevProcess = false;
            try
            {
                if (!string.IsNullOrEmpty(p_strFilePath))
                    setReader(p_strFilePath);

                Forensic.FileCommon.RecordParams l_objRecordParams = new RecordParams();
                l_objRecordParams.m_pageNo = p_FirstTablePageNo;
                // The page's deleted records too, for the hex tab's colours and its record types.
                l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.ALL;

                ThreadParams l_ThreadParams = new ThreadParams();
                l_ThreadParams.objDatabaseTable = p_databaseTable;
                l_ThreadParams.objRecordParams = l_objRecordParams;
                l_ThreadParams.FilePath = p_strFilePath;
                if (m_objBackgroundWorker.IsBusy)
                {
                    if (OnShowStopScanView != null)
                        l_IsNeedToStopPrevProcess = OnShowStopScanView();
                    if (l_IsNeedToStopPrevProcess)
                    {
                        m_objReader.GetTableRecord(l_ThreadParams.objDatabaseTable, l_ThreadParams.objRecordParams);
                    }
                }
                else
                {
                    m_objReader.GetTableRecord(l_ThreadParams.objDatabaseTable, l_ThreadParams.objRecordParams);
                }
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "GetRecordsFromPage", ex);
            }



        }

        /// <summary>
        /// Reads the table's deleted records on the calling thread, under the same busy check and
        /// prompt as GetRecordsFromPage.
        /// </summary>
        internal void GetDeletedRecords(DatabaseTable p_databaseTable, string p_strFilePath)
        {
            bool l_IsNeedToStopPrevProcess = false;
            try
            {
                if (!string.IsNullOrEmpty(p_strFilePath))
                    setReader(p_strFilePath);
                Forensic.FileCommon.RecordParams l_objRecordParams = new RecordParams();
                l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.DELETED_RECORD;

                ThreadParams l_ThreadParams = new ThreadParams();
                l_ThreadParams.objDatabaseTable = p_databaseTable;
                l_ThreadParams.objRecordParams = l_objRecordParams;
                l_ThreadParams.FilePath = p_strFilePath;
                if (m_objBackgroundWorker.IsBusy)
                {
                    if (OnShowStopScanView != null)
                        l_IsNeedToStopPrevProcess = OnShowStopScanView();
                    if (l_IsNeedToStopPrevProcess)
                    {
                        m_objReader.GetTableRecord(l_ThreadParams.objDatabaseTable, l_ThreadParams.objRecordParams);
                    }
                }
                else
                {
                    m_objReader.GetTableRecord(l_ThreadParams.objDatabaseTable, l_ThreadParams.objRecordParams);
                }
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "GetDeletedRecords", ex);
            }
        }

        /// <summary>
        /// Queues an export read of the chosen record kind on the shared worker, as
        /// ReadTableRecords does for viewing; a kind other than the three listed leaves
        /// RecordParams' default record type.
        /// </summary>
        internal void GetRecordsForExport(DatabaseTable databaseTable, string p_strFilePath, RECORD_TYPE RecordType)
        {
            bool l_IsNeedToStopPrevProcess = false;
            try
            {
                if (!string.IsNullOrEmpty(p_strFilePath))
                    setReader(p_strFilePath);
                Forensic.FileCommon.RecordParams l_objRecordParams = new RecordParams();

                switch (RecordType)
                {
                    case RECORD_TYPE.DELETED_RECORD:
                        l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.DELETED_RECORD;
                        break;
                    case RECORD_TYPE.CARVED_RECORD:
                        l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.CARVED_RECORD;
                        break;
                    case RECORD_TYPE.DATABASE_RECORD:
                        l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.DATABASE_RECORD;
                        break;
                }

                ThreadParams l_ThreadParams = new ThreadParams();
                l_ThreadParams.objDatabaseTable = databaseTable;
                l_ThreadParams.objRecordParams = l_objRecordParams;
                l_ThreadParams.FilePath = p_strFilePath;
                m_objThreadParams = l_ThreadParams;

                m_currentTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Export;

                if (m_objBackgroundWorker.IsBusy)
                {
                    if (OnShowStopScanView != null)
                        l_IsNeedToStopPrevProcess = OnShowStopScanView();
                    // The running task is taken to be a tabular read, set whatever the answer, and
                    // reported for the stopped run if this request becomes pending.
                    m_PrevTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Tabuler;
                    if (l_IsNeedToStopPrevProcess)
                    {
                        IsPendingTask = l_IsNeedToStopPrevProcess;
                    }
                }
                else
                {
                    m_objBackgroundWorker.RunWorkerAsync(l_ThreadParams);
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Reads the table for a global export on the calling thread, with no worker, busy check or
        /// prompt; only the current context is set to Export.
        /// </summary>
        internal void GetRecordsForGlobalExport(DatabaseTable databaseTable, string p_strFilePath, RECORD_TYPE RecordType)
        {
            bool l_IsNeedToStopPrevProcess = false;
            try
            {
                if (!string.IsNullOrEmpty(p_strFilePath))
                    setReader(p_strFilePath);
                Forensic.FileCommon.RecordParams l_objRecordParams = new RecordParams();
                m_currentTaskContext = SQLiteForensicExplorer.Common.Enumerators.RecordContext.Export;
                switch (RecordType)
                {
                    case RECORD_TYPE.DELETED_RECORD:
                        l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.DELETED_RECORD;
                        break;
                    case RECORD_TYPE.CARVED_RECORD:
                        l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.CARVED_RECORD;
                        break;
                    case RECORD_TYPE.DATABASE_RECORD:
                        l_objRecordParams.m_RecordType = RecordParams.RECORD_TYPE.DATABASE_RECORD;
                        break;
                }

                m_objReader.GetTableRecord(databaseTable, l_objRecordParams);
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "GetRecordsForGlobalExport", ex);
            }
        }



        private void f_objBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (OnRecordExoprtComplete != null)
                OnRecordExoprtComplete();
        }

        private void f_objBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ThreadParams l_ThreadParams = null;

            try
            {
                l_ThreadParams = (ThreadParams)e.Argument;
                if (!string.IsNullOrEmpty(l_ThreadParams.FilePath))
                    setReader(l_ThreadParams.FilePath);
                if (!m_objBackgroundWorker.CancellationPending)
                {
                    m_objReader.GetTableRecord(l_ThreadParams.objDatabaseTable, l_ThreadParams.objRecordParams);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "objBackgroundWorker_DoWork", ex);
            }

        }

        /// <summary>
        /// Sends StopScan to the current reader in both cases, and when the shared worker is busy
        /// also asks it to cancel; a null current reader throws, which is logged.
        /// </summary>
        internal void StopProcess()
        {
            try
            {
                if (m_objBackgroundWorker.IsBusy)
                {
                    m_objReader.StopScan(null);
                    m_objBackgroundWorker.CancelAsync();
                }
                else
                    m_objReader.StopScan(null);
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "StopProcess", ex);
            }
        }

        /// <summary>
        /// True only while the shared record worker runs; scans on their own workers are not seen.
        /// </summary>
        internal bool CheckTableRecordsScanning()
        {

            bool blnRetVal = false;
            try
            {
                if (m_objBackgroundWorker.IsBusy)
                    blnRetVal = true;
                else
                    blnRetVal = false;
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CheckTableRecordsScanning", ex);
            }
            return blnRetVal;
        }

        /// <summary>
        /// True for any registered path, database or journal, compared case-sensitively.
        /// </summary>
        internal bool CheckScanFileExist(string p_strFilePath)
        {
            bool blnRetVal = false;
            try
            {
                blnRetVal = m_objReaderDict.ContainsKey(p_strFilePath);
            }
            catch (System.Exception ex)
            {
                SQLiteForensicExplorer.Common.LogClass.Instance.LogError("ReadingManager", "CheckScanFileExist", ex);
            }
            return blnRetVal;
        }

        /// <summary>
        /// The journal scanned with a database in this session, which is registered with the same
        /// reader; empty when there is none.
        /// </summary>
        internal string GetJournalFilePath(string p_strFilePath)
        {
            // Example: with database D and journal J keyed to one reader, D returns J and J
            // returns D; a path not registered, or registered alone, returns empty.
            IDatabaseReader l_objReader;
            if (m_objReaderDict.TryGetValue(p_strFilePath, out l_objReader))
                foreach (KeyValuePair<String, IDatabaseReader> l_objItem in m_objReaderDict)
                    if (l_objItem.Value == l_objReader && l_objItem.Key != p_strFilePath)
                        return l_objItem.Key;
            return string.Empty;
        }
    }
}
