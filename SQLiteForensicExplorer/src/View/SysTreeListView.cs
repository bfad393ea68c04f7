using System.Collections;
using System.Windows.Forms;
using DevComponents.AdvTree;
using FileItems;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// The deleted records of a database or table, one node a record, checked for export.
    /// </summary>
    public partial class SysTreeListView : UserControl
    {
        private readonly ViewDTO m_objViewDTO = null;
        internal SysTreeListViewPresenter m_objSysTreeListViewPresenter = null;

        public SysTreeListView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            advTreeListView.Nodes.Add(nodeDataBase);
            m_objSysTreeListViewPresenter = new SysTreeListViewPresenter(p_objViewDTO, p_objNavigator, this);
        }

        /// <summary> The root node, the database whose deleted records are listed. </summary>
        public readonly Node nodeDataBase = new Node();

        /// <summary>
        /// Queues every checked node under p_objNode, and keeps the checked records, by their
        /// table's node text, for export.
        /// </summary>
        public void getCheckedNode(Node p_objNode, ref Queue p_objQueue)
        {
            if (p_objNode == null)
                return;
            m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Clear();
            Queue l_objPending = new Queue();
            l_objPending.Enqueue(p_objNode);
            while (l_objPending.Count > 0)
            {
                TreeNode l_objNode = (TreeNode)l_objPending.Dequeue();
                foreach (TreeNode l_objChild in l_objNode.Nodes)
                    l_objPending.Enqueue(l_objChild);
                TableRecordInfo l_objInfo = l_objNode.Tag as TableRecordInfo;
                if (!l_objNode.Checked || l_objInfo == null || !(l_objInfo.RecordObject is Record))
                    continue;
                p_objQueue.Enqueue(l_objNode);
                string l_strKey = l_objNode.Parent != null ? ((Node)l_objNode.Parent).Text : ((Node)l_objNode).Text;
                ViewDTO.RecordList l_objRecords;
                if (!m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.TryGetValue(l_strKey, out l_objRecords))
                {
                    l_objRecords = new ViewDTO.RecordList();
                    m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Add(l_strKey, l_objRecords);
                }
                l_objRecords.m_objRecordList.Add((Record)l_objInfo.RecordObject);
            }
        }

        /// <summary> A record node shows its bytes and columns in the record view. </summary>
        private void advTreeListView_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            TableRecordInfo l_objInfo = e.Node.Tag as TableRecordInfo;
            if (l_objInfo != null && l_objInfo.RecordObject is Record)
                m_objSysTreeListViewPresenter.SetRecordLengInfo(l_objInfo.RecordStartOffset, l_objInfo.RecordEndOffset, (Record)l_objInfo.RecordObject);
        }
    }
}
