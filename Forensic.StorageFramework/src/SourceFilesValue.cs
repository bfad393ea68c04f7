/*
 * Carries one source file's scan record: ID, name, path, reader name and type, size, in-use flag,
 * scan type and status, progress, status message, case ID, database path, item and duplicate
 * counts, scan times, MD5 value and upload status. The [DataMember] fields are what a
 * data-contract serializer reads and writes. The properties wrap them and tag each with a
 * [Property] key that matches a constant in SourceFilesInfo. The constructor gives every string
 * String.Empty except the two counts, which start at "0".
 */
using System;
using System.Runtime.Serialization;


namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// A data-contract serializer rebuilds instances without calling the constructor, so a field
    /// absent from the serialized data is null (or false for m_SrcIsInUse) instead of its
    /// constructor default.
    /// </summary>
    [DataContract]
    public class SourceFilesValue
    {
        [DataMember]
        internal String m_SrcFileID;
        [DataMember]
        internal String m_SrcFileName;
        [DataMember]
        internal String m_ReaderName;
        [DataMember]
        internal String m_FileSize;
        [DataMember]
        internal String m_ReaderType;
        /// <summary>
        /// The one non-string field; SourceFilesInfo.SrcFileInUse is the bool-typed key for it.
        /// </summary>
        [DataMember]
        internal Boolean m_SrcIsInUse;
        [DataMember]
        internal String m_ScanType;
        [DataMember]
        internal String m_ScanStatus;
        [DataMember]
        internal String m_PercentCompleted;
        [DataMember]
        internal String m_StatusMessage;
        [DataMember]
        internal String m_CaseID;
        /// <summary>
        /// Field names do not always follow the property names: m_strSourceDBPath backs
        /// SourceFileDBPath and m_strSrcFilePath backs SrcFilePath, so renaming either side has to
        /// keep the pairing.
        /// </summary>
        [DataMember]
        internal String m_strSourceDBPath;
        /// <summary>
        /// m_strStartTime and m_strEndTime are distinct from m_strScanStartTime and
        /// m_strScanEndTime; the ScanStartTime and ScanEndTime properties read and write only the
        /// latter two.
        /// </summary>
        [DataMember]
        internal String m_strStartTime;
        [DataMember]
        internal String m_strEndTime;
        [DataMember]
        internal String m_strItemCount;
        [DataMember]
        internal String m_strDupItemCount;
        [DataMember]
        internal String m_strScanStartTime;
        [DataMember]
        internal String m_strScanEndTime;
        [DataMember]
        internal String m_strMD5Value;
        [DataMember]
        internal String m_strUploadStatus;
        [DataMember]
        internal String m_strSrcFilePath;

        /// <summary>
        /// Internal, unlike every other property in this class, so code outside the assembly cannot
        /// read or set the ID through it.
        /// </summary>
        [Property("SrcFileID")]
        internal String SrcFileID
        {
            get { return m_SrcFileID; }
            set { m_SrcFileID = value; }
        }

        [Property("SrcFileName")]
        public String SrcFileName
        {
            get { return m_SrcFileName; }
            set { m_SrcFileName = value; }
        }

        [Property("SrcFilePath")]
        public String SrcFilePath
        {
            get { return m_strSrcFilePath; }
            set { m_strSrcFilePath = value; }
        }

        [Property("ReaderName")]
        public String ReaderName
        {
            get { return m_ReaderName; }
            set { m_ReaderName = value; }
        }

        [Property("FileSize")]
        public String FileSize
        {
            get { return m_FileSize; }
            set { m_FileSize = value; }
        }

        [Property("ReaderType")]
        public String ReaderType
        {
            get { return m_ReaderType; }
            set { m_ReaderType = value; }
        }

        [Property("SrcIsInUse")]
        public Boolean SrcIsInUse
        {
            get { return m_SrcIsInUse; }
            set { m_SrcIsInUse = value; }
        }

        [Property("ScanType")]
        public String ScanType
        {
            get { return m_ScanType; }
            set { m_ScanType = value; }
        }

        /// <summary>
        /// Held as a string; SourceFilesInfo.FileScanStatus lists the states with [Description]
        /// texts, but nothing here restricts the value to them.
        /// </summary>
        [Property("ScanStatus")]
        public String ScanStatus
        {
            get { return m_ScanStatus; }
            set { m_ScanStatus = value; }
        }

        [Property("PercentCompleted")]
        public String PercentCompleted
        {
            get { return m_PercentCompleted; }
            set { m_PercentCompleted = value; }
        }

        [Property("StatusMessage")]
        public String StatusMessage
        {
            get { return m_StatusMessage; }
            set { m_StatusMessage = value; }
        }

        [Property("CaseID")]
        public String CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }

        [Property("SourceFileDBPath")]
        public String SourceFileDBPath
        {
            get { return m_strSourceDBPath; }
            set { m_strSourceDBPath = value; }
        }

        [Property("ItemCount")]
        public String ItemCount
        {
            get { return m_strItemCount; }
            set { m_strItemCount = value; }
        }

        [Property("DupItemCount")]
        public String DupItemCount
        {
            get { return m_strDupItemCount; }
            set { m_strDupItemCount = value; }
        }


        [Property("ScanStartTime")]
        public String ScanStartTime
        {
            get { return m_strScanStartTime; }
            set { m_strScanStartTime = value; }
        }

        [Property("ScanEndTime")]
        public String ScanEndTime
        {
            get { return m_strScanEndTime; }
            set { m_strScanEndTime = value; }
        }

        [Property("MD5Value")]
        public String MD5Value
        {
            get { return m_strMD5Value; }
            set { m_strMD5Value = value; }
        }

        [Property("UploadStatus")]
        public String UploadStatus
        {
            get { return m_strUploadStatus; }
            set { m_strUploadStatus = value; }
        }


        /// <summary>
        /// Counts start at "0" rather than an empty string, so a caller that parses ItemCount or
        /// DupItemCount before they are set gets zero instead of a FormatException.
        /// </summary>
        public SourceFilesValue()
        {
            m_SrcFileID = String.Empty;
            m_SrcFileName = String.Empty;
            m_ReaderName = String.Empty;
            m_FileSize = String.Empty;
            m_ReaderType = String.Empty;
            m_SrcIsInUse = false;
            m_ScanType = String.Empty;
            m_ScanStatus = String.Empty;
            m_PercentCompleted = String.Empty;
            m_StatusMessage = String.Empty;
            m_CaseID = String.Empty;
            m_strSourceDBPath = String.Empty;
            m_strStartTime = String.Empty;
            m_strEndTime = String.Empty;
            m_strItemCount = "0";
            m_strDupItemCount = "0";
            m_strScanStartTime = String.Empty;
            m_strScanEndTime = String.Empty;
            m_strMD5Value = String.Empty;
            m_strUploadStatus = String.Empty;
            m_strSrcFilePath = String.Empty;
        }
    }
}
