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

        public SysGridView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            dgvGrid.DataSource = p_objViewDTO.m_objSysGridViewDTO.m_objGridData;
            dgvGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvGrid_CellFormatting);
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
