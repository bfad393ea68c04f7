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
        }
    }
}
