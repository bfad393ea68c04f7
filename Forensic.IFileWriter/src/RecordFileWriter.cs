using System;
using System.Collections.Generic;
using System.IO;
using Forensic.FileCommon;

namespace Forensic.IFileWriter
{
    /// <summary>
    /// What the CSV and PDF writers share: the records added since Initialize are kept, and
    /// Commit writes them, each with its column names and values, to one file.
    /// </summary>
    public abstract class RecordFileWriter : IFileWriter
    {
        #region Members

        private readonly Guid m_objWriterID = Guid.NewGuid();
        protected string m_strDestFilePath = string.Empty;
        protected readonly List<FileItems.Record> m_objRecords = new List<FileItems.Record>();

        public event ExportSuccess OnExportSuccess;
        public event ExportFailure OnExportFailure;
        public event ExportDriveFull OnExportDriveFull;
        public event ExportFileNameChanged onExportFileNameChanged;

        #endregion

        #region Events

        public void RaiseOnExportSuccess(ItemInfo p_Info)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_Info);
        }

        public void RaiseOnExportFailure(ItemInfo p_Info)
        {
            if (OnExportFailure != null)
                OnExportFailure(p_Info);
        }

        public void RaiseOnExportDriveFull()
        {
            if (OnExportDriveFull != null)
                OnExportDriveFull();
        }

        public void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo)
        {
            if (onExportFileNameChanged != null)
                onExportFileNameChanged(p_objEptFileInfo);
        }

        #endregion

        #region Public methods

        /// <summary> The file that Commit writes is the InitializeParams destination. </summary>
        public void Initialize(InitializeParams p_objInitializeParams)
        {
            m_strDestFilePath = p_objInitializeParams.m_strDestPath;
            m_objRecords.Clear();
        }

        /// <summary>
        /// Keeps the record for Commit. Without an Initialize, the file is the item's destination
        /// folder and file name.
        /// </summary>
        public bool AddItem(AddItemParams p_objParams)
        {
            if (p_objParams == null || p_objParams.objRecord == null)
                return false;
            if (string.IsNullOrEmpty(m_strDestFilePath))
                m_strDestFilePath = Path.Combine(p_objParams.DestinationFolderPath, p_objParams.DestinationFileNameWithoutExtension);
            m_objRecords.Add(p_objParams.objRecord);
            return true;
        }

        public bool AddItemList(AddItemParams[] p_objParams)
        {
            bool l_blAdded = true;
            foreach (AddItemParams l_objParams in p_objParams)
                l_blAdded &= AddItem(l_objParams);
            return l_blAdded;
        }

        public Guid GetWriterID()
        {
            return m_objWriterID;
        }

        /// <summary>
        /// Writes the kept records to the destination file; a path given here takes its place.
        /// The records are let go once they are written.
        /// </summary>
        public bool Commit(string FilePath)
        {
            ItemInfo l_objInfo = new ItemInfo();
            l_objInfo.FolderPath = string.IsNullOrEmpty(FilePath) ? m_strDestFilePath : FilePath;
            try
            {
                string l_strFolder = Path.GetDirectoryName(l_objInfo.FolderPath);
                if (!string.IsNullOrEmpty(l_strFolder))
                    Directory.CreateDirectory(l_strFolder);
                using (FileStream l_objStream = new FileStream(l_objInfo.FolderPath, FileMode.Create, FileAccess.Write))
                    Write(l_objStream);
                m_objRecords.Clear();
                RaiseOnExportSuccess(l_objInfo);
                return true;
            }
            catch (IOException)
            {
                RaiseOnExportFailure(l_objInfo);
                return false;
            }
        }

        public void Release()
        {
            m_objRecords.Clear();
        }

        #endregion

        /// <summary> The column names, from the first record that has columns. </summary>
        protected string[] ColumnNames()
        {
            foreach (FileItems.Record l_objRecord in m_objRecords)
                if (l_objRecord.m_ColumnList != null && l_objRecord.m_ColumnList.Length > 0)
                    return Array.ConvertAll(l_objRecord.m_ColumnList, c => c == null ? string.Empty : c.m_strColumnName);
            return new string[0];
        }

        /// <summary> A record's values, as many as there are column names. </summary>
        protected static string[] Values(FileItems.Record p_objRecord, int p_iCount)
        {
            string[] l_strValues = new string[p_iCount];
            for (int i = 0; i < p_iCount; i++)
                l_strValues[i] = (p_objRecord.m_ColumnList != null && i < p_objRecord.m_ColumnList.Length && p_objRecord.m_ColumnList[i] != null)
                    ? p_objRecord.m_ColumnList[i].m_strColumnValue ?? string.Empty : string.Empty;
            return l_strValues;
        }

        protected abstract void Write(Stream p_objStream);
    }
}
