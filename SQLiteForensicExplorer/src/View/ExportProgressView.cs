using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Shows an export's progress; Cancel stops it before the next table.
    /// </summary>
    public partial class ExportProgressView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Manager m_objManager = null;

        public ExportProgressView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objManager = p_objManager;
            m_objManager.OnExportPercentage += new Manager.ExportPercentage(m_objManager_OnExportPercentage);
            m_objManager.OnExportCompleted += new Manager.ExportCompleted(m_objManager_OnExportCompleted);
        }

        private void m_objManager_OnExportPercentage(Forensic.FileCommon.ExportParams p_objParams)
        {
            if (IsHandleCreated)
                BeginInvoke((Action)(() =>
            {
                progressBar.Value = Math.Max(0, Math.Min(100, p_objParams.m_intExportPercent));
                lblMessage.Text = p_objParams.m_strDestPath;
            }));
        }

        /// <summary>
        /// The export worker's completion reaches the UI thread through this window's modal loop,
        /// so the window is up by then; a completion from another export leaves it alone.
        /// </summary>
        private void m_objManager_OnExportCompleted()
        {
            if (Visible)
                Close();
        }

        /// <summary> The table being written is finished; the tables after it are not. </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_objManager.ExportCanceled();
            Close();
        }
    }
}
