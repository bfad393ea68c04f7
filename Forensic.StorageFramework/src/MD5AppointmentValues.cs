/*
 * Holds one appointment row as text: every column value sits in a string field, except the integer
 * MD5ID, and each field is reached through a property whose Property attribute carries a column
 * name. Those names match, one for one, the 28 constants in MD5_AppointmentHeaderInfo, which also
 * tags each column with a type. The constructor sets every string field to string.Empty, so a new
 * instance reads as blanks, not nulls, until callers assign values. MD5ID has no setter and is
 * filled only by code in the same assembly writing m_MD5ID.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Generic class represents the property of All Table and Column for MD5_Appointment
    /// </summary>
    public class MD5AppointmentValues
    {
        /// <summary>
        /// Stays 0 after construction, since the constructor leaves it alone; its column is the
        /// only one MD5_AppointmentHeaderInfo tags with true, paired with typeof(int).
        /// </summary>
        internal int m_MD5ID;
        internal string m_Select_All;
        internal string m_IsBookmark;
        internal string m_IsAttachment;
        internal string m_IsDuplicate;
        internal string m_IsPrivilege;
        internal string m_IsCommitBook;
        internal string m_IsCommitPriv;
        internal string m_Subject;
        internal string m_Location;
        internal string m_Start;
        internal string m_End;
        internal string m_Recurrence;
        internal string m_MD5Text;
        internal string m_Sent;
        internal string m_SentOn;
        internal string m_Unread;
        internal string m_Size;
        internal string m_Comments;
        internal string m_Review_Status;
        internal string m_CompAppointmentId;
        internal string m_FolderId;
        internal string m_ReaderID;
        internal string m_IsUnread;
        internal string m_IsDeleted;
        internal string m_Conv_Date;
        internal string m_FolderPath;
        internal string m_FilePath;
        internal string m_ReaderMD5;
        internal string m_ItemDate;
        internal string m_TagList;
        internal string m_CaseID;

        /// <summary>
        /// Internal and get-only: code outside the assembly can neither read nor set the
        /// identifier, and inside it the value changes only through m_MD5ID.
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
        /// Each attribute string below is the exact text of a constant in
        /// MD5_AppointmentHeaderInfo, and it may differ from the property name: IsAttachment is
        /// tied to "IsAttach", IsDuplicate to "IsDup" and IsCommitBookmark to "IsCommitBook".
        /// Editing one side without the other breaks that match.
        /// </summary>
        [Property("Select_All")]
        public string Select_All
        {
            get { return m_Select_All; }
            set { m_Select_All = value; }
        }
        /// <summary>
        /// Internal, unlike the properties around it, so only code in the same assembly can read or
        /// set the bookmark flag through this class.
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
        [Property("Location")]
        public string Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        [Property("Start")]
        public string Start
        {
            get { return m_Start; }
            set { m_Start = value; }
        }
        [Property("End")]
        public string End
        {
            get { return m_End; }
            set { m_End = value; }
        }
        [Property("Recurrence")]
        public string Recurrence
        {
            get { return m_Recurrence; }
            set { m_Recurrence = value; }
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
        /// The column string keeps the spelling CompAppontmentId, the same text as the constant of
        /// that name in MD5_AppointmentHeaderInfo, while the property and field are spelled
        /// CompAppointmentId.
        /// </summary>
        [Property("CompAppontmentId")]
        public string CompAppointmentId
        {
            get { return m_CompAppointmentId; }
            set { m_CompAppointmentId = value; }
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
        /// Tied to the column "Unread" and backed by m_IsUnread, not by the field m_Unread.
        /// </summary>
        [Property("Unread")]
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
       /// <summary>
       /// Held as text, though MD5_AppointmentHeaderInfo tags the Size column with typeof(double).
       /// This class does no number conversion, so any string, such as "12.5" or "", is stored as
       /// given.
       /// </summary>
       [Property("Size")]
        public string Size
        {
            set { m_Size = value; }
            get { return m_Size; }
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
        /// <summary>
        /// Also plain text, though MD5_AppointmentHeaderInfo tags ItemDate with typeof(DateTime);
        /// no date parsing or format check happens here.
        /// </summary>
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
        /// <summary>
        ///  Initializes a new instance of the MD5AppointmentValues
        /// </summary>
        public MD5AppointmentValues()
        {
            // Blanks every string field so that a property read on a fresh object returns ""
            // rather than null. A caller can still assign null through any setter, since none of
            // them checks the value.
            m_Select_All = string.Empty;
            m_IsBookmark = string.Empty;
            m_IsAttachment = string.Empty;
            m_IsDuplicate = string.Empty;
            m_IsPrivilege = string.Empty;
            m_IsCommitBook = string.Empty;
            m_IsCommitPriv = string.Empty;
            m_Subject = string.Empty;
            m_Location = string.Empty;
            m_Start = string.Empty;
            m_End = string.Empty;
            m_Recurrence = string.Empty;
            m_MD5Text = string.Empty;
            m_Sent = string.Empty;
            m_SentOn = string.Empty;
            m_Unread = string.Empty;
            m_Size = String.Empty;
            m_Comments = string.Empty;
            m_Review_Status = string.Empty;
            m_CompAppointmentId = string.Empty;
            m_FolderId = string.Empty;
            m_ReaderID = string.Empty;
            m_IsUnread = string.Empty;
            m_IsDeleted = string.Empty;
            m_Conv_Date = string.Empty;
            m_FolderPath = string.Empty;
            m_FilePath = string.Empty;
            m_ReaderMD5 = string.Empty;
            m_ItemDate = string.Empty;
            m_TagList = string.Empty;
            m_CaseID = string.Empty;
        }
    }
}
