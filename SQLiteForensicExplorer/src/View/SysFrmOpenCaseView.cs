/*
 * Lists the stored cases. Clicking a row asks the presenter for that case's databases. Open calls
 * GetFiles again for the current row and then OpenCase. OpenCase reads the case directory from the
 * open-case DTO and the databases from the file grid. It rebuilds the manager's state and the tree
 * one database at a time, in the grid's row order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Lists the stored cases; choosing one lists its databases, and Open opens it.
    /// </summary>
    public partial class SysFrmOpenCaseView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Manager m_objManager = null;
        private readonly SysFrmOpenCasePresenter m_objPresenter = null;
        private readonly Navigator m_objNavigator = null;

        public SysFrmOpenCaseView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objManager = p_objManager;
            m_objNavigator = p_objNavigator;
            m_objPresenter = new SysFrmOpenCasePresenter(p_objViewDTO, p_objNavigator, this);
        }

        /// <summary> The cases' grid lives on this form. </summary>
        internal SysFrmOpenCaseView m_objCaseView
        {
            get { return this; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The cases are loaded once the form is on screen, not in the constructor.
            m_objPresenter.GetAllCases();
        }

        private void dgvCaseDetails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
                m_objPresenter.GetFiles(dgvCaseDetails.Rows[e.RowIndex]);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dgvCaseDetails.CurrentRow == null)
            {
                MessageBox.Show(this, "Choose a case.", Text);
                return;
            }
            // Calling GetFiles again matches the file grid to the current row, even if that row
            // was reached by keyboard rather than by a click.
            m_objPresenter.GetFiles(dgvCaseDetails.CurrentRow);
            // OpenCase catches its own exceptions, so the dialog closes with OK even if loading
            // stopped partway.
            OpenCase();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Makes the chosen case the current one, and loads each of its databases, with the
        /// tables stored for it, back into the tree; a database read in an earlier run gets its
        /// reader again.
        /// </summary>
        internal void OpenCase()
        {
            try
            {
                // Query tabs and the tree are cleared first, so nothing from the previously open
                // case is mixed with this one.
                m_objManager.CloseQueryTabs();
                SysTreeView l_objTreeView = m_objNavigator.GetViewObject(Common.Enumerators.ViewNames.SysTreeView) as SysTreeView;
                if (l_objTreeView != null)
                    l_objTreeView.m_objSysTreeViewPresenter.ClearCase();
                m_objManager.m_objStorageManager.CreateCaseWiseDBFiles(m_objViewDTO.m_objOpenCaseViewDTO.m_strCaseDirectory);
                m_objViewDTO.m_objCaseInfo.m_strCaseDirectory = m_objViewDTO.m_objOpenCaseViewDTO.m_strCaseDirectory;
                // Clearing the list stops a repeated open from listing each path twice.
                m_objViewDTO.m_objOpenCaseViewDTO.m_FileList.Clear();
                foreach (DataGridViewRow l_objRow in m_objFileView.dgvFileDetails.Rows)
                {
                    FilePropertyInfo l_objFileInfo = new FilePropertyInfo();
                    // Cells are read by column name, so the file grid must have SrcFilePath,
                    // SrcFileID and MD5Value columns or the indexer throws. A null value becomes
                    // an empty string.
                    l_objFileInfo.m_strFilePath = Convert.ToString(l_objRow.Cells["SrcFilePath"].Value);
                    l_objFileInfo.m_strFileID = Convert.ToString(l_objRow.Cells["SrcFileID"].Value);
                    string l_strMD5 = Convert.ToString(l_objRow.Cells["MD5Value"].Value);
                    m_objViewDTO.m_objOpenCaseViewDTO.m_FileList.Add(l_objFileInfo.m_strFilePath);
                    m_objManager.AddSourceFileInfoInDict(l_objFileInfo.m_strFileID, l_objFileInfo.m_strFilePath);
                    // The database's node gets its Journal node when a journal was scanned with it.
                    m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType = Common.Enumerators.ReaderType.SQLITE;
                    m_objViewDTO.m_objSysAddFileViewDTO.m_strJournalFileName = m_objManager.GetJournalFilePath(l_objFileInfo.m_strFilePath);
                    // Order matters per database: the reader type and journal path are set in the
                    // DTO first, then the current file, then its reader, then its stored tables,
                    // which are looked up by the MD5 value.
                    m_objManager.SetCurrentFilePath(l_objFileInfo, l_strMD5);
                    m_objManager.OpenReader(l_objFileInfo.m_strFilePath, l_objFileInfo.m_strFileID);
                    m_objManager.SetTableObjDataSet(m_objManager.GetTables(l_strMD5));
                    // For example, a case path of C:\Cases\A and an MD5 value m give
                    // C:\Cases\A\m\Index. The dictionary indexer adds the entry, or replaces it
                    // when two rows share an MD5 value.
                    string l_strIndexDir = Path.Combine(Path.Combine(m_objManager.m_objStorageManager.m_strCasePath, l_strMD5), "Index");
                    if (Directory.Exists(l_strIndexDir))
                        m_objViewDTO.m_objCaseInfo.m_indexDirList[l_strMD5] = l_strIndexDir;
                }
            }
            catch (Exception ex)
            {
                // An exception in one row stops the loop, so the rows after it are not loaded.
                LogClass.Instance.LogError("SysFrmOpenCaseView", "OpenCase", ex);
            }
        }
    }
}
