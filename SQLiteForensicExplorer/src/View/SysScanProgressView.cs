/*
 * A form that scans the file chosen in the add-file dialog, shows the reader's progress and closes
 * when the scan ends. The constructor subscribes to the manager's progress and completion events,
 * and OnShown builds the file properties and starts ScanFile, so the scan begins only once the
 * window is visible. Progress reports are posted to the form's thread with BeginInvoke before they
 * touch the controls. On completion the database info is stored under the current node and in the
 * manager, then both handlers are detached and the form closes.
 */
using System;
using System.Windows.Forms;
using Forensic.FileCommon;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Scans the file chosen in the add-file dialog, showing the reader's progress, and closes
    /// when the scan completes.
    /// </summary>
    public partial class SysScanProgressView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Manager m_objManager = null;

        public SysScanProgressView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objManager = p_objManager;
            // Both handlers are attached here, before OnShown calls ScanFile, so the first reports
            // reach this form; the completion handler detaches them.
            m_objManager.OnScanPercentage += new Manager.ScanPercentage(m_objManager_OnScanPercentage);
            m_objManager.OnScanComplete += new Manager.ScanComplete(m_objManager_OnScanComplete);
        }

        /// <summary> Starts the scan of the file chosen in the add-file dialog. </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FilePropertyParams l_objFileProperties = new FilePropertyParams();
            l_objFileProperties.m_strJournalFilePath = m_objViewDTO.m_objSysAddFileViewDTO.m_strJournalFileName;
            l_objFileProperties.m_encodingType = m_objViewDTO.m_objSysAddFileViewDTO.m_EncodingType;
            // The read-data flag takes the add-file DTO's index flag.
            l_objFileProperties.m_blIsReadData = m_objViewDTO.m_objSysAddFileViewDTO.m_blIsIndex;
            lblMessage.Text = "Scanning " + System.IO.Path.GetFileName(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);
            m_objManager.ScanFile(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName, m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType, l_objFileProperties);
        }

        private void m_objManager_OnScanPercentage(object p_objProgress)
        {
            SQLiteReader.DatabaseProgressParam l_objProgress = p_objProgress as SQLiteReader.DatabaseProgressParam;
            // A payload of any other type is ignored, leaving the bar and the label as they were.
            if (l_objProgress == null)
                return;
            BeginInvoke((Action)(() =>
            {
                // ProgressBar.Value throws outside its 0 to 100 default range, so the percent is
                // clamped, e.g. 250 shows as 100 and -5 as 0.
                progressBar.Value = Math.Max(0, Math.Min(100, (int)l_objProgress.m_intPercent));
                lblMessage.Text = l_objProgress.m_strObjectType + " " + l_objProgress.m_strObjectName;
            }));
        }

        /// <summary>
        /// Keeps the database's header fields for its node and in the case, then closes.
        /// </summary>
        private void m_objManager_OnScanComplete(object p_objScanCompleted)
        {
            try
            {
                ScanCompletedParams l_objCompleted = p_objScanCompleted as ScanCompletedParams;
                if (l_objCompleted != null)
                {
                    // The node status is stored under the file ID current before UpdateFileId runs
                    // below.
                    string l_strNodeID = m_objManager.m_objCommon.CurrentFileID;
                    StatusInfo l_objStatusInfo = new StatusInfo();
                    l_objStatusInfo.m_objDataBaseInfo = l_objCompleted.m_objDatabaseInfo;
                    NodeStatusInfo.NodeStatusInfoInstance.AddNodeStatusInfo(l_strNodeID);
                    NodeStatusInfo.NodeStatusInfoInstance.UpdateNodeStatusInfo(l_strNodeID, l_objStatusInfo);
                    m_objManager.UpdateFileId(l_objCompleted.m_strSrcFileID);
                    m_objManager.AddSourceFileInfoInDict(l_objCompleted.m_strSrcFileID, l_objCompleted.m_strFilePath);
                    m_objManager.AddFileScanStatus(l_objCompleted.m_objDatabaseInfo);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysScanProgressView", "m_objManager_OnScanComplete", ex);
            }
            finally
            {
                // In finally, so the handlers are detached and the window closes even when storing
                // the results threw.
                m_objManager.OnScanPercentage -= new Manager.ScanPercentage(m_objManager_OnScanPercentage);
                m_objManager.OnScanComplete -= new Manager.ScanComplete(m_objManager_OnScanComplete);
                Close();
            }
        }
    }
}
