/*
 * Holds the ViewDTO, the navigator, the Manager singleton and the search result view it is built
 * for. It defines no behaviour beyond keeping these references.
 */
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;
using SQLiteReader;

namespace SQLiteForensicExplorer.Presenter
{
    class SysSearchResultViewPresenter
    {

        ViewDTO m_objViewDTO;

        /// <summary>
        /// Navigator
        /// </summary>
        Navigator m_objNavigator;

        /// <summary>
        /// Manager object
        /// </summary>
        Manager m_objManager;

        /// <summary>
        /// The view instance passed to the constructor, kept for later calls.
        /// </summary>
        SysSearchResultView m_objSysSearchResultView = null;

        #region Constructor

        public SysSearchResultViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator,
            SysSearchResultView p_objSysSearchResultView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = Manager.Instance;

            m_objSysSearchResultView = p_objSysSearchResultView;
        }

        #endregion
    }
}
