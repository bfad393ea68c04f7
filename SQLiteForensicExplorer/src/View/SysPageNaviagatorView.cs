/*
 * A user control whose First, Previous and Next buttons raise events for other code to handle.
 * First passes page number 1. Previous and Next pass a new PageNextInfo carrying the tree's
 * selected node type, read from the ViewDTO that InitializeCommonObjects stores. Until that call,
 * the PageNextInfo goes out with its default node type. Each click does nothing when no handler is
 * subscribed to its event.
 */
using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// First, previous and next page buttons with the page number between them.
    /// </summary>
    public partial class SysPageNaviagatorView : UserControl
    {
        public delegate void LoadNextView(PageNextInfo p_objNextView);
        public delegate void LoadPrevView(PageNextInfo p_objPrevView);
        public delegate void LoadFirstPageView(int p_iPageNo);
        public event LoadNextView OnLoadNextView;
        public event LoadPrevView OnLoadPrevView;
        public event LoadFirstPageView OnLoadFirstPageView;

        private ViewDTO m_objViewDTO = null;
        private readonly SysPageNaviagatorViewPresenter m_objPresenter = new SysPageNaviagatorViewPresenter();

        public SysPageNaviagatorView()
        {
            InitializeComponent();
        }

        internal void InitializeCommonObjects(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            m_objViewDTO = p_objViewDTO;
        }

        /// <summary>
        /// Only the selected node type is set, and each call builds a new object, so handlers never
        /// share one instance.
        /// </summary>
        private PageNextInfo CurrentPage()
        {
            PageNextInfo l_objPage = new PageNextInfo();
            if (m_objViewDTO != null)
                l_objPage.SelectedNodeType = m_objViewDTO.m_objSysTreeViewDTO.m_NodeType;
            return l_objPage;
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            // First needs no current-page state, so it always asks for page 1.
            if (OnLoadFirstPageView != null)
                OnLoadFirstPageView(1);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (OnLoadPrevView != null)
                OnLoadPrevView(CurrentPage());
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (OnLoadNextView != null)
                OnLoadNextView(CurrentPage());
        }
    }
}
