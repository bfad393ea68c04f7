/*
 * Empty presenter for the page navigator view, with no behaviour.
 */
namespace SQLiteForensicExplorer.Presenter
{
    class SysPageNaviagatorViewPresenter
    {
        #region Constructor

        public SysPageNaviagatorViewPresenter()
        {

        }

        #endregion
    }
}
