/*
 * Shows the add-query DTO's table. Open raises OnSelectedRows with the grid's selected rows so a
 * subscriber can load them, then closes.
 */
using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Lists the saved queries; Open hands the chosen ones to the SQL editor.
    /// </summary>
    public partial class SysOpenQuery : Form
    {
        public delegate void SelectedRows(DataGridViewSelectedRowCollection p_objSelectedRows);
        public event SelectedRows OnSelectedRows;

        public SysOpenQuery(Manager p_objManager, Navigator p_objNavigator, ViewDTO p_objViewDTO)
        {
            InitializeComponent();
            dgvQueries.DataSource = p_objViewDTO.m_objAddQueryViewDTO.m_objDataTable;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // With no selected row or no subscriber, Open just closes, the same as Cancel.
            if (dgvQueries.SelectedRows.Count > 0 && OnSelectedRows != null)
                OnSelectedRows(dgvQueries.SelectedRows);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
