/*
 * Drives the main window: it listens to events of the shared Manager, opens other views through
 * the Navigator, opens a single database file into a fixed case, runs keyword searches over the
 * case's index directories, and exports tables and their blob columns to disk. An export starts in
 * one of the ExportSelectedTables overloads. These walk the chosen tables, keep the progress
 * figures in the ViewDTO's export parameters current, and hand each table to an Export overload,
 * which picks its folder and file and either opens the manager's writer or saves the records
 * itself. Folders chosen per source file are kept in m_dictDestDirectory, so ExportMediaFiles,
 * reached through the manager's export-media event, can put media beside the same export. The map
 * is emptied when a table-list export ends, and a cancel event from the manager sets a flag that
 * the table-list export checks before each table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using NReco.PdfGenerator;
using SQLiteForensicExplorer.View;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Common.Enumerators;
using FileItems;
using SQLiteReader;
using FileTypeIdentifier;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Presenter class to perfrom actions and events for SysFrmMainView
    /// </summary>
    class SysFrmMainViewPresenter
    {
        #region LITE Version Variables
        /// <summary>
        /// Fixed names used by initReading: every file opened there goes into the case named by
        /// CASE_NAME, whose storage folder has TEMP_FOLDER's name and sits beside the running
        /// assembly.
        /// </summary>
        internal class LiteVersionVariables
        {
            internal static string CASE_NAME = "CASE_1";
            internal static string TEMP_FOLDER = "Temp";
        }
        #endregion       

        #region Fields

        SQLiteForensicExplorer.Common.ViewDTO m_objViewDTO = null;
        Navigator m_objNavigator = null;
        Manager m_objManager = null;
        SysFrmMainView m_objSysFrmMainView = null;
        /// <summary>
        /// Set by the manager's export-cancel event and cleared at the start of each table-list
        /// export. The loop in ExportSelectedTables(ArrayList) reads it before each table, so the
        /// table being exported when it is set still runs to its end.
        /// </summary>
        private bool m_IsExportProcessCancel = false;
        /// <summary>
        /// Maps a source file's ID to the folder chosen for it in this export. Every table of one
        /// file, its Deleted subfolder and its media files therefore land under one folder, even
        /// when the folder's plain name was already taken. Export(NodeInfo, ...) adds entries,
        /// ExportMediaFiles reads them, and the table-list export clears the map when it ends.
        /// </summary>
        internal Dictionary<string, string> m_dictDestDirectory = new Dictionary<string, string>();
               
        #endregion

        #region Constructor

        /// <summary>
        /// Parameterizd Constructor - Initializing Fields
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        /// <param name="p_objSysFrmMainView"></param>
        public SysFrmMainViewPresenter(SQLiteForensicExplorer.Common.ViewDTO p_objViewDTO,
            Navigator p_objNavigator, SysFrmMainView p_objSysFrmMainView)
        {
            this.m_objViewDTO = p_objViewDTO;
            this.m_objNavigator = p_objNavigator;
            // The presenter keeps no manager of its own; it works on the single Manager instance,
            // so the cases, readers and writers it drives are the ones other views use.
            m_objManager = Manager.Instance;
            this.m_objSysFrmMainView = p_objSysFrmMainView;

            // Subscribing needs m_objManager, so it comes after that field is set; each presenter
            // built adds its own handlers to the shared manager.
            RegisterManagerEvents();
        }

        /// <summary>
        /// Register events from Manager class
        /// </summary>
        private void RegisterManagerEvents()
        {
            try
            {
                m_objManager.OnShowRecordPanel += new Manager.ShowRecordPanel(m_objManager_OnShowRecordPanel);
                m_objManager.OnRecordReadComplete += new Manager.RecordReadComplete(m_objManager_OnRecordReadComplete);
                m_objManager.OnExportMediaFiles += new Manager.ExportMediaFiles(m_objManager_OnExportMediaFiles);
                m_objManager.OnExportProcessCancel += new Manager.ExportProcessCancel(m_objManager_OnExportProcessCancel);
                
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "RegisterManagerEvents", ex);
            }
        }

        /// <summary>
        /// Only sets the flag; nothing is stopped here, and the table-list export sees it before
        /// its next table.
        /// </summary>
        void m_objManager_OnExportProcessCancel()
        {
            m_IsExportProcessCancel = true;
        }

        void m_objManager_OnExportMediaFiles(object p_objRecord)
        {
            ExportMediaFiles(p_objRecord);
        }

        /// <summary>
        /// Exports media files
        /// </summary>
        /// <param name="p_objRecord"></param>
        private void ExportMediaFiles(object p_objRecord)
        {
            string strDestPath = string.Empty;
            string strTableName = string.Empty;
            Record objRecord = null;
            try
            {
                // Media files are written only when the all-media option is on; otherwise the
                // event is ignored.
                if (m_objViewDTO.m_objExportViewDTO.IsAllMedia)
                {
                    objRecord = (Record)p_objRecord;                   
                    strTableName = objRecord.m_strTableName;
                    strTableName = m_objManager.RemoveInvalidCharsFromFileName(strTableName);
                    // A file already given a folder by Export(NodeInfo, ...) gets its media under
                    // that folder. Otherwise the folder is built from the export root and the
                    // source file's name, e.g. source C:\data\chat.db and table messages give root
                    // + Constants.BACK_SLASH + chat\Media Files\messages.
                    if (!m_dictDestDirectory.TryGetValue(objRecord.m_objRecordID.m_ObjTableID.m_objFileID.m_strFileID, out strDestPath))
                    {
                        String strSplitNamePath = m_objManager.getSourcFilePathFromDict(
                                                    objRecord.m_objRecordID.m_ObjTableID.m_objFileID.m_strFileID);
                        strSplitNamePath = Path.GetFileNameWithoutExtension(strSplitNamePath);
                        strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + Constants.BACK_SLASH + strSplitNamePath + "\\Media Files\\" + strTableName;
                    }
                    else
                    {
                        strDestPath = strDestPath + "\\Media Files\\" + strTableName;
                    }

                    // CreateDirectory also creates any missing parents, so the Media Files level
                    // needs no separate step.
                    if (!Directory.Exists(strDestPath))
                    {
                        Directory.CreateDirectory(strDestPath);
                    }

                    ExportMediaColumn(objRecord, strDestPath);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "ExportMediaFiles", ex);
            }
        }       

        /// <summary>
        /// This events gets fired when the records have been read
        /// </summary>
        void m_objManager_OnRecordReadComplete()
        {
        }

        /// <summary>
        /// This event gets fired when a node is selected in the tree
        /// </summary>
        /// <param name="p_blIsShow"></param>
        internal void m_objManager_OnShowRecordPanel(bool p_blIsShow)
        {
            try
            {
                // The flag is written as given: true collapses the second panel of the split
                // container, and false shows it.
                this.m_objSysFrmMainView.splitContainerForTabs.Panel2Collapsed = p_blIsShow;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "m_objManager_OnShowRecordPanel", ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method navigates to the CreateCaseView
        /// </summary>
        public void NavigateToCreateCaseView()
        {
            try
            {
                // Every navigation passes the same manager and ViewDTO, so the opened view shares
                // state with this window; a failure is only logged.
                m_objNavigator.NavigateTo(ViewNames.SysFrmCreateCaseView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToCreateCaseView", ex);
            }
        }

        /// <summary>
        /// This method navigates to the AddFileView
        /// </summary>
        internal void NavigateToAddFileView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysAddFileDirectView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToAddFileView", ex);
            }
        }

        /// <summary>
        /// This method navigates to the KeyValueView
        /// </summary>
        public void NavigateToKeyValueView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysKeyValueView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToKeyValueView", ex);
            }
        }

        /// <summary>
        /// This method navigates to the SysTreeView
        /// </summary>
        public void NavigateToSysTreeView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysTreeView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToSysTreeView", ex);
            }
        }

        internal void SearchKeyWord(string p_strKeyword)
        {
            try
            {
                Forensic.FileCommon.SearchParams objSearchParams;

                // One search runs for each index directory recorded for the case, each with fresh
                // parameters, and the search tree is built once after all of them. A case with no
                // index directories runs no search but still gets SetSearchTree for the keyword.
                foreach (string indexFilePath in m_objViewDTO.m_objCaseInfo.m_indexDirList.Values)
                {
                    objSearchParams = new Forensic.FileCommon.SearchParams();
                    objSearchParams.m_strIndexFilePath = indexFilePath;
                    objSearchParams.m_strSearchItem = p_strKeyword;
                    m_objManager.Search(objSearchParams);
                }
                m_objManager.SetSearchTree(p_strKeyword);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "SearchKeyWord", ex);
            }
        }

        internal void NavigateToSysSearchTreeView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysSearchTreeView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToSysSearchTreeView", ex);
            }
        }

        internal void NavigateToSysSearchResultView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysSearchResultView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToSysSearchResultView", ex);
            }
        }

        internal void NavigateToSysTabView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysTabView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToSysTabView", ex);
            }
        }

        internal void NavigateToSysOpenCaseView()
        {
            try
            {
                m_objNavigator.NavigateTo(ViewNames.SysFrmOpenCaseView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "NavigateToSysOpenCaseView", ex);
            }
        }

       
        /// <summary>
        /// Opens a single file inside the fixed case from LiteVersionVariables rather than in a
        /// case the user created: the case is registered with its storage in the temp folder, then
        /// the manager's reader is set to the file.
        /// </summary>
        internal void initReading(string p_strFileName)
        {
            try
            {
                string strCaseName = LiteVersionVariables.CASE_NAME;
                // The temp folder sits next to the running assembly; an assembly in C:\Tool gives
                // C:\Tool\Temp.
                string tmpPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
                    "\\" + LiteVersionVariables.TEMP_FOLDER;
                // Another case that is shown is left, as Create Case and Open Case leave it; files
                // opened one after another stay together in the fixed case.
                SysTreeView l_objTreeView = m_objNavigator.GetViewObject(ViewNames.SysTreeView) as SysTreeView;
                // The case ID is compared with the MD5 hash of the fixed case name. Without a tree
                // view, nothing is cleared.
                if (l_objTreeView != null && m_objManager.m_objCommon.CurrentCaseID != m_objManager.m_objHashCalulator.ComputeMD5HashForString(strCaseName))
                    l_objTreeView.m_objSysTreeViewPresenter.ClearCase();
                m_objManager.AddCaseInfoToStorage(strCaseName, tmpPath);
                m_objManager.SetReader(p_strFileName);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "initReading", ex);
            }
        }

        /// <summary>
        /// This method is responsible for loading the export progress window
        /// </summary>
        /// <param name="p_obj"></param>
        internal void LoadExportProgress(object p_obj)
        {
            // Progress is reset before the dialog opens, so it does not start from a previous
            // export's percentage or file path.
            m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intExportPercent = 0;
            m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intExportPercent = 0;
            m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_strDestPath = string.Empty;
            // The argument must be an ExportProgressView; the cast is outside any try, so a wrong
            // type throws to the caller. The dialog is modal and is disposed when it closes.
            using (ExportProgressView myForm = (ExportProgressView)p_obj)
                myForm.ShowDialog();
        }

        internal void ShowMessage(string message)
        {
            SysWarningBox objSysWarningBox = null;
            try
            {
                // The warning box is modal, so this call returns only after the user closes it;
                // finally disposes it whether showing succeeded or threw.
                objSysWarningBox = new SysWarningBox();
                objSysWarningBox.lblMessage.Text = message;
                objSysWarningBox.ShowDialog();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "ShowMessage", ex);
            }
            finally
            {
                if (objSysWarningBox != null)
                    objSysWarningBox.Dispose();
            }
        }

        /// <summary>
        /// Exports records already held in memory instead of reading them again. Each dictionary
        /// value is a list whose first entry holds the active records and whose second holds the
        /// records for the deleted export, both as record lists keyed by string.
        /// </summary>
        internal void ExportSelectedTables(Dictionary<string, ArrayList> p_RecordDictionary)
        {
            string strDestPath = string.Empty;
            int intExportPercent = 0;
            int intItemsExported = 0;
            Dictionary<string, ViewDTO.RecordList> objExportDict;
            Dictionary<string, ViewDTO.RecordList> objActiveRecordDict;
            try
            {
                // The total is the number of dictionary entries, and a first progress update goes
                // out before anything is exported.
                this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intTotalItems = p_RecordDictionary.Count;
                m_objManager.UpdateExportProgress(this.m_objViewDTO.m_objExportViewDTO.m_ExportParams);

                foreach (ArrayList objArrayList in p_RecordDictionary.Values)
                {
                    objActiveRecordDict = (Dictionary<string, ViewDTO.RecordList>)objArrayList[0];
                    objExportDict = (Dictionary<string, ViewDTO.RecordList>)objArrayList[1];
                    // The branches exclude each other. When active export is chosen and active
                    // records exist, the second list of this entry is skipped; it is exported only
                    // when active export is off or the active list is empty.
                    if (m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport && objActiveRecordDict.Count > 0)
                    {
                        Export(objActiveRecordDict);
                    }

                    else if (objExportDict.Count > 0 && m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport) 
                    {
                        Export(objExportDict);
                    }

                    intItemsExported += 1;
                    // The percentage is rounded: 1 of 3 entries gives 33.3, stored as 33, and 2 of
                    // 3 gives 66.7, stored as 67. With no entries the loop never runs, so the zero
                    // total is never divided by.
                    intExportPercent = (int)Math.Round((double)(intItemsExported * 100) / (double)(
                            this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intTotalItems));
                    this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intExportPercent = intExportPercent;
                    m_objManager.UpdateExportProgress(this.m_objViewDTO.m_objExportViewDTO.m_ExportParams);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "ExportSelectedTables", ex);
            }
        }

        /// <summary>
        /// Exports each chosen tree node's table by having the manager read its records from the
        /// source file. Per table, up to two passes run, active and deleted. With all-media on, a
        /// media-only pass also covers the record kinds those passes do not read.
        /// </summary>
        internal void ExportSelectedTables(ArrayList p_objTableList)
        {
            string strDestPath = string.Empty;
            int intExportPercent = 0;
            int intItemsExported = 0;
            // A tab's read still running on the shared reader is ended first, as a new read ends
            // it, so that none of its records is taken for the export's.
            if (m_objManager.CheckTableRecordsProcessing())
                m_objManager.StopProcess();
            // StopProcess is followed by polling every 100 ms until the manager reports no table
            // read in progress; the calling thread is blocked for that time.
            while (m_objManager.CheckTableRecordsProcessing())
                System.Threading.Thread.Sleep(100);
            // Cleared here so a cancel from an earlier export does not stop this one; the record
            // context then marks the reads that follow as export reads.
            this.m_IsExportProcessCancel = false;
            m_objManager.m_RecordContext = RecordContext.Export;
            try
            {
                this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intTotalItems = p_objTableList.Count;
                m_objManager.UpdateExportProgress(this.m_objViewDTO.m_objExportViewDTO.m_ExportParams);

                foreach (NodeInfo objNodeInfo in p_objTableList)
                {
                    // Once cancelled, the loop breaks before the next table, and the cleanup after
                    // the loop still runs.
                    if (!this.m_IsExportProcessCancel)
                    {
                        if (m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport)
                        {
                            Export(objNodeInfo, FileItems.RECORD_TYPE.ACTIVE);
                        }

                        if (m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport)
                        {
                            Export(objNodeInfo, FileItems.RECORD_TYPE.DELETED);
                        }

                        // With deleted records chosen but not active ones, an active pass runs
                        // with the media flag set, so Export opens no writer and adds no Deleted
                        // folder for it. The flag is cleared right after, so the next table's
                        // passes write records again.
                        if (!m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport &&
                            m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport &&
                            m_objViewDTO.m_objExportViewDTO.IsAllMedia)
                        {
                            m_objManager.setMediaFlag(true);
                            Export(objNodeInfo, FileItems.RECORD_TYPE.ACTIVE);
                            m_objManager.setMediaFlag(false);
                        }

                        // The mirror case: with active chosen and deleted not, the deleted records
                        // are read with the media flag set.
                        if (!m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport &&
                            m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport &&
                            m_objViewDTO.m_objExportViewDTO.IsAllMedia)
                        {
                            m_objManager.setMediaFlag(true);
                            Export(objNodeInfo, FileItems.RECORD_TYPE.DELETED);
                            m_objManager.setMediaFlag(false);
                        }

                        // With neither record kind chosen, a single pass over both kinds runs with
                        // the media flag set.
                        if (!m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport &&
                            !m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport &&
                            m_objViewDTO.m_objExportViewDTO.IsAllMedia)
                        {
                            m_objManager.setMediaFlag(true);
                            Export(objNodeInfo, FileItems.RECORD_TYPE.BOTH);
                            m_objManager.setMediaFlag(false);
                        }

                        intItemsExported += 1;
                        // Unlike the dictionary overload, this truncates: 2 of 3 tables gives 66,
                        // and the last table gives 100.
                        intExportPercent = (int)((double)(intItemsExported * 100) /
                            (double)(this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intTotalItems));
                        this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_intExportPercent = intExportPercent;
                        m_objManager.UpdateExportProgress(this.m_objViewDTO.m_objExportViewDTO.m_ExportParams);
                    }
                    else
                    {
                        break;
                    }
                }
                // The destination map, the caller's table list and the export root are all
                // emptied, so the next export picks fresh folders. A thrown exception skips this
                // cleanup.
                this.m_dictDestDirectory.Clear();
                p_objTableList.Clear();
                this.m_objViewDTO.m_objExportViewDTO.m_strDestPath = string.Empty;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "ExportSelectedTables", ex);
            }
        }

        /// <summary>
        /// Prepares one table's export and asks the manager to read its records. It picks the
        /// source file's folder under the export root, adds a Deleted subfolder for deleted records
        /// and builds the file path. It opens the writer when records are to be written, then calls
        /// GetRecordsForExport for the record kind.
        /// </summary>
        private void Export(NodeInfo p_objNodeInfo, FileItems.RECORD_TYPE p_RecordType)
        {
            ExportType objExportType;
            string strDestPath = string.Empty;
            string strTableName = string.Empty;
            DatabaseTable objDatabaseTable = null;
            string strDBName = string.Empty;
            string tableNameFileName = string.Empty;

            try
            {
                strTableName = ((Table)p_objNodeInfo.objTable).m_strTableName;
                // A file-based table's folder is named after its source file without extension,
                // any other after the full file name; chat.db gives chat or chat.db.
                if (p_objNodeInfo.NodeDatabaseType == DatabaseTable.DatabaseTableTypes.FileBased)
                {
                    strDBName = Path.GetFileNameWithoutExtension(p_objNodeInfo.m_strFilePath);
                }
                else
                {
                    strDBName = Path.GetFileName(p_objNodeInfo.m_strFilePath);
                }
                objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;                
                
                // The first table of a source file picks its folder: the database name under the
                // export root, or, while that exists, the next name from getNewDirectorySequence.
                // The folder is created and stored by file ID, so later tables of the same file
                // reuse it instead of starting a new sequence.
                if (!this.m_dictDestDirectory.TryGetValue(((Table)p_objNodeInfo.objTable).m_ObjTableID.m_objFileID.m_strFileID, out strDestPath))
                {
                    strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + Constants.BACK_SLASH + strDBName;
                    while (true)
                    {
                        if (!Directory.Exists(strDestPath))
                        {
                            Directory.CreateDirectory(strDestPath);
                            this.m_dictDestDirectory.Add(((Table)p_objNodeInfo.objTable).m_ObjTableID.m_objFileID.m_strFileID, strDestPath);
                            break;
                        }
                        else
                        {
                            strDestPath = m_objManager.getNewDirectorySequence(strDestPath);
                        }
                    }
                }

                // Deleted records go to a Deleted subfolder of the file's folder; a media-only
                // pass writes no table file, so it adds none.
                if (p_RecordType == FileItems.RECORD_TYPE.DELETED && !m_objManager.IsOnlyMediaFlag)
                {
                    strDestPath += "\\Deleted";
                    if (!Directory.Exists(strDestPath))
                    {
                        Directory.CreateDirectory(strDestPath);
                    }                    
               }

                tableNameFileName = strTableName;
                tableNameFileName = m_objManager.RemoveInvalidCharsFromFileName(tableNameFileName);
                // The file takes the table name, with characters not allowed in file names
                // removed, and the export type's name in lower case as extension;
                // getNewFileSequence keeps two tables of one name from sharing a file.
                strDestPath = strDestPath + Constants.BACK_SLASH + tableNameFileName + Constants.DOT +
                    objExportType.ToString().ToLower();
                strDestPath = m_objManager.getNewFileSequence(strDestPath);
                m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_strDestPath = strDestPath;
                objDatabaseTable = p_objNodeInfo.objTable;
                // A media-only pass, or an export with neither record kind chosen, opens no
                // writer, but the records are still read below.
                if (!m_objManager.IsOnlyMediaFlag)
                {
                    if (this.m_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport ||
                    this.m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport)
                        m_objManager.InitializeWriterObject(strDestPath, objExportType, ((Table)objDatabaseTable).m_ObjTableID);
                }
                m_objManager.GetRecordsForExport(objDatabaseTable, p_objNodeInfo.m_strFilePath, p_RecordType);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "Export", ex);
            }
        }        

        /// <summary>
        /// Replaces characters not allowed in a path while keeping the drive part: everything
        /// before the first Constants.BACK_SLASH is kept as it is, and only the rest is cleaned.
        /// Because colons are replaced only after that split, C:\a:b keeps its drive colon, and
        /// only the later colon becomes Constants.UNDERSCORE.
        /// </summary>
        public static String RemoveInvalidCharsFromFilePath(String p_strFilePath)
        {
            String strFilePath = p_strFilePath;

            String DriveName = null;
            String withOutDriveFilePath = null;
            char[] InvalidPathChars;
            try
            {
                // A path with no Constants.BACK_SLASH makes IndexOf return -1, so Substring
                // throws. The exception is logged, both parts stay null, and concatenating them
                // returns an empty string.
                DriveName = p_strFilePath.Substring(0, p_strFilePath.IndexOf(Constants.BACK_SLASH, 0));
                withOutDriveFilePath = p_strFilePath.Substring(p_strFilePath.IndexOf(Constants.BACK_SLASH, 0));
                InvalidPathChars = Path.GetInvalidPathChars();
                foreach (char chrInvalidChar in InvalidPathChars)
                {
                    withOutDriveFilePath = withOutDriveFilePath.Replace(chrInvalidChar, '_');
                }
                withOutDriveFilePath = withOutDriveFilePath.Replace(Constants.STAR, Constants.UNDERSCORE);
                withOutDriveFilePath = withOutDriveFilePath.Replace(Constants.DOUBLE_QUOTES, Constants.UNDERSCORE);
                withOutDriveFilePath = withOutDriveFilePath.Replace(Constants.QUESTION, Constants.UNDERSCORE);
                withOutDriveFilePath = withOutDriveFilePath.Replace(Constants.FORWARD_SLASH, Constants.UNDERSCORE);
                withOutDriveFilePath = withOutDriveFilePath.Replace(Constants.GREATER_THAN, Constants.UNDERSCORE);
                withOutDriveFilePath = withOutDriveFilePath.Replace(Constants.LESS_THAN, Constants.UNDERSCORE);
                withOutDriveFilePath = withOutDriveFilePath.Replace(":", Constants.UNDERSCORE);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter,
                    "RemoveInvalidCharsFromFilePath", ex);
            }
            return DriveName + withOutDriveFilePath;
        }

        private string GetNewDestPath(string f_strDestPathUser)
        {
            int count = 0;
            try
            {
                if (!Directory.Exists(f_strDestPathUser))
                {
                    Directory.CreateDirectory(f_strDestPathUser);
                }
                else
                {
                    while (Directory.Exists(f_strDestPathUser))
                    {
                        f_strDestPathUser = f_strDestPathUser + "(" + (++count) + ")";
                    }
                    Directory.CreateDirectory(f_strDestPathUser);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter, "GetNewDestPath", ex);
            }
            return f_strDestPathUser;
        }

        /// <summary>
        /// A path counts as long only with more than 254 characters; null or empty counts as short.
        /// </summary>
        internal bool IsLongFilePath(string DestinationFilePath)
        {
            bool bPathLong = false;
            try
            {
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {
                    if (DestinationFilePath.Length > 254)// here value is string length
                    {
                        bPathLong = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter,
                    "IsLongFilePath", ex);
            }
            finally
            {
                DestinationFilePath = null;
            }
            return bPathLong;
        }

        /// <summary>
        /// Writes in-memory record lists. Each entry gets one file named after the Table_Name
        /// property of its first record, placed straight in the export root rather than in a
        /// per-database folder, filled through SaveItem and committed. With all-media on, blob
        /// columns of every record then go under the source file's Media Files folder. There is no
        /// catch here, so an exception ends the calling ExportSelectedTables loop, which logs it.
        /// </summary>
        private void Export(Dictionary<string, ViewDTO.RecordList> p_RecordDictionary)
        {
            ExportType objExportType;
            string strDestPath = string.Empty;
            Record objRecord = null;
            ViewDTO.RecordList objRecordList = null;
            string strTableName = string.Empty;

            foreach (KeyValuePair<string, ViewDTO.RecordList> kvp in p_RecordDictionary)
            {
                objRecordList = kvp.Value;
                objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;

                // Each list needs at least one record, since the first one names the file.
                objRecord = objRecordList.m_objRecordList[0];
                strTableName = ((objRecord.m_ObjCustomProperties["Table_Name"]).ToString());
                strTableName = m_objManager.RemoveInvalidCharsFromFileName(strTableName);
                strDestPath = this.m_objViewDTO.m_objExportViewDTO.m_strDestPath + Constants.BACK_SLASH + strTableName + Constants.DOT
                + objExportType.ToString().ToLower();
                // Two tables of one name, a database's and its journal's, get a file each.
                strDestPath = m_objManager.getNewFileSequence(strDestPath);
                this.m_objViewDTO.m_objExportViewDTO.m_ExportParams.m_strDestPath = strDestPath;
                // Unlike the writer opened in Export(NodeInfo, ...), this one gets no table ID.
                // Records are saved in list order, and the file is committed before the media pass
                // starts.
                m_objManager.InitializeWriterObject(strDestPath, objExportType);

                for (int i = 0; i < objRecordList.m_objRecordList.Count; i++)
                {
                    objRecord = objRecordList.m_objRecordList[i];
                    m_objManager.SaveItem(objRecord, objExportType);
                }

                m_objManager.CommitWriterObject();

                if (m_objViewDTO.m_objExportViewDTO.IsAllMedia)
                {
                    // After the loop above, objRecord is the list's last record; its file ID finds
                    // the source file whose name, without extension, names the media folder.
                    string strSourceFileName = m_objManager.getSourcFilePathFromDict(
                                                    objRecord.m_objRecordID.m_ObjTableID.m_objFileID.m_strFileID);
                    strSourceFileName = Path.GetFileNameWithoutExtension(strSourceFileName);
                    strDestPath = this.m_objViewDTO.m_objExportViewDTO.m_strDestPath + Constants.BACK_SLASH + 
                        strSourceFileName + "\\Media Files\\" + strTableName;

                    if (!Directory.Exists(strDestPath))
                    {
                        Directory.CreateDirectory(strDestPath);
                    }

                    for (int i = 0; i < objRecordList.m_objRecordList.Count; i++)
                    {
                        objRecord = objRecordList.m_objRecordList[i];
                        ExportMediaColumn(objRecord, strDestPath);
                    }
                }
            }
        }       

        /// <summary>
        /// Writes each blob column of a record to its own file. The column's bytes are read from
        /// the source file, starting with its main range and appending each overflow range in turn.
        /// The file type detected from the joined bytes becomes the extension, and a column with no
        /// bytes writes nothing.
        /// </summary>
        private void ExportMediaColumn(Record p_objSQLiteRecord, string p_strDestPath)
        {
            MemoryStream ms = null;
            byte[] arrayBlob = null;
            string strSrcFileName = string.Empty;
            string strImgDestPath = p_strDestPath;
            ulong ulStartOffset = 0;
            ulong ulEndOffset = 0;
            
            try
            {
                // A record with custom properties carries its source file name in SrcFileName;
                // otherwise the name is looked up by the record's file ID.
                if (p_objSQLiteRecord.m_ObjCustomProperties != null)
                    strSrcFileName = (p_objSQLiteRecord.m_ObjCustomProperties["SrcFileName"]).ToString();
                else
                    strSrcFileName = m_objManager.getSourcFilePathFromDict(
                                    p_objSQLiteRecord.m_objRecordID.m_ObjTableID.m_objFileID.m_strFileID);

                foreach (Column objSQLiteColumn in p_objSQLiteRecord.m_ColumnList)
                {
                    if (m_objManager.isBlobDataType(objSQLiteColumn.m_ColumnDataType))
                    {
                        // The file name joins the column name and record ID, e.g. column photo of
                        // record 42 gives photo_42, and stays without extension until the type is
                        // known.
                        strImgDestPath = p_strDestPath + "\\" + m_objManager.RemoveInvalidCharsFromFileName(
                            objSQLiteColumn.m_strColumnName + "_" + p_objSQLiteRecord.m_objRecordID.m_strRecordID);
                        ms = new MemoryStream();

                        ulStartOffset = objSQLiteColumn.m_iColumnStartIndex;
                        ulEndOffset = objSQLiteColumn.m_iColumnEndIndex;
                        // The length is end minus start offset, cast to int; start 4096 and end
                        // 4196 read 100 bytes from the source file.
                        arrayBlob = m_objManager.readData(ulStartOffset, (int)(ulEndOffset - ulStartOffset), strSrcFileName);
                        ms.Write(arrayBlob, 0, arrayBlob.Length);

                        // Each overflow entry adds the byte range from its start to its end
                        // offset; a start of 1000 and an end of 1024 appends 24 bytes. A column
                        // that does not overflow has no overflow list.
                        if (objSQLiteColumn.m_ListOfOverFlowPageData != null)
                        foreach (OverFlowPageDataInfo objOverFlowPageData in objSQLiteColumn.m_ListOfOverFlowPageData.Values)
                        {
                            ulStartOffset = objOverFlowPageData.m_iOverFlowPageStartOffset;
                            ulEndOffset = objOverFlowPageData.m_iOverFlowPageEndOffset;
                            arrayBlob = m_objManager.readData(ulStartOffset, (int)(ulEndOffset - ulStartOffset), strSrcFileName);
                            ms.Write(arrayBlob, 0, arrayBlob.Length);
                        }

                        arrayBlob = ms.ToArray();
                        ms.Close();
                        if (arrayBlob.Length > 0)
                        {
                            FileMarkerIdentifier objFileMarkerIdentifier = new FileMarkerIdentifier();
                            // The extension comes from markers in the content, not from the
                            // column's declared type.
                            string strFileType = objFileMarkerIdentifier.GetFileType(arrayBlob);
                            strImgDestPath = strImgDestPath + Constants.DOT + strFileType;
                            System.IO.File.WriteAllBytes(strImgDestPath, arrayBlob);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter,
                    "ExportMediaColumn", ex);
            }
        }

        /// <summary>
        /// Empties the record panel: the hex viewer is cleaned, the grid loses its data source and
        /// is redrawn, and the DTO flag records that the hex view holds nothing.
        /// </summary>
        internal void ClearRecordView()
        {
            try
            {
                m_objSysFrmMainView.recordView1.sysHexViewerOfRecord.CleanUp();
                m_objSysFrmMainView.recordView1.dataGridViewOfRecords.DataSource = null;
                m_objSysFrmMainView.recordView1.dataGridViewOfRecords.Update();
                m_objSysFrmMainView.recordView1.dataGridViewOfRecords.Refresh();
                this.m_objViewDTO.m_objRecordViewDTO.IsHexViewFilled = false;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(Constants.MODULE_SysFrmMainViewPresenter,
                    "ClearRecordView", ex);
            }
        }

        #endregion
    }
}
