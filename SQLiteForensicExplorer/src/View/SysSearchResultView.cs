/*
 * A user control holding a read-only grid of search hits; the presenter built in the constructor
 * gets the shared DTO, the navigator and this control.
 */
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// A search's hit records.
    /// </summary>
    public partial class SysSearchResultView : UserControl
    {
        private readonly SysSearchResultViewPresenter m_objPresenter = null;

        public SysSearchResultView(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objPresenter = new SysSearchResultViewPresenter(p_objViewDTO, p_objNavigator, this);
        }
    }
}
