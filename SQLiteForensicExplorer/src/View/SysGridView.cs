using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// The records at the hex position last clicked, from the grid DTO.
    /// </summary>
    public partial class SysGridView : UserControl
    {
        private readonly SysGridViewPresenter m_objPresenter = new SysGridViewPresenter();
        private readonly ViewDTO m_objViewDTO = null;

        public SysGridView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            dgvGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvGrid_CellFormatting);
        }

        /// <summary>
        /// Binds the grid DTO's table anew each time the view is shown, because its columns
        /// change with the records of each position.
        /// </summary>
        internal void ShowRecords()
        {
            dgvGrid.DataSource = null;
            dgvGrid.DataSource = m_objViewDTO.m_objSysGridViewDTO.m_objGridData;
        }

        /// <summary> The grid's cells hold the records' columns; each shows its value. </summary>
        private void dgvGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            FileItems.Column l_objColumn = e.Value as FileItems.Column;
            if (l_objColumn != null)
            {
                e.Value = l_objColumn.m_strColumnValue;
                e.FormattingApplied = true;
            }
        }
    }
}
