namespace SQLiteForensicExplorer.Common.Enumerators
{
    /// <summary> The views that Navigator builds and hands to the main window. </summary>
    public enum ViewNames
    {
        SysTabView,
        SysTreeView,
        SysProgressView,
        SysPageNaviagatorView,
        SysFrmMainView,
        SysFrmCreateCaseView,
        SysGridView,
        SysKeyValueView,
        SysScanProgressView,
        ExportProgressView,
        SysTreeListView,
        SysFrmAddCustodian,
        SysFrmAddFile,
        SysAddFileDirectView,
        SysSearchTreeView,
        SysSearchResultView,
        SysFrmOpenCaseView,
        SysHomeOverView,
        PropertyGridView
    }

    /// <summary> Export formats; the lower-case name is the file extension. </summary>
    public enum ExportType
    {
        PDF,
        CSV
    }

    /// <summary> The tabs of the tab view. </summary>
    public enum TabNames
    {
        DeletedTab,
        HexTab,
        TabularTab,
        SearchResultTab,
        PropertyTab,
        FreeSpaceTab,
        SQLEditorTab,
        SecuredDeleteTab
    }

    /// <summary> What a tree node stands for. </summary>
    public enum NodeTypes
    {
        NONE,
        DATABASENODE,
        TABLENODE,
        RECORDNODE,
        DELETED,
        JOURNAL,
        DEFAULT,
        CASENODE,
        CUSTODIANNODE
    }

    /// <summary> The reader plug-in a file is opened with. </summary>
    public enum ReaderType
    {
        SQLITE,
        SQLITE_JOURNAL
    }

    /// <summary> What the running record read is for. </summary>
    public enum RecordContext
    {
        Tabuler,
        Hex,
        Export,
        Scan,
        Delete
    }

    /// <summary> Where the scanned records are kept. </summary>
    public enum StorageMode
    {
        DataBase,
        Dataset,
        ReaderBase
    }

    /// <summary> Text encodings; the names are those of Forensic.FileCommon.EncodingTypes. </summary>
    public enum EncodingTypes
    {
        UTF8 = 1,
        UTF16LE = 2,
        UTF16BE = 3
    }
}
