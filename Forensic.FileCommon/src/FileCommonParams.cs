using System;
using FileItems;

namespace Forensic.FileCommon
{
    #region Enumerations

    /// <summary> How a writer opens its destination. </summary>
    public enum Mode
    {
        InitializeNew
    }

    /// <summary> Sub-type of a writer; no sub-type is defined yet. </summary>
    public enum WriterSubTypes
    {
    }

    /// <summary>
    /// Text encoding of a database. The values are the codes of the SQLite header's text-encoding
    /// field: 1 UTF-8, 2 UTF-16le, 3 UTF-16be.
    /// </summary>
    public enum EncodingTypes
    {
        UTF8 = 1,
        UTF16LE = 2,
        UTF16BE = 3
    }

    /// <summary> Where a watermark is placed. </summary>
    public enum Position
    {
        CENTER
    }

    /// <summary> What a scan reads: the schema only, or the deleted records as well. </summary>
    public enum ScanType
    {
        NORMAL,
        RECOVER_DELETED_RECORDS
    }

    #endregion Enumerations

    /// <summary> HTML page settings of a writer. </summary>
    public class HTMLSettings
    {
    }

    /// <summary> Parameters used to create a plain file reader. </summary>
    public class CreateFileParams
    {
    }

    /// <summary> Parameters of a reader's scan. </summary>
    public class ScanParams
    {
        public string m_strFilePath;
        /// <summary> The companion file, such as the database's journal; empty when none. </summary>
        public string m_strAssociateFilePath;
        public ScanType m_ObjScanType;
        public bool m_blIsReadData;
        public int m_iPage_Size;
    }

    /// <summary> Which records a table read returns, and from which page. </summary>
    public class RecordParams
    {
        /// <summary>
        /// The values match FileItems.RECORD_TYPE; the readers and the host call them by their own
        /// names.
        /// </summary>
        public enum RECORD_TYPE
        {
            /// <summary> Live and deleted records, with the unallocated space. </summary>
            ALL = 0,
            /// <summary> Live records only. </summary>
            ALLOCATED = 1,
            /// <summary> Deleted records only. </summary>
            DELETED = 2,
            /// <summary> Deleted records with the unallocated space searched for more. </summary>
            RECOVERED = 3,
            ALL_RECORD = ALL,
            TABLE_RECORD = ALLOCATED,
            DATABASE_RECORD = ALLOCATED,
            DELETED_RECORD = DELETED,
            SECURED_DELETED_RECORD = RECOVERED,
            CARVED_RECORD = RECOVERED
        }

        /// <summary> Zero reads the whole table; any other number reads that page alone. </summary>
        public int m_pageNo;
        public RECORD_TYPE m_RecordType;
    }

    /// <summary> Parameters of a reader's report. </summary>
    public class ReportParams
    {
    }

    /// <summary> What to search for, and in which index folder. </summary>
    public class SearchParams
    {
        public string m_strIndexFilePath;
        public string m_strSearchItem;
    }

    /// <summary> Where a writer writes. </summary>
    public class InitializeParams
    {
        public string m_strDestPath;
    }

    /// <summary> One record handed to a writer, with where it goes. </summary>
    public class AddItemParams
    {
        public string DestinationFolderPath;
        public string DestinationFileNameWithoutExtension;
        public string TempStorageFolderPath;
        public Record objRecord;
    }

    /// <summary>
    /// The header fields of a database, as text, for the property view and its export.
    /// </summary>
    [Serializable]
    public class DataBaseInfo
    {
        public string m_strSrcFileID;
        public string m_num_of_pages;
        public string m_num_of_free_pages;

        public string Page_Size { get; set; }
        public string Database_Size { get; set; }
        public string No_Of_Pages { get { return m_num_of_pages; } set { m_num_of_pages = value; } }
        public string Number_of_Free_Pages { get { return m_num_of_free_pages; } set { m_num_of_free_pages = value; } }
        public string Number_Of_Tables { get; set; }
        public string File_Change_Counter { get; set; }
        public string First_Freelist_Trunk_Page { get; set; }
        public string Incremental_vacuum_mode_Flag { get; set; }
        public string Page_Number_Largest_Root_bTree { get; set; }
        public string Schema_Cookie { get; set; }
        public string Schema_Format_Number { get; set; }
        public string SQLite_Version_Number { get; set; }
        public string Text_Encoding { get; set; }
        public string User_Version { get; set; }
        public string Version_Valid_For_Number { get; set; }
    }
}
