/*
 * A modal dialog where the user picks a database file, an optional journal file and a text
 * encoding, and chooses whether the journal is opened on its own. The constructor fills the
 * encoding list and builds a presenter, which the OK handler asks about duplicates. Nothing
 * reaches the shared DTO until every check passes, so a caller that sees DialogResult.OK gets a
 * complete selection.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Adds a database, with its journal and encoding, without a case.
    /// </summary>
    public partial class SysAddFileDirectView : Form
    {
        /// <summary>
        /// Shared DTO that carries the dialog's result back to the caller.
        /// </summary>
        private readonly ViewDTO m_objViewDTO = null;
        private readonly SysAddFileDirectViewPresenter m_objPresenter = null;

        public SysAddFileDirectView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objPresenter = new SysAddFileDirectViewPresenter(p_objViewDTO, p_objNavigator, this);
            // The items are the enum's member names, so the chosen text can later be parsed
            // straight back; index 0 starts the list with the first declared member selected.
            cmbEncoding.Items.AddRange(Enum.GetNames(typeof(Common.Enumerators.EncodingTypes)));
            cmbEncoding.SelectedIndex = 0;
        }

        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the block ends; the text box changes only on OK, so
            // Cancel keeps the previous path.
            using (OpenFileDialog l_objDialog = new OpenFileDialog())
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    txtFileName.Text = l_objDialog.FileName;
            }
        }

        /// <summary>
        /// Same pattern as the database browse, filling the journal path instead.
        /// </summary>
        private void btnBrowseJournal_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog l_objDialog = new OpenFileDialog())
            {
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    txtJournalFileName.Text = l_objDialog.FileName;
            }
        }

        /// <summary> A SQLite database starts with the text "SQLite format 3". </summary>
        internal static bool IsSQLiteDatabase(string p_strFileName)
        {
            // Only the first MAGIC_HEADER_STRING_SIZE bytes are read, and the stream is closed
            // before they are decoded as ASCII and compared exactly.
            byte[] l_objHeader = new byte[IDatabaseFile.DBConstants.MAGIC_HEADER_STRING_SIZE];
            using (FileStream l_objStream = File.OpenRead(p_strFileName))
                l_objStream.Read(l_objHeader, 0, l_objHeader.Length);
            return System.Text.Encoding.ASCII.GetString(l_objHeader) == IDatabaseFile.DBConstants.VALID_SQLITEDB_NAME;
        }

        /// <summary>
        /// Hands what was chosen to the add-file DTO, unless the file is missing or was added
        /// already.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimmed so stray spaces around a typed or pasted path do not fail File.Exists or
                // the duplicate check.
                string l_strFileName = txtFileName.Text.Trim();
                if (!File.Exists(l_strFileName))
                {
                    MessageBox.Show(this, "Choose an existing file.", Text);
                    return;
                }
                // When the journal is opened on its own, the header check is skipped.
                if (!chkJournalOnly.Checked && !IsSQLiteDatabase(l_strFileName))
                {
                    MessageBox.Show(this, "This is not a SQLite database.", Text);
                    return;
                }
                if (m_objPresenter.IsFileRead(l_strFileName))
                {
                    MessageBox.Show(this, "This file is already added.", Text);
                    return;
                }
                m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName = l_strFileName;
                m_objViewDTO.m_objSysAddFileViewDTO.m_strJournalFileName = txtJournalFileName.Text.Trim();
                // cmbEncoding.Text is one of the names loaded in the constructor, so Enum.Parse
                // maps it back to its member.
                m_objViewDTO.m_objSysAddFileViewDTO.m_EncodingType = (Common.Enumerators.EncodingTypes)Enum.Parse(typeof(Common.Enumerators.EncodingTypes), cmbEncoding.Text);
                // Checked gives the SQLITE_JOURNAL reader, unchecked the SQLITE reader.
                m_objViewDTO.m_objSysAddFileViewDTO.m_ReaderType = chkJournalOnly.Checked ? Common.Enumerators.ReaderType.SQLITE_JOURNAL : Common.Enumerators.ReaderType.SQLITE;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any failure, such as a file that cannot be opened for the header read, is only
                // logged, and the dialog stays open without a message.
                LogClass.Instance.LogError("SysAddFileDirectView", "btnOK_Click", ex);
            }
        }
    }
}
