using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteReader;

namespace SQLiteForensicExplorer.Common
{
    /// <summary> The case, database and journal a node belongs to. </summary>
    public class IDInfo
    {
        public string CaseID;
        public string DataBaseID;
        public string JournalId;
    }

    /// <summary> What is open now: the case, the file being read and its journal. </summary>
    public class Common
    {
        public string CurrentCaseID;
        public string CurrentFileID;
        public string JournalFileID;
    }

    /// <summary> The Tag of a tree node. </summary>
    public class NodeInfo
    {
        public string NodeId;
        public string NodeName;
        public NodeTypes NodeType;
        public DatabaseTable.DatabaseTableTypes NodeDatabaseType;
        public IDInfo m_objIDInfo;
        public string m_strFilePath;
        public DatabaseTable objTable;
    }

    /// <summary> A table or record node, with the record's place in the file. </summary>
    public class TableRecordInfo : NodeInfo
    {
        public ulong RecordStartOffset;
        public ulong RecordEndOffset;
        public FileItems.RECORD_TYPE RecordType;
        public object RecordObject;
    }

    /// <summary> A table node of the search tree, with the IDs of its hits. </summary>
    public class SearchTableNodeInfo : NodeInfo
    {
        public List<string> RecordList;
    }

    /// <summary> A table's name and schema, for the property view. </summary>
    public class TableProperties
    {
        public string TABLE_NAME { get; set; }
        public string TABLE_SCHEMA { get; set; }
    }

    /// <summary> A custodian as typed in the custodian dialog. </summary>
    public class CustodianInfoParams
    {
        public string m_Custodain_Name;
        public string m_Custodain_EmailAddress;
        public string m_Custodain_PhoneNumber;
        public string m_Custodain_Address;
    }

    /// <summary> How a file is to be read: its journal and its text encoding. </summary>
    public class FilePropertyParams
    {
        public string m_strJournalFilePath;
        public EncodingTypes m_encodingType;
        /// <summary> Whether the scan reads each record too, for the index. </summary>
        public bool m_blIsReadData;
    }

    /// <summary> The node whose next or previous page is asked for. </summary>
    public class PageNextInfo
    {
        public NodeTypes SelectedNodeType;
    }

    /// <summary> What the hex view's record search reads in the background. </summary>
    public class ReadHexThreadParams
    {
        public IDInfo m_objIDInfo;
        public PageNextInfo objPageNextInfo;
        public FileItems.RECORD_TYPE m_enumRecordType;
        public string m_strTableID;
    }

    /// <summary> The tab chosen in the tab view. </summary>
    public class TabContentsDTO
    {
        public TabNames m_enumTabName;
    }

    /// <summary> The record chosen in a view. </summary>
    public class SelectedRecordDTO
    {
        public object m_objRecord;
    }

    /// <summary> The file a background export reads, and where it writes. </summary>
    public class ExportThreadParam
    {
        public string m_strSourceFilePath;
        public string m_strDestFilePath;
    }

    /// <summary> MD5 of text, as lower-case hex: the IDs of cases and files. </summary>
    public class MD5HashCalculator
    {
        public string ComputeMD5HashForString(string p_strText)
        {
            StringBuilder l_objHash = new StringBuilder();
            using (MD5 l_objMD5 = MD5.Create())
            {
                foreach (byte l_bValue in l_objMD5.ComputeHash(Encoding.UTF8.GetBytes(p_strText)))
                {
                    l_objHash.Append(l_bValue.ToString("x2"));
                }
            }
            return l_objHash.ToString();
        }
    }
}
