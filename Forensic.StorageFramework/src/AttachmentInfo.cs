using System;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Each constant holds a column name as stored, which need not match the constant's own name:
    /// AttachName maps to "FileName", Date_Time to "DateTime", and Review_Status, Comments,
    /// Importance and CompMailId carry an "_Attach" suffix. The Custom attribute marks the primary
    /// key with true and gives the column's value type. Renaming a string changes the column being
    /// addressed, and the matching Property names in AttachmentValue must change with it.
    /// </summary>
    public class AttachmentInfo
    {
        /// <summary>
        /// This is the primary key, 
        /// Name  : AttachId
        /// Type  : Integer
        /// Size  : -
        /// </summary>
        [Custom(true, typeof(System.Int32))]
        public const string AttachId = "AttachId";

        /// <summary>
        /// Name  : IsBookmark
        /// Type  : Boolean
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Boolean))]
        public const string IsBookmark = "IsBookmark";

        /// <summary>
        /// Name  : IsCommit
        /// Type  : Boolean
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Boolean))]
        public const string IsCommit = "IsCommit";

        /// <summary>
        /// Name  : Select_All
        /// Type  : Boolean
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Boolean))]
        public const string Select_All = "Select_All";

        /// <summary>
        /// Name  : AttachName
        /// Type  : String
        /// Size  : 1024
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string AttachName = "FileName";

        /// <summary>
        /// Name  : MailSubject
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string MailSubject = "MailSubject";

        /// <summary>
        /// Name  : Date_Time
        /// Type  : String
        /// Size  : 200
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Date_Time = "DateTime";

        /// <summary>
        /// Name  : SourceFilePath
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string SourceFilePath = "SourceFilePath";

        /// <summary>
        /// Name  : AttachSize
        /// Type  : Double
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Double))]
        public const string AttachSize = "AttachSize";

        /// <summary>
        /// Name  : Review_Status
        /// Type  : String
        /// Size  : 200
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Review_Status = "Review_Status_Attach";

        /// <summary>
        /// Name  : Comments
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Comments = "Comments_Attach";

        /// <summary>
        /// Name  : Importance
        /// Type  : String
        /// Size  : 200
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Importance = "Importance_Attach";

        /// <summary>
        /// Name  : CompMailId
        /// Type  : String
        /// Size  : 200
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CompMailId = "CompMailId_Attach";

        /// <summary>
        /// Name  : CompAttachId
        /// Type  : String
        /// Size  : 200
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CompAttachId = "CompAttachId";

        /// <summary>
        /// Name  : Extension
        /// Type  : String
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Extension = "Extension";

        /// <summary>
        /// Name  : Category
        /// Type  : String
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Category = "Category";

        /// <summary>
        /// Name  : ReaderID
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string ReaderID = "ReaderID";

        /// <summary>
        /// Name  : EmbeddedAttach
        /// Type  : Boolean
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Boolean))]
        public const string EmbeddedAttach = "EmbeddedAttach";

        /// <summary>
        /// Name  : IsIndexed
        /// Type  : Boolean
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Boolean))]
        public const string IsIndexed = "IsIndexed";

        /// <summary>
        /// Name  : AttachmentPath
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string AttachmentPath = "AttachmentPath";

        /// <summary>
        /// Name  : ReaderMD5
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string ReaderMD5 = "ReaderMD5";

        /// <summary>
        /// Name  : CaseID
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CaseID = "CaseID";
    }
}
