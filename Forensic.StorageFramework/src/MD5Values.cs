/*
 * Holds one mail row as text: sender, recipients, copies, dates, size, body text, review flags and
 * paths each sit in a string field, alongside an integer MD5ID. Each field is reached through a
 * property whose Property attribute carries a column name, which can differ from the property
 * name. The class is marked both Serializable and DataContract, and the DataMember marks sit on
 * the fields, not the properties, so serializers read and write the fields directly. The
 * constructor sets every string field to string.Empty; MD5ID stays 0 and has no setter.
 */
using System;
using System.Runtime.Serialization;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Generic class describes the property of All Table and Column for mailMD5
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MD5Values
    {
        /// <summary>
        /// DataContractSerializer names each member after the field it marks, so output carries
        /// names such as m_MD5ID and m_Subject. Renaming a field changes the serialized shape, and
        /// data written under the old name no longer fills it.
        /// </summary>
        [DataMember] internal int m_MD5ID;
        [DataMember] internal string m_Select_All;
        [DataMember] internal string m_IsBookmark;
        [DataMember] internal string m_IsAttachment;
        [DataMember] internal string m_IsDuplicate;
        [DataMember] internal string m_IsPrivilege;
        [DataMember] internal string m_IsCommitBook;
        [DataMember] internal string m_IsCommitPriv;
        [DataMember] internal string m_Subject;
        [DataMember] internal string m_From;
        [DataMember] internal string m_To;
        [DataMember] internal string m_Sent;
        [DataMember] internal string m_Received;
        [DataMember] internal string m_Size;
        [DataMember] internal string m_MD5Text;
        [DataMember] internal string m_Review_Status;
        [DataMember] internal string m_Comments;
        [DataMember] internal string m_CompmailId;
        [DataMember] internal string m_FolderId;
        [DataMember] internal string m_ReaderID;
        [DataMember] internal string m_IsUnread;
        [DataMember] internal string m_IsDeleted;
        [DataMember] internal string m_Conv_Subject;
        [DataMember] internal string m_Conv_Date;
        [DataMember] internal string m_FolderPath;
        [DataMember] internal string m_FilePath;
        [DataMember] internal string m_ReaderMD5;
        [DataMember] internal string m_ItemDate;
        [DataMember] internal string m_TagList;
        [DataMember] internal string m_CaseID;
        /// <summary>
        /// DataContractSerializer writes DataMember fields that have no Order value in alphabetical
        /// order of their names, so placing m_CC and m_BCC last here does not make them last in the
        /// output.
        /// </summary>
        [DataMember] internal string m_CC;
        [DataMember] internal string m_BCC;

        /// <summary>
        /// Internal and get-only, so its value arrives only through m_MD5ID: either written by code
        /// in the same assembly or filled during deserialization, since that field carries
        /// DataMember.
        /// </summary>
        [Property("MD5ID")]
        internal int MD5ID
        {
            get
            {
                return m_MD5ID;
            }
        }

        /// <summary>
        /// Like every string property here, the setter stores the value unchanged, so flag columns
        /// such as Select_All hold whatever text a caller passes.
        /// </summary>
        [Property("Select_All")]
        public string Select_All
        {
            get { return m_Select_All; }
            set { m_Select_All = value; }
        }
        /// <summary>
        /// Internal, unlike its neighbours, so code outside the assembly cannot use this property;
        /// the m_IsBookmark field is still serialized because it carries DataMember.
        /// </summary>
        [Property("IsBookmark")]
        internal string IsBookmark
        {
            get { return m_IsBookmark; }
            set { m_IsBookmark = value; }
        }
        [Property("IsAttach")]
        public string IsAttachment
        {
            get { return m_IsAttachment; }
            set { m_IsAttachment = value; }
        }
        [Property("IsDup")]
        public string IsDuplicate
        {
            get { return m_IsDuplicate; }
            set { m_IsDuplicate = value; }
        }
        [Property("IsPrivilege")]
        public string IsPrivilege
        {
            get { return m_IsPrivilege; }
            set { m_IsPrivilege = value; }
        }
        [Property("IsCommitBook")]
        public string IsCommitBookmark
        {
            get { return m_IsCommitBook; }
            set { m_IsCommitBook = value; }
        }
        [Property("IsCommitPriv")]
        public string IsCommitPrivilege
        {
            get { return m_IsCommitPriv; }
            set { m_IsCommitPriv = value; }
        }
        [Property("Subject")]
        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }
        /// <summary>
        /// The column names here are "MailFrom" for From and "Recipient" for To, so the attribute
        /// strings, not the property names, identify these columns.
        /// </summary>
        [Property("MailFrom")]
        public string From
        {
            get { return m_From; }
            set { m_From = value; }
        }
        [Property("Recipient")]
        public string To
        {
            get { return m_To; }
            set { m_To = value; }
        }
        /// <summary>
        /// Sent and Received are free text; the class neither parses dates nor checks that Received
        /// follows Sent.
        /// </summary>
        [Property("Sent")]
        public string Sent
        {
            get { return m_Sent; }
            set { m_Sent = value; }
        }
        [Property("Received")]
        public string Received
        {
            get { return m_Received; }
            set { m_Received = value; }
        }
        /// <summary>
        /// Stored as text with no numeric parsing, so "2048" and "2 KB" are both kept as given.
        /// </summary>
        [Property("Size")]
        public string Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
        [Property("MD5Text")]
        public string MD5Text
        {
            get { return m_MD5Text; }
            set { m_MD5Text = value; }
        }
        [Property("Review_Status")]
        public string Review_Status
        {
            get { return m_Review_Status; }
            set { m_Review_Status = value; }
        }
        [Property("Comments")]
        public string Comments
        {
            get { return m_Comments; }
            set { m_Comments = value; }
        }
        /// <summary>
        /// The column string is CompMailId while the backing field is spelled m_CompmailId; the
        /// field spelling is the one DataContractSerializer writes.
        /// </summary>
        [Property("CompMailId")]
        public string CompMailId
        {
            get { return m_CompmailId; }
            set { m_CompmailId = value; }
        }
        [Property("FolderId")]
        public string FolderId
        {
            get { return m_FolderId; }
            set { m_FolderId = value; }
        }
         [Property("ReaderID")]
        public string ReaderID
        {
            get { return m_ReaderID; }
            set { m_ReaderID = value; }
        }
         /// <summary>
         /// This class uses the column name "IsUnread", whereas MD5AppointmentValues ties its
         /// IsUnread property to "Unread".
         /// </summary>
         [Property("IsUnread")]
        public string IsUnread
        {
            get { return m_IsUnread; }
            set { m_IsUnread = value; }
        }
         [Property("IsDeleted")]
        public string IsDeleted
        {
            get { return m_IsDeleted; }
            set { m_IsDeleted = value; }
        }
        [Property("Conv_Subject")]
        public string Conv_Subject
        {
            get { return m_Conv_Subject; }
            set { m_Conv_Subject = value; }
        }
        [Property("FolderPath")]
        public string FolderPath
        {
            get { return m_FolderPath; }
            set { m_FolderPath = value; }
        }
        [Property("FilePath")]
        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }
        [Property("ReaderMD5")]
        public string ReaderMD5
        {
            get { return m_ReaderMD5; }
            set { m_ReaderMD5 = value; }
        }
        [Property("ItemDate")]
        public string ItemDate
        {
            get { return m_ItemDate; }
            set { m_ItemDate = value; }
        }
        [Property("TagList")]
        public string TagList
        {
            get { return m_TagList; }
            set { m_TagList = value; }
        }
        [Property("CaseID")]
        public string CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }
        [Property("CC")]
        public string CC
        {
            get { return m_CC; }
            set { m_CC = value; }
        }
        [Property("BCC")]
        public string BCC
        {
            get { return m_BCC; }
            set { m_BCC = value; }
        }
        /// <summary>
        ///  Initializes a new instance of the MD5Values
        /// </summary>
        public MD5Values()
        {
            // These assignments run only for new MD5Values(). DataContractSerializer and the
            // formatter used for Serializable types create the object without calling a
            // constructor, so a string field absent from the incoming data stays null, not empty,
            // after deserialization.
            m_Select_All = string.Empty;
            m_IsBookmark = string.Empty;
            m_IsAttachment = string.Empty;
            m_IsDuplicate = string.Empty;
            m_IsPrivilege = string.Empty;
            m_IsCommitBook = string.Empty;
            m_IsCommitPriv = string.Empty;
            m_Subject = string.Empty;
            m_From = string.Empty;
            m_To = string.Empty;
            m_Sent = string.Empty;
            m_Received = string.Empty;
            m_Size = string.Empty;
            m_MD5Text = string.Empty;
            m_Review_Status = string.Empty;
            m_Comments = string.Empty;
            m_CompmailId = string.Empty;
            m_FolderId = string.Empty;
            m_ReaderID = string.Empty;
            m_IsUnread = string.Empty;
            m_IsDeleted = string.Empty;
            m_Conv_Subject = string.Empty;
            m_Conv_Date = string.Empty;
            m_FolderPath = string.Empty;
            m_FilePath = string.Empty;
            m_ReaderMD5 = string.Empty;
            m_ItemDate = string.Empty;
            m_TagList = string.Empty;
            m_CaseID = string.Empty;
            m_CC = string.Empty;
            m_BCC = string.Empty;
        }

    }

}
