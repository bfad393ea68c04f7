using System.Windows.Forms;
using DevComponents.AdvTree;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// The tables that hold a search's hits, under their databases.
    /// </summary>
    public partial class SysSearchTreeView : UserControl
    {
        internal SysSearchTreeViewPresenter m_objSysSearchTreeViewPresenter = null;

        public SysSearchTreeView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objSysSearchTreeViewPresenter = new SysSearchTreeViewPresenter(p_objViewDTO, p_objNavigator, this);
        }

        /// <summary> Shows a table's hit records in the search grid. </summary>
        internal void GetSearchRecords(SearchTableNodeInfo p_objTableNodeInfo)
        {
            m_objSysSearchTreeViewPresenter.GetSearchRecords(p_objTableNodeInfo.RecordList, p_objTableNodeInfo.m_objIDInfo.DataBaseID);
        }

        private void TreeOfNodes_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            SearchTableNodeInfo l_objInfo = e.Node.Tag as SearchTableNodeInfo;
            if (l_objInfo != null)
                GetSearchRecords(l_objInfo);
        }
    }
}
