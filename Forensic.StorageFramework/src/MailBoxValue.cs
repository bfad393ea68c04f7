/*
 * Holds one mailbox row, with each property tagged by the matching MailBoxInfo column string. The
 * constructor gives every string field String.Empty and IsPublicStore false. m_MailBoxID stays 0
 * and is read-only through its internal property.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class MailBoxValue      
    {
        /// <summary>
        /// Int32 field for the "ID" column; it differs from the String m_MailBoxId below only by
        /// letter case, so the two are easy to mix up.
        /// </summary>
        internal Int32 m_MailBoxID;
        internal String m_MailboxName;
        internal Boolean m_IsPublicStore;
        internal String m_MailBoxId;
        internal String m_ReaderId;
        internal String m_UniQueMailBoxId;
        internal String m_ItemCount;
        [Property("ID")]
        internal Int32 MailBoxID
        {
            get { return m_MailBoxID; }            
        }
        [Property("MailboxName")]
        public String MailboxName
        {
            get { return m_MailboxName; }            
            set { m_MailboxName = value; }
        }
        [Property("IsPublicStore")]
        public Boolean IsPublicStore
        {
            get { return m_IsPublicStore; }            
            set { m_IsPublicStore = value; }
        }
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
        /// <summary>
        /// The property name is spelled UniQueMailBoxId, but its tag is "UniqueMailBoxId", the
        /// value of the MailBoxInfo constant.
        /// </summary>
        [Property("UniqueMailBoxId")]
        public String UniQueMailBoxId
        {
            get { return m_UniQueMailBoxId; }
            set { m_UniQueMailBoxId = value; }
        }
        [Property("ItemCount")]
        public String ItemCount
        {
            get { return m_ItemCount; }
            set { m_ItemCount = value; }
        }

        public MailBoxValue()
        {
            m_MailboxName = String.Empty;
            m_IsPublicStore = false;
            m_MailBoxId = String.Empty;
            m_ReaderId = String.Empty;
            m_UniQueMailBoxId = String.Empty;
            m_ItemCount = String.Empty;
        }
    }
}
