using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer
{
    /// <summary>
    /// The case tree on the left: each database with its tables, its journal and its deleted
    /// records.
    /// </summary>
    public partial class SysTreeView : UserControl
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Navigator m_objNavigator = null;
        private readonly Manager m_objManager = null;
        internal SysTreeViewPresenter m_objSysTreeViewPresenter = null;

        public SysTreeView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = p_objManager;
            m_objSysTreeViewPresenter = new SysTreeViewPresenter(p_objViewDTO, p_objNavigator, this);
        }
    }
}
