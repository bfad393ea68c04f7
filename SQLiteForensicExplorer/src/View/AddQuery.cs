/*
 * Keeps named queries in an XML file. LoadQueries reads the file into a two-column table. Save
 * adds one row to the table held in the ViewDTO, taking the query text from the ViewDTO too, and
 * writes the whole table back.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Saves the query of the selected query tab under a name, in Queries.xml beside the exe.
    /// </summary>
    public partial class AddQuery : Form
    {
        private readonly ViewDTO m_objViewDTO = null;

        public AddQuery(Manager p_objManager, Navigator p_objNavigator, ViewDTO p_objViewDTO)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
        }

        /// <summary> The saved queries: a name and a query text a row. </summary>
        internal static DataTable LoadQueries()
        {
            // The table name and columns match what WriteXml writes, so ReadXml maps the rows
            // back; with no file the table is returned empty.
            DataTable l_objQueries = new DataTable("Query");
            l_objQueries.Columns.Add("QueryName", typeof(string));
            l_objQueries.Columns.Add("QueryText", typeof(string));
            if (File.Exists(Constants.QueryXmlFilePath))
                l_objQueries.ReadXml(Constants.QueryXmlFilePath);
            return l_objQueries;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A blank or all-space name is refused and the form stays open.
                if (txtQueryName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, "Type a name for the query.", Text);
                    return;
                }
                DataTable l_objQueries = m_objViewDTO.m_objAddQueryViewDTO.m_objDataTable;
                // A name already saved gets a second row; nothing is replaced.
                l_objQueries.Rows.Add(txtQueryName.Text.Trim(), m_objViewDTO.m_objAddQueryViewDTO.m_strQueryText);
                // The whole table is rewritten with its schema on each save, so the file holds
                // every row the table has.
                l_objQueries.WriteXml(Constants.QueryXmlFilePath, XmlWriteMode.WriteSchema);
                Close();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the form stays open.
                LogClass.Instance.LogError("AddQuery", "btnSave_Click", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
