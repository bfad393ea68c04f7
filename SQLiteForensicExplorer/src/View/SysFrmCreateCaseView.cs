/*
 * Asks for a case name and a folder. On Create it hands the trimmed values to the presenter's
 * InitializeCaseDB, then closes with DialogResult.OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Asks for a new case's name and folder, and stores the case.
    /// </summary>
    public partial class SysFrmCreateCaseView : Form
    {
        private readonly SysFrmCreateCaseViewPresenter m_objPresenter = null;

        public SysFrmCreateCaseView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objPresenter = new SysFrmCreateCaseViewPresenter(p_objViewDTO, p_objNavigator, p_objManager);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog l_objDialog = new FolderBrowserDialog())
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    txtCaseFolder.Text = l_objDialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the name is required; the folder is passed on as typed, even when empty.
                if (txtCaseName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, "Type a case name.", Text);
                    return;
                }
                // If this throws, the catch logs the error, the dialog stays open and DialogResult
                // is not OK, so the caller sees no new case.
                m_objPresenter.InitializeCaseDB(txtCaseName.Text.Trim(), txtCaseFolder.Text.Trim());
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmCreateCaseView", "btnOK_Click", ex);
            }
        }
    }
}
