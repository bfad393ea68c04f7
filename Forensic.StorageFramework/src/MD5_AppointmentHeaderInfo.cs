using System;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Represents the database table for MD5_Appointment
    ///</summary>
    public class MD5_AppointmentHeaderInfo
    {
        /// <summary>
        ///Gets the MD5ID
        ///</summary>
        [Custom(true, typeof(int))]
        public const string MD5ID = "MD5ID";
        /// <summary>
        ///Gets the IsBookmark
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsBookmark = "IsBookmark";
        /// <summary>
        ///Gets the Select_All
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string Select_All = "Select_All";
        /// <summary>
        ///Gets the IsAttach
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsAttachment = "IsAttach";
        /// <summary>
        ///Gets the IsDup
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsDuplicate = "IsDup";
        /// <summary>
        ///Gets the IsPrivilege
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsPrivilege = "IsPrivilege";
        /// <summary>
        ///Gets the IsCommitBook
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsCommitBook = "IsCommitBook";
        /// <summary>
        ///Gets the IsCommitPriv
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsCommitPriv = "IsCommitPriv";
        /// <summary>
        ///Gets the Subject
        ///</summary>
        [Custom(false, typeof(string))]
        public const string Subject = "Subject";
        /// <summary>
        ///Gets the Location
        ///</summary>
        [Custom(false, typeof(string))]
        public const string Location = "Location";
        /// <summary>
        ///Gets the Start
        ///</summary>
        [Custom(false, typeof(string))]
        public const string Start = "Start";
        /// <summary>
        ///Gets the End
        ///</summary>
        [Custom(false, typeof(string))]
        public const string End = "End";
        /// <summary>
        ///Gets the Recurrence
        ///</summary>
        [Custom(false, typeof(string))]
        public const string Recurrence = "Recurrence";
        /// <summary>
        ///Gets the Size
        ///</summary>
        [Custom(false, typeof(double))]
        public const string Size = "Size";
        /// <summary>
        ///Gets the Unread
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string Unread = "Unread";
        /// <summary>
        ///Gets the IsDeleted
        ///</summary>
        [Custom(false, typeof(bool))]
        public const string IsDeleted = "IsDeleted";
        /// <summary>
        ///Gets the MD5Text
        ///</summary>
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";
        /// <summary>
        ///Gets the Review_Status
        ///</summary>
        [Custom(false, typeof(string))]
        public const string Review_Status = "Review_Status";
        /// <summary>
        ///Gets the Comments
        ///</summary>
        [Custom(false, typeof(string))]
        public const string Comments = "Comments";
        /// <summary>
        ///Gets the CompAppontmentId
        ///</summary>
        [Custom(false, typeof(string))]
        public const string CompAppontmentId = "CompAppontmentId";
        /// <summary>
        ///Gets the FolderId
        ///</summary>
        [Custom(false, typeof(string))]
        public const string FolderId = "FolderId";
        /// <summary>
        ///Gets the ReaderID
        ///</summary>
        [Custom(false, typeof(string))]
        public const string ReaderID = "ReaderID";

        /// <summary>
        ///Gets the FolderPath
        ///</summary>
        [Custom(false, typeof(string))]
        public const string FolderPath = "FolderPath";
        /// <summary>
        ///Gets the FilePath
        ///</summary>
        [Custom(false, typeof(string))]
        public const string FilePath = "FilePath";
        /// <summary>
        ///Gets the ReaderMD5
        ///</summary>
        [Custom(false, typeof(string))]
        public const string ReaderMD5 = "ReaderMD5";
        /// <summary>
        ///Gets the Itemdate
        ///</summary>
        [Custom(false, typeof(DateTime))]
        public const string ItemDate = "ItemDate";
        /// <summary>
        ///Gets the TagList
        ///</summary>
        [Custom(false, typeof(string))]
        public const string TagList = "TagList";
        /// <summary>
        ///Gets the CaseID
        ///</summary>
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";
    }
}
