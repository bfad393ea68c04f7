/*
 * Holds one attachment row in memory as plain fields behind properties, each tagged with a
 * Property attribute whose string is the column name from AttachmentInfo. Every column except
 * AttachId is kept as text, including those AttachmentInfo types as Boolean or Double, so callers
 * convert values themselves. AttachId has only an internal getter, so code outside the assembly
 * can neither read nor set the key, and it stays 0 unless m_AttachId is written. The constructor
 * fills every text field with an empty string.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class AttachmentValue
    {
        /// <summary>
        /// This is the primary key
        /// AttachId
        /// </summary>
        internal System.Int32 m_AttachId;
        /// <summary>
        /// There is no setter, so code in the same assembly assigns the key by writing the internal
        /// m_AttachId field directly.
        /// </summary>
        [Property("AttachId")]
        internal System.Int32 AttachId
        {
            get { return this.m_AttachId; }
        }

        /// <summary>
        /// Select_All
        /// </summary>
        internal System.String m_Select_All;
        /// <summary>
        /// AttachmentInfo declares this column Boolean, yet the value is held as a string. Callers
        /// must parse it, and an empty string means nothing has been assigned.
        /// </summary>
        [Property("Select_All")]
        public System.String Select_All
        {
            get { return m_Select_All; }
            set { m_Select_All = value; }
        }

        /// <summary>
        /// IsBookmark
        /// </summary>
        internal System.String m_IsBookmark;
        /// <summary>
        /// This is also Boolean in AttachmentInfo but held here as text, like Select_All.
        /// </summary>
        [Property("IsBookmark")]
        public System.String IsBookmark
        {
            get { return this.m_IsBookmark; }
            set { this.m_IsBookmark = value; }
        }

        /// <summary>
        /// IsCommit
        /// </summary>
        internal System.String m_IsCommit;
        [Property("IsCommit")]
        public System.String IsCommit
        {
            get { return this.m_IsCommit; }
            set { this.m_IsCommit = value; }
        }

        /// <summary>
        /// AttachName
        /// </summary>
        internal System.String m_AttachName;
        /// <summary>
        /// The attribute uses the column string "FileName", which is the value of
        /// AttachmentInfo.AttachName. Property, field and column names all differ here, so match on
        /// the string when adding or renaming.
        /// </summary>
        [Property("FileName")]
        public System.String AttachmentName
        {
            get { return this.m_AttachName; }
            set { this.m_AttachName = value; }
        }

        /// <summary>
        /// MailSubject
        /// </summary>
        internal System.String m_MailSubject;
        /// <summary>
        /// This maps to "MailSubject" even though the property is named Subject.
        /// </summary>
        [Property("MailSubject")]
        public System.String Subject
        {
            get { return this.m_MailSubject; }
            set { this.m_MailSubject = value; }
        }

        /// <summary>
        /// Date_Time
        /// </summary>
        internal System.String m_Date_Time;
        /// <summary>
        /// The column string is "DateTime", the value of AttachmentInfo.Date_Time. The time is kept
        /// as free text, and no format is enforced here.
        /// </summary>
        [Property("DateTime")]
        public System.String Date_Time
        {
            get { return this.m_Date_Time; }
            set { this.m_Date_Time = value; }
        }

        /// <summary>
        /// SourceFilePath
        /// </summary>
        internal System.String m_SourceFilePath;
        [Property("SourceFilePath")]
        public System.String SourceFilePath
        {
            get { return this.m_SourceFilePath; }
            set { this.m_SourceFilePath = value; }
        }

        /// <summary>
        /// AttachSize
        /// </summary>
        internal System.String m_AttachSize;
        /// <summary>
        /// AttachmentInfo types this column as Double, but the size is held as text. For example, a
        /// size of 2048.5 is stored as the string "2048.5" and must be parsed before comparing
        /// numerically.
        /// </summary>
        [Property("AttachSize")]
        public System.String Size
        {
            get { return this.m_AttachSize; }
            set { this.m_AttachSize = value; }
        }

        /// <summary>
        /// Review_Status
        /// </summary>
        internal System.String m_Review_Status;
        /// <summary>
        /// This column and the next three carry an "_Attach" suffix in their column strings that
        /// the property names lack, so use the exact string when mapping.
        /// </summary>
        [Property("Review_Status_Attach")]
        public System.String Review_Status
        {
            get { return this.m_Review_Status; }
            set { this.m_Review_Status = value; }
        }

        /// <summary>
        /// Comments
        /// </summary>
        internal System.String m_Comments;
        [Property("Comments_Attach")]
        public System.String Comments
        {
            get { return this.m_Comments; }
            set { this.m_Comments = value; }
        }

        /// <summary>
        /// Importance
        /// </summary>
        internal System.String m_Importance;
        [Property("Importance_Attach")]
        public System.String Importance
        {
            get { return this.m_Importance; }
            set { this.m_Importance = value; }
        }

        /// <summary>
        /// CompMailId
        /// </summary>
        internal System.String m_CompMailId;
        [Property("CompMailId_Attach")]
        public System.String CompMailId
        {
            get { return this.m_CompMailId; }
            set { this.m_CompMailId = value; }
        }

        /// <summary>
        /// CompAttachId
        /// </summary>
        internal System.String m_CompAttachId;
        /// <summary>
        /// This column has no suffix, and its column string equals its name.
        /// </summary>
        [Property("CompAttachId")]
        public System.String CompAttachId
        {
            get { return this.m_CompAttachId; }
            set { this.m_CompAttachId = value; }
        }

        /// <summary>
        /// Extension
        /// </summary>
        internal System.String m_Extension;
        [Property("Extension")]
        public System.String Extension
        {
            get { return this.m_Extension; }
            set { this.m_Extension = value; }
        }

        /// <summary>
        /// Category
        /// </summary>
        internal System.String m_Category;
        [Property("Category")]
        public System.String Category
        {
            get { return this.m_Category; }
            set { this.m_Category = value; }
        }

        /// <summary>
        /// ReaderID
        /// </summary>
        internal System.String m_ReaderID;
        [Property("ReaderID")]
        public System.String ReaderID
        {
            get { return this.m_ReaderID; }
            set { this.m_ReaderID = value; }
        }

        /// <summary>
        /// EmbeddedAttach
        /// </summary>
        internal System.String m_EmbeddedAttach;
        /// <summary>
        /// EmbeddedAttach and IsIndexed are Boolean in AttachmentInfo but are held as text like the
        /// other flags.
        /// </summary>
        [Property("EmbeddedAttach")]
        public System.String EmbeddedAttach
        {
            get { return this.m_EmbeddedAttach; }
            set { this.m_EmbeddedAttach = value; }
        }

        /// <summary>
        /// IsIndexed
        /// </summary>
        internal System.String m_IsIndexed;
        [Property("IsIndexed")]
        public System.String IsIndexed
        {
            get { return this.m_IsIndexed; }
            set { this.m_IsIndexed = value; }
        }

        /// <summary>
        /// AttachmentPath
        /// </summary>
        internal System.String m_AttachmentPath;
        [Property("AttachmentPath")]
        public System.String AttachmentPath
        {
            get { return this.m_AttachmentPath; }
            set { this.m_AttachmentPath = value; }
        }

        /// <summary>
        /// ReaderMD5
        /// </summary>
        internal System.String m_ReaderMD5;
        /// <summary>
        /// ReaderMD5 and CaseID are plain text columns, and no hash format or case lookup is
        /// checked here.
        /// </summary>
        [Property("ReaderMD5")]
        public System.String ReaderMD5
        {
            get { return this.m_ReaderMD5; }
            set { this.m_ReaderMD5 = value; }
        }

        /// <summary>
        /// CaseID
        /// </summary>
        internal System.String m_CaseID;
        [Property("CaseID")]
        public System.String CaseID
        {
            get { return this.m_CaseID; }
            set { this.m_CaseID = value; }
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AttachmentValue()
        {
            // Zero is the default key and nothing here assigns a distinct id, so two new instances
            // share it until one is set.
            this.m_AttachId = 0;

            // Empty strings rather than null let callers concatenate or compare any text column of
            // a fresh instance without a null check.
            this.m_Select_All = String.Empty;
            this.m_IsBookmark = String.Empty;
            this.m_IsCommit = String.Empty;
            this.m_AttachName = String.Empty;
            this.m_MailSubject = String.Empty;
            this.m_Date_Time = String.Empty;
            this.m_SourceFilePath = String.Empty;
            this.m_AttachSize = String.Empty;
            this.m_Review_Status = String.Empty;
            this.m_Comments =String.Empty;
            this.m_Importance = String.Empty;
            this.m_CompMailId = String.Empty;
            this.m_CompAttachId = String.Empty;
            this.m_Extension = String.Empty;
            this.m_Category = String.Empty;
            this.m_ReaderID = String.Empty;
            this.m_EmbeddedAttach = String.Empty;
            this.m_IsIndexed = String.Empty;
            this.m_AttachmentPath = String.Empty;
            this.m_ReaderMD5 = String.Empty;
            this.m_CaseID = String.Empty;
        }
    }
}
