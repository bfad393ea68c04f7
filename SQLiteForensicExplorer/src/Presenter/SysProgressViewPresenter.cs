/*
 * Empty presenter for the progress view, with no state or behaviour.
 */
namespace SQLiteForensicExplorer.Presenter
{
    class SysProgressViewPresenter
    {
        #region Constructor

        public SysProgressViewPresenter()
        {

        }

        #endregion
    }
}
