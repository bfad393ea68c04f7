using System;

namespace Forensic.IFileWriter
{
    /// <summary>
    /// Identify the type of the item
    /// </summary>
    public enum ItemType { APPOINTMENT=1, CONTACT, JOURNAL, NOTE, STICKYNOTE, TASK, DISTRIBUTIONLIST, OTHERS };

    /// <summary>
    /// Contains information about a export item
    /// </summary>
    public class ItemInfo
    {
        #region ItemInfo Members

        /// <summary>
        /// String fields start as empty strings rather than null, so an unset item yields an empty
        /// value.
        /// </summary>
        private string m_ReaderID = string.Empty;

        /// <summary>
        /// ID of the Reader which raise the event for this item
        /// </summary>
        public string ReaderID
        {
            get { return m_ReaderID; }
            set { m_ReaderID = value; }
        }

        private string m_EmlPath = string.Empty;
        /// <summary>
        /// Name of the item without extension
        /// </summary>
        public string EmlPath
        {
            get { return m_EmlPath; }
            set { m_EmlPath = value; }
        }

        private string m_Subject = string.Empty;
        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }


        private string m_FolderPath = string.Empty;
        /// <summary>
        /// The Full path to the item in the mail store
        /// </summary>
        public string FolderPath
        {
            get { return m_FolderPath; }
            set { m_FolderPath = value; }
        }

        /// <summary>
        /// ItemType members are numbered from 1, so an unset Type holds 0, which matches no named
        /// member.
        /// </summary>
        private ItemType m_ItemType;
        /// <summary>
        /// Item Type that has been successfully acquired
        /// </summary>
        public ItemType Type
        {
            get { return m_ItemType; }
            set { m_ItemType = value; }
        }

        private string m_ErrorMsg = string.Empty;

        public string ErrorMsg
        {
            get { return m_ErrorMsg; }
            set { m_ErrorMsg = value; }
        }

        private string m_SavedFilePath = string.Empty;

        public string SavedFilePath
        {
            get { return m_SavedFilePath; }
            set { m_SavedFilePath = value; }
        }

        /// <summary>
        /// Together with SavedFilePath, this keeps both the intended and the actual path of an
        /// exported item.
        /// </summary>
        private string m_OriginalFilePath = string.Empty;

        public string OriginalFilePath
        {
            get { return m_OriginalFilePath; }
            set { m_OriginalFilePath = value; }
        }

        #endregion


        /// <summary>
        /// FileNameChanged starts false and stays false unless a writer sets it.
        /// </summary>
        private bool m_FileNameChanged;

        public bool FileNameChanged
        {
            get { return m_FileNameChanged; }
            set { m_FileNameChanged = value; }
        }
    }
}
