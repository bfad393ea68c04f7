/*
 * Collects a database path, an optional journal path, an encoding, a reader kind, a custodian and
 * an index flag, and on OK copies them into the add-file DTO inside the shared ViewDTO. The
 * presenter built in the constructor fills the custodian list, checks whether a file was already
 * added, and opens the add-custodian step. The form closes with DialogResult.OK only after every
 * check passes, so a caller should read the DTO only when the dialog returns OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Adds a database, with its journal, encoding and custodian, to the open case.
    /// </summary>
    public partial class SysFrmAddFileView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly SysAddFileViewPresenter m_objPresenter = null;

        public SysFrmAddFileView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objPresenter = new SysAddFileViewPresenter(p_objViewDTO, p_objNavigator, this);
            // The list holds the enum's own names, so btnOK_Click can turn cmbEncoding.Text back
            // into the enum with Enum.Parse; index 0 makes the first name the default.
            cmbEncoding.Items.AddRange(Enum.GetNames(typeof(Common.Enumerators.EncodingTypes)));
            cmbEncoding.SelectedIndex = 0;
            m_objPresenter.addCustodianItemsFromDataBase();
            // This needs the presenter to have added at least one item, or setting index 0 throws.
            // Setting it also raises SelectedIndexChanged, so if item 0 were the new-custodian
            // entry, the add-custodian step would open from the constructor.
            combBoxCustodian.SelectedIndex = 0;
        }

        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog l_objDialog = new OpenFileDialog())
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    txtFileName.Text = l_objDialog.FileName;
            }
        }

        private void btnBrowseJournal_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog l_objDialog = new OpenFileDialog())
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    txtJournalFileName.Text = l_objDialog.FileName;
            }
        }

        /// <summary> The last item adds a custodian, then the list is filled again. </summary>
        private void combBoxCustodian_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToString turns a null selection into an empty string, so an empty selection
            // just fails the comparison.
            if (Convert.ToString(combBoxCustodian.SelectedItem) == CustodianItems.NEW_CUSTODIAN)
                m_objPresenter.NavigateToAddCustodian();
        }

        /// <summary>
        /// Hands what was chosen to the add-file DTO, unless the file is missing or was added
        /// already.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string l_strFileName = txtFileName.Text.Trim();
                // File.Exists is false for an empty or whitespace-only path, so a blank box gets
                // this message too.
                if (!File.Exists(l_strFileName))
                {
                    MessageBox.Show(this, "Choose an existing file.", Text);
                    return;
                }
                // When journal-only is checked, the header check is skipped and the reader type
                // below becomes SQLITE_JOURNAL.
                if (!chkJournalOnly.Checked && !SysAddFileDirectView.IsSQLiteDatabase(l_strFileName))
                {
                    MessageBox.Show(this, "This is not a SQLite database.", Text);
                    return;
                }
                // Each failed check shows a message and returns before the DTO is touched, leaving
                // the dialog open so the input can be corrected.
                if (m_objPresenter.IsFileRead(l_strFileName))
                {
                    MessageBox.Show(this, "This file is already added.", Text);
                    return;
                }
                m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName = l_strFileName;
                m_objViewDTO.m_objSysAddFileViewDTO.m_strJournalFileName = txtJournalFileName.Text.Trim();
                // Enum.Parse throws if the text is not one of the enum's names; the catch below
                // then logs it, and the fields already assigned above stay set.
                m_objViewDTO.m_objSysAddFileViewDTO.m_EncodingType = (Common.Enumerators.EncodingTypes)Enum.Parse(typeof(Common.Enumerators.EncodingTypes), cmbEncoding.Text);
                m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType = chkJournalOnly.Checked ? Common.Enumerators.ReaderType.SQLITE_JOURNAL : Common.Enumerators.ReaderType.SQLITE;
                m_objViewDTO.m_objSysAddFileViewDTO.m_SelectedCustodian = combBoxCustodian.Text;
                m_objViewDTO.m_objSysAddFileViewDTO.m_blIsIndex = chkIndex.Checked;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open after an exception, and DialogResult is not set to OK.
                LogClass.Instance.LogError("SysFrmAddFileView", "btnOK_Click", ex);
            }
        }
    }
}
