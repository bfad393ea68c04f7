namespace SysFramework.Tools.SysGridView2.Enumerators
{
    /// <summary>
    /// Where the grid takes its rows from: a DataTable (the default) or a database table.
    /// </summary>
    public enum Mode
    {
        DATATABLE,
        DATABASE
    }

    /// <summary> Database type, e.g. MsSql, MySql, OleDb, Oracle, SQLite. </summary>
    public enum StoreType
    {
        MsSql,
        MySql,
        OleDb,
        Oracle,
        SQLite
    }

    /// <summary> Sort order of the sorted column. </summary>
    public enum SortOrder
    {
        asc,
        desc
    }
}
