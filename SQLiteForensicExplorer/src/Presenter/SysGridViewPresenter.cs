/*
 * Empty presenter for the grid view, with no state or behaviour.
 */
namespace SQLiteForensicExplorer.Presenter
{
    class SysGridViewPresenter
    {
        #region Constructor

        public SysGridViewPresenter()
        {

        }

        #endregion
    }
}
