/*
 * Holds the view-side state of the explorer as plain data. One ViewDTO owns a single instance of
 * each nested state class, and callers read and write their internal fields directly, since no
 * method does anything beyond construction. Constructors fill strings with string.Empty and
 * collections with new empty instances, so most members can be used without a null check; the few
 * references left null are noted where they are declared. Value fields a constructor does not set,
 * such as enums, numbers and some flags, start at their default, which is zero or false.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Forensic.FileCommon;
using System.Collections.Concurrent;
using System.Data.SqlClient;

namespace SQLiteForensicExplorer.Common
{
    /// <summary>
    /// Top-level object for all view state. It is a class and its nested objects are created once,
    /// so every holder of the same ViewDTO reference works on the same nested objects unless a
    /// field is reassigned.
    /// </summary>
    public class ViewDTO
    {
        internal SysCreateCaseViewDTO m_objSysCreateCaseViewDTO;
        internal SysFrmMainViewDTO m_objSysFrmMainViewDTO;
        internal SysGridViewDTO m_objSysGridViewDTO;
        internal SysPageNavigatorViewDTO m_objSysPageNavigatorViewDTO;
        internal SysProgressViewDTO m_objSysProgressViewDTO;
        internal SysTabViewDTO m_objSysTabViewDTO;
        internal SysTreeViewDTO m_objSysTreeViewDTO;
        internal SysKeyValueViewDTO m_objSysKeyValueViewDTO;
        internal SysTreeListViewDTO m_objSysTreeListViewDTO;
        internal SysAddFileViewDTO m_objSysAddFileViewDTO;
        internal SysAddCustodianView m_objSysAddCustodianView;
        internal CaseInfo m_objCaseInfo;
        internal OpenCaseViewDTO m_objOpenCaseViewDTO;
        internal RecordList m_objRecordList;
        internal SysExportViewDTO m_objExportViewDTO;
        internal SysSearchTreeViewDTO m_objSysSearchTreeViewDTO;
        internal RecordViewDTO m_objRecordViewDTO;
        internal SysPreviewDTO m_objSysPreviewDTO;
        internal AddQueryViewDTO m_objAddQueryViewDTO;

        /// <summary>
        /// Creates each of the nineteen members up front, so none of them is null right after
        /// construction; replacing one later swaps it for everyone holding this ViewDTO.
        /// </summary>
        public ViewDTO()
        {
            m_objSysCreateCaseViewDTO = new SysCreateCaseViewDTO();
            m_objSysFrmMainViewDTO = new SysFrmMainViewDTO();
            m_objSysGridViewDTO = new SysGridViewDTO();
            m_objSysPageNavigatorViewDTO = new SysPageNavigatorViewDTO();
            m_objSysProgressViewDTO = new SysProgressViewDTO();
            m_objSysTabViewDTO = new SysTabViewDTO();
            m_objSysTreeViewDTO = new SysTreeViewDTO();
            m_objSysKeyValueViewDTO = new SysKeyValueViewDTO();
            m_objSysTreeListViewDTO = new SysTreeListViewDTO();
            m_objSysAddFileViewDTO = new SysAddFileViewDTO();
            m_objSysAddCustodianView = new SysAddCustodianView();
            m_objCaseInfo = new CaseInfo();
            m_objOpenCaseViewDTO = new OpenCaseViewDTO();
            m_objRecordList = new RecordList();
            m_objExportViewDTO = new SysExportViewDTO();
            m_objSysSearchTreeViewDTO = new SysSearchTreeViewDTO();
            m_objRecordViewDTO = new RecordViewDTO();
            m_objSysPreviewDTO = new SysPreviewDTO();
            m_objAddQueryViewDTO = new AddQueryViewDTO();
        }

        /// <summary>
        /// A single key and value pair, both starting as empty strings rather than null, so string
        /// operations on them need no null check.
        /// </summary>
        internal class SysKeyValueViewDTO
        {
            internal string m_strPropertyKey;
            internal string m_strPropertyValue;

            public SysKeyValueViewDTO()
            {
                m_strPropertyKey = string.Empty;
                m_strPropertyValue = string.Empty;
            }
        }

        /// <summary>
        /// Has no fields and an empty constructor, so it carries no state.
        /// </summary>
        internal class SysFrmMainViewDTO
        {
            public SysFrmMainViewDTO()
            {
            }
        }

        /// <summary>
        /// Preview state: the extension of the file being shown and which of three preview tabs is
        /// selected. The constructor clears all three flags, which matches their default of false,
        /// and nothing here stops more than one of them from being true at once.
        /// </summary>
        internal class SysPreviewDTO
        {
            internal string m_strFileExtension;
            internal bool IsHexTabSelected;
            internal bool IsPreviewTabSelected;
            internal bool isImageTabSelected;

            public SysPreviewDTO()
            {
                m_strFileExtension = string.Empty;
                IsHexTabSelected = false;
                IsPreviewTabSelected = false;
                isImageTabSelected = false;
            }
        }

        internal class SysCreateCaseViewDTO
        {
            internal string m_strCaseName;
            internal string m_strCaseDirectory;

            public SysCreateCaseViewDTO()
            {
                m_strCaseName = string.Empty;
                m_strCaseDirectory = string.Empty;
            }
        }

        /// <summary>
        /// Grid contents as a DataTable. It starts with no columns and no rows, so a consumer that
        /// binds to it before data is loaded gets an empty table, not a null.
        /// </summary>
        internal class SysGridViewDTO
        {
            internal DataTable m_objGridData;
            public SysGridViewDTO()
            {
                m_objGridData = new DataTable();
            }
        }

        /// <summary>
        /// The total page count is kept as a string that starts empty, so a caller needing a number
        /// must parse it and handle the empty case.
        /// </summary>
        internal class SysPageNavigatorViewDTO
        {
            internal string m_strTotalPages;

            public SysPageNavigatorViewDTO()
            {
                m_strTotalPages = string.Empty;
            }
        }

        /// <summary>
        /// Has no fields and an empty constructor, so it carries no state.
        /// </summary>
        internal class SysProgressViewDTO
        {
            public SysProgressViewDTO()
            {
            }
        }

        /// <summary>
        /// Export choices. m_objExportType and m_selectedTabName are not set by the constructor and
        /// start at their enum's zero value. m_ExportParams is created fresh and the six Is flags
        /// start false, so no export kind is chosen until a caller sets one.
        /// </summary>
        internal class SysExportViewDTO
        {
            internal Enumerators.ExportType m_objExportType;
            internal string m_strDestPath;
            internal Forensic.FileCommon.ExportParams m_ExportParams;
            internal bool IsHexExport;
            internal bool IsPropertiesExport;
            internal bool IsRecordsViewExport;
            internal bool IsActiveRecordsExport;
            internal bool IsDeletedRecordsExport;
            internal bool IsAllMedia;
            internal Enumerators.TabNames m_selectedTabName;

            public SysExportViewDTO()
            {
                m_strDestPath = string.Empty;
                m_ExportParams = new Forensic.FileCommon.ExportParams();
                IsHexExport = false;
                IsPropertiesExport = false;
                IsRecordsViewExport = false;
                IsActiveRecordsExport = false;
                IsDeletedRecordsExport = false;
                IsAllMedia = false;
            }
        }

        /// <summary>
        /// Which detail tab is active, held both as six flags and as SelectedTabName. The two are
        /// not linked, so a caller that changes one must update the other itself. SelectedTabName
        /// starts at its enum's zero value, and objHexViewInfo is created here so hex positions can
        /// be stored at once.
        /// </summary>
        internal class SysTabViewDTO
        {
            internal bool IsPropertyTabSelected;
            internal bool IsHexTabSelected;
            internal bool IsTabularTabSelected;
            internal bool IsDeletedTabSelected;
            internal bool IsSecuredDelTabSelected;
            internal bool IsSearchTabSelected;

            internal Enumerators.TabNames SelectedTabName;
            internal HexViewInfo objHexViewInfo;

            public SysTabViewDTO()
            {
                IsPropertyTabSelected = false;
                IsHexTabSelected = false;
                IsTabularTabSelected = false;
                IsDeletedTabSelected = false;
                IsSecuredDelTabSelected = false;
                IsSearchTabSelected = false;

                objHexViewInfo = new HexViewInfo();
            }
        }

        /// <summary>
        /// State of the main database tree: the database summary, the chosen node and its IDs, the
        /// table behind it, and record caches and selections by table.
        /// </summary>
        internal class SysTreeViewDTO
        {
            internal DatabaseInfo m_objDatabaseInfo;
            internal Enumerators.NodeTypes m_NodeType;
            internal string m_strNodeName;
            internal string m_strNodeID;
            internal IDInfo m_objIdInfo;
            /// <summary>
            /// Both node references stay null until a node is chosen, so code reading them must
            /// check for null first.
            /// </summary>
            internal NodeInfo m_objCurrentNodeInfo;
            internal NodeInfo m_objLastNodeInfo;

            /// <summary>
            /// Null until a table is chosen; unlike m_objDatabaseInfo, it is not created up front.
            /// </summary>
            internal SQLiteReader.DatabaseTable m_objTable;
            internal SQLiteReader.DatabaseTable.DatabaseTableTypes m_DataBaseType;

            internal bool IsTreeViewFilled;

            /// <summary>
            /// The three dictionaries are keyed by string and end up empty after the constructor.
            /// Reading a missing key with the indexer throws KeyNotFoundException, so TryGetValue
            /// or ContainsKey is needed first.
            /// </summary>
            internal Dictionary<string, ArrayList> m_objDicExportTables;
            internal Dictionary<string, RecordList> m_objDicActiveRecords;
            internal Dictionary<string, RecordList> m_objDicDeletedRecords;
            internal ArrayList m_objSelectedTableList;


            public SysTreeViewDTO()
            {
                m_objDatabaseInfo = new DatabaseInfo();
                m_NodeType = Enumerators.NodeTypes.NONE;
                m_strNodeName = string.Empty;
                m_strNodeID = string.Empty;
                m_objIdInfo = new IDInfo();
                m_objCurrentNodeInfo = null;
                m_objLastNodeInfo = null;

                m_objTable = null;
                IsTreeViewFilled = false;

                m_objDicExportTables = null;
                m_objDicActiveRecords = null;
                m_objDicDeletedRecords = null;
                m_objSelectedTableList = null;

                m_objDicExportTables = new Dictionary<string, ArrayList>();
                m_objDicActiveRecords = new Dictionary<string, RecordList>();
                m_objDicDeletedRecords = new Dictionary<string, RecordList>();
                m_objSelectedTableList = new ArrayList();

            }
        }

        /// <summary>
        /// Custodian details as entered, each starting as an empty string.
        /// </summary>
        internal class SysAddCustodianView
        {
            internal string m_strCustodianName;
            internal string m_strEmail;
            internal string m_strPhoneNo;
            internal string m_strAddress;

            public SysAddCustodianView()
            {
                m_strCustodianName = string.Empty;
                m_strEmail = string.Empty;
                m_strPhoneNo = string.Empty;
                m_strAddress = string.Empty;

            }
        }

        /// <summary>
        /// State of the tree list: root and current node names and IDs, the node last loaded, and
        /// records by string key. The three enum fields are not set here and start at their zero
        /// value.
        /// </summary>
        internal class SysTreeListViewDTO
        {
            internal Enumerators.NodeTypes m_rootNodeType;
            internal Enumerators.NodeTypes m_NodeType;
            internal SQLiteReader.DatabaseTable.DatabaseTableTypes m_DataBaseType;
            internal string m_strRootNodeName;
            internal string m_strRootNodeID;
            internal string m_strNodeName;
            internal string m_strNodeID;
            /// <summary>
            /// Starts empty, so comparing it with a real node ID gives false until a load has been
            /// recorded.
            /// </summary>
            internal string m_strlastLoadNodeId;
            internal Dictionary<string, RecordList> m_objDicRecords;

            public SysTreeListViewDTO()
            {
                m_strRootNodeName = string.Empty;
                m_strRootNodeID = string.Empty;
                m_strNodeName = string.Empty;
                m_strNodeID = string.Empty;
                m_strlastLoadNodeId = string.Empty;

                m_objDicRecords = new Dictionary<string, RecordList>();
            }
        }

        /// <summary>
        /// Search tree state. The last node stays null until one is chosen, IsSearchTreeViewFilled
        /// starts false, and the record dictionary starts empty.
        /// </summary>
        internal class SysSearchTreeViewDTO
        {
            internal Enumerators.NodeTypes m_NodeType;
            internal string m_strNodeName;
            internal string m_strNodeID;
            internal IDInfo m_objIdInfo;
            internal NodeInfo m_objLastNodeInfo;
            internal bool IsSearchTreeViewFilled;

            internal string m_strFilePath;
            internal Dictionary<string, RecordList> m_objDicRecords;

            public SysSearchTreeViewDTO()
            {
                m_NodeType = Enumerators.NodeTypes.NONE;
                m_strNodeName = string.Empty;
                m_strNodeID = string.Empty;
                m_objIdInfo = new IDInfo();
                m_objLastNodeInfo = null;
                IsSearchTreeViewFilled = false;

                m_strFilePath = string.Empty;
                m_objDicRecords = new Dictionary<string, RecordList>();

            }
        }

        /// <summary>
        /// Summary of an opened database. m_strTableList is an ArrayList, not a string, and stays
        /// null until assigned, so it must be checked before use; the page size and size start at
        /// zero.
        /// </summary>
        internal class DatabaseInfo
        {
            internal string m_strDataBaseName;
            internal ArrayList m_strTableList;
            internal int m_intDBPageSize;
            internal ulong m_intDBSize;

            public DatabaseInfo()
            {
                m_strDataBaseName = string.Empty;
                m_strTableList = null;
            }
        }

        /// <summary>
        /// Hex view position. The offsets are ulong and the page counters are int, all starting at
        /// zero; only the selected-position record list is created in the constructor.
        /// </summary>
        public class HexViewInfo
        {
            internal ulong m_intPrevOffset;
            internal ulong m_intStartOffset;
            internal ulong m_intEndOffset;
            internal int m_iCurrentTablePageIndex;
            internal int m_iCurrentPageNo;
            internal int m_iUnAllocatedStartOffset;
            internal int m_iUnAllocatedEndOffset;
            internal int m_iNoOfPages;
            internal RecordList m_objSelectedHexPositionInfo;

            public HexViewInfo()
            {
                m_objSelectedHexPositionInfo = new RecordList();
            }

        }

        /// <summary>
        /// Wrapper around a list of FileItems.Record. It is a class, so one RecordList placed in
        /// several dictionaries is a single shared list, and a change through one entry shows in
        /// all of them.
        /// </summary>
        public class RecordList
        {
            internal List<FileItems.Record> m_objRecordList;

            public RecordList()
            {
                m_objRecordList = new List<FileItems.Record>();
            }
        }

        /// <summary>
        /// State for viewing a single record: tab flags, the record's start and end offsets, its
        /// payload length and the file path. IsOverFlowPage is an int, not a bool; it and the other
        /// numeric fields start at zero.
        /// </summary>
        internal class RecordViewDTO
        {
            internal bool IsNormalTabSelected;
            internal bool IsHexTabSelected;
            internal bool IsRecordTabSelected;
            internal bool IsHexViewFilled;
            internal ulong RecordStartOffset;
            internal ulong RecordEndOffset;
            internal int PayloadLength;
            internal int IsOverFlowPage;
            internal Enumerators.TabNames SelectedTabName;
            internal string m_strFilePath;

            public RecordViewDTO()
            {
                IsNormalTabSelected = false;
                IsHexTabSelected = false;
                IsRecordTabSelected = false;
                IsHexViewFilled = false;
                m_strFilePath = string.Empty;
            }
        }

        /// <summary>
        /// Inputs for adding a file: its name, a journal file name, the chosen custodian, an index
        /// flag, and reader and encoding kinds. The two enum fields are not set here and start at
        /// their zero value.
        /// </summary>
        internal class SysAddFileViewDTO
        {
            internal string m_strFileName;
            internal string m_strJournalFileName;
            internal string m_SelectedCustodian;
            internal bool m_blIsIndex;
            internal Enumerators.ReaderType m_ReaderType;
            internal Enumerators.EncodingTypes m_EncodingType;

            public SysAddFileViewDTO()
            {
                m_strFileName = string.Empty;
                m_strJournalFileName = string.Empty;
                m_SelectedCustodian = string.Empty;
                m_blIsIndex = false;
            }
        }

        /// <summary>
        /// The open case: its directory, the current file with its index and serialize directories,
        /// and m_indexDirList, a string-to-string map that starts empty. Calling Add with a key
        /// already present throws ArgumentException.
        /// </summary>
        internal class CaseInfo
        {
            internal string m_strCaseDirectory;
            internal Dictionary<string, string> m_indexDirList;
            internal string m_strCurrentFilePath;
            internal string m_strCurrentIndexDir;
            internal string m_strCurrentSerializeDirectory;

            public CaseInfo()
            {
                m_strCaseDirectory = string.Empty;
                m_indexDirList = new Dictionary<string, string>();
                m_strCurrentFilePath = string.Empty;
                m_strCurrentIndexDir = string.Empty;
                m_strCurrentSerializeDirectory = string.Empty;
            }
        }

        /// <summary>
        /// Data for opening a case: its directory, its ID and the list of files, all empty at
        /// start.
        /// </summary>
        internal class OpenCaseViewDTO
        {
            internal string m_strCaseDirectory;
            internal List<string> m_FileList;
            internal string m_strOpenCaseId;

            public OpenCaseViewDTO()
            {
                m_strCaseDirectory = string.Empty;
                m_FileList = new List<string>();
                m_strOpenCaseId = string.Empty;
            }
        }

        /// <summary>
        /// Saved query table plus the text, tab name, database name and table name of the query
        /// being added, all starting empty.
        /// </summary>
        internal class AddQueryViewDTO
        {
            /// <summary>
            /// The saved queries; SysTabView loads them from Queries.xml when it loads.
            /// </summary>
            internal DataTable m_objDataTable;
            internal string m_strQueryText;
            internal string m_strQueryTabName;
            internal string m_strDBName;
            internal string m_strQueryTableName;

            public AddQueryViewDTO()
            {
                m_objDataTable = new DataTable();
                m_strQueryText = string.Empty;
                m_strQueryTabName = string.Empty;
                m_strDBName = string.Empty;
                m_strQueryTableName = string.Empty;
            }

        }

    }
}
