/*
 * Declares an empty placeholder class with no members or behaviour.
 */
namespace SQLiteForensicExplorer.Presenter
{
    class SysTabView_partial
    {
    }
}
