/*
 * Shows files in a read-only grid whose first column is a checkbox, and keeps the checked rows in
 * a dictionary keyed by each row's "MD5Value" cell, holding that row's "SrcFilePath" and
 * "SrcFileID". Clicking a row toggles its box and adds or removes its entry, while a select-all
 * box laid over the first column header checks or clears every row at once. Both paths keep the
 * dictionary and the select-all box in step, and errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// This class will generate all file items with their properties including file paths
    /// </summary>
    public partial class FileDetailsView : UserControl
    {
        /// <summary>
        /// Checked files keyed by MD5 string; a second row with the same MD5 is not added, so for
        /// rows A, B, C where B and C share a hash the count tops out at 2.
        /// </summary>
        internal Dictionary<String, FilePropertyInfo> m_objListOfFileMD5 = null;
        /// <summary>
        /// Header select-all box, created in the constructor so it exists before Load positions it.
        /// </summary>
        public CheckBox chBoxSelectAllFile = null;

        public FileDetailsView()
            : base()
        {
            InitializeComponent();
            m_objListOfFileMD5 = new Dictionary<String, FilePropertyInfo>();
            chBoxSelectAllFile = new System.Windows.Forms.CheckBox();
        }

        /// <summary>
        /// The column and grid are read-only, so the box does not flip by itself; this handler
        /// writes the new value and updates the dictionary.
        /// </summary>
        private void dgvFileDetails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            String strMD5Value = string.Empty;
            String strFilePath = string.Empty;
            String strSrcFileID = string.Empty;
            FilePropertyInfo objFilePropInfo = new FilePropertyInfo();
            try
            {
                // RowIndex is -1 for a header click, which is skipped here.
                if (e.RowIndex >= 0)
                {
                    //when checkbox clicked get filepath and MD5 of the file and add to dictionary list.
                    strMD5Value = Convert.ToString(dgvFileDetails.Rows[e.RowIndex].Cells["MD5Value"].Value);

                    // An unset (null) cell counts as unchecked; a non-bool value makes the cast
                    // throw, and the catch below logs it.
                    if (dgvFileDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || (bool)dgvFileDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == false)
                    {
                        dgvFileDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;
                        strFilePath = Convert.ToString(dgvFileDetails.Rows[e.RowIndex].Cells["SrcFilePath"].Value);
                        strSrcFileID = Convert.ToString(dgvFileDetails.Rows[e.RowIndex].Cells["SrcFileID"].Value);
                        objFilePropInfo.m_strFileID = strSrcFileID;
                        objFilePropInfo.m_strFilePath = strFilePath;
                        if (!m_objListOfFileMD5.ContainsKey(strMD5Value)) m_objListOfFileMD5.Add(strMD5Value, objFilePropInfo);

                        // Checks the header box once every row is in the dictionary, e.g. 3 of 3
                        // rows; setting Checked in code does not raise Click, so the select-all
                        // handler does not run.
                        if (m_objListOfFileMD5.Count == dgvFileDetails.Rows.Count)
                            chBoxSelectAllFile.Checked = true;
                    }
                    else
                    {
                        dgvFileDetails.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                        if (m_objListOfFileMD5.ContainsKey(strMD5Value)) m_objListOfFileMD5.Remove(strMD5Value);
                        // Any unchecked row means not all are selected, so the header box is
                        // cleared.
                        if (chBoxSelectAllFile.Checked)
                            chBoxSelectAllFile.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("FileDetailsView", "dgvFileDetails_CellClick", ex);
            }
        }

        private void addTextBoxHeader()
        {
            try
            {
                // Row index -1 asks for the header cell of column 0; true limits the rectangle to
                // its visible part.
                Rectangle objRect = dgvFileDetails.GetCellDisplayRectangle(0, -1, true);
                chBoxSelectAllFile.Size = new Size(18, 18);
                chBoxSelectAllFile.BackColor = Color.Transparent;
                chBoxSelectAllFile.Location = objRect.Location;
                // Offsets 4 px right and 2 px down so the 18 px box sits inside the 25 px wide
                // header cell.
                chBoxSelectAllFile.Location = new Point(objRect.Location.X + 4, objRect.Location.Y + 2);
                // As a child of the grid, the box is positioned in grid coordinates, matching the
                // rectangle above.
                dgvFileDetails.Controls.Add(chBoxSelectAllFile);
                chBoxSelectAllFile.Click += new EventHandler(chBoxSelectAllFile_Click);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("FileDetailsView", "addTextBoxHeader", ex);
            }
        }

        /// <summary>
        /// when select all checkbox is clicked check all displayed file item checkboxes and add all file paths
        /// with their MD5Value to dictionary list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chBoxSelectAllFile_Click(object sender, EventArgs e)
        {
            String strMD5Value = string.Empty;
            String strFilePath = string.Empty;
            String strSrcFileID = string.Empty;
            FilePropertyInfo objFilePropInfo = null;

            try
            {
                foreach (DataGridViewRow dgvRow in dgvFileDetails.Rows)
                {
                    // Checked already holds the box's new state when Click fires, so every row's
                    // first cell is set to match it.
                    dgvRow.Cells[0].Value = chBoxSelectAllFile.Checked;
                    strMD5Value = Convert.ToString(dgvRow.Cells["MD5Value"].Value);

                    if (chBoxSelectAllFile.Checked)
                    {
                        strFilePath = Convert.ToString(dgvRow.Cells["SrcFilePath"].Value);
                        strSrcFileID = Convert.ToString(dgvRow.Cells["SrcFileID"].Value);
                        objFilePropInfo = new FilePropertyInfo();
                        objFilePropInfo.m_strFileID = strSrcFileID;
                        objFilePropInfo.m_strFilePath = strFilePath;
                        // Existing keys are left as they are, so rows checked earlier keep their
                        // first entry.
                        if (!m_objListOfFileMD5.ContainsKey(strMD5Value)) m_objListOfFileMD5.Add(strMD5Value, objFilePropInfo);
                    }
                    else
                    {
                        if (m_objListOfFileMD5.ContainsKey(strMD5Value)) m_objListOfFileMD5.Remove(strMD5Value);
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("FileDetailsView", "chBoxSearch_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Header box placement runs on Load, after InitializeComponent has built the grid and its
        /// checkbox column.
        /// </summary>
        private void FileDetailsView_Load(object sender, EventArgs e)
        {
            addTextBoxHeader();
        }
    }

    /// <summary>
    /// class for file path and file id of respective md5 value
    /// </summary>
    public class FilePropertyInfo
    {
        /// <summary>
        /// file path
        /// </summary>
        public String m_strFilePath = null;
        /// <summary>
        /// src file id
        /// </summary>
        public String m_strFileID = null;
    }
}
