/*
 * Holds one folder row as plain fields behind properties, each tagged with a Property attribute
 * naming its column. The fields are internal, so code in the same assembly can fill them directly,
 * including m_ID, which has no setter through its property. The constructor starts every string
 * field at String.Empty and FolderType at 0, so a fresh instance holds no null strings. m_ID keeps
 * its default of 0 until something assigns it.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class FolderValue
    {
        /// <summary>
        /// Backs the read-only MailBoxID property below; nothing in this class writes it, so it
        /// stays 0 unless assembly code sets the field.
        /// </summary>
        internal Int32 m_ID;
        internal String m_MailboxUniqId;
        internal String m_MailboxName;
        internal String m_FolderName;
        internal String m_ParentFolderID;
        internal String m_FolderPath;
        internal Int32 m_FolderType;
        internal String m_FolderId;
        internal String m_MailBoxId;
        internal String m_ReaderId;
        internal String m_UniqueFolderId;
        /// <summary>
        /// The count is kept as text, not a number, and starts as String.Empty.
        /// </summary>
        internal String m_ItemCount;

        /// <summary>
        /// Tagged "ID" but exposed under the name MailBoxID; being internal and get-only, it can't
        /// be reached outside the assembly or set through the property.
        /// </summary>
        [Property("ID")]
        internal Int32 MailBoxID
        {
            get { return m_ID; }            
        }

        [Property("MailBoxUniqueId")]
        public String MailboxUniqId
        {
            get { return m_MailboxUniqId; }
            set { m_MailboxUniqId = value; }
        }

        [Property("MailboxName")]
        public String MailboxName
        {
            get { return m_MailboxName; }
            set { m_MailboxName = value; }
        }

        [Property("FolderName")]
        public String FolderName
        {
            get { return m_FolderName; }
            set { m_FolderName = value; }
        }

        [Property("ParentFolderID")]
        public String ParentFolderID
        {
            get { return m_ParentFolderID; }
            set { m_ParentFolderID = value; }
        }

        [Property("FolderPath")]
        public String FolderPath
        {
            get { return m_FolderPath; }
            set { m_FolderPath = value; }
        }

        [Property("FolderType")]
        public Int32 FolderType
        {
            get { return m_FolderType; }
            set { m_FolderType = value; }
        }
        [Property("FolderId")]
        public String FolderId
        {
            get { return m_FolderId; }
            set { m_FolderId = value; }
        }
        /// <summary>
        /// Distinct from the internal Int32 MailBoxID above; C# tells the two apart only by letter
        /// case.
        /// </summary>
        [Property("MailBoxId")]
        public String MailBoxId
        {
            get { return m_MailBoxId; }
            set { m_MailBoxId = value; }
        }
        [Property("ReaderId")]
        public String ReaderId
        {
            get { return m_ReaderId; }
            set { m_ReaderId = value; }
        }
        [Property("UniqueFolderId")]
        public String UniqueFolderId
        {
            get { return m_UniqueFolderId; }
            set { m_UniqueFolderId = value; }
        }
        [Property("ItemCount")]
        public String ItemCount
        {
            get { return m_ItemCount; }
            set { m_ItemCount = value; }
        }

        public FolderValue()
        {
            m_MailboxUniqId = String.Empty;
            m_MailboxName = String.Empty;
            m_FolderName = String.Empty;
            m_ParentFolderID = String.Empty;
            m_FolderPath = String.Empty;
            m_FolderType = 0;
            m_FolderId = String.Empty;
            m_MailBoxId = String.Empty;
            m_ReaderId = String.Empty;
            m_UniqueFolderId = String.Empty;
            m_ItemCount = String.Empty;
        }
    }
}
