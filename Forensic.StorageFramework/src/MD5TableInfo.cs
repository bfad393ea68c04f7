/*
 * Lists the column names of a per-message table as constants: flags, mail header fields, paths,
 * reader references, review data and tags. Each constant carries a Custom attribute with a flag
 * and a .NET type. MD5ID, typed Int32, is the only one with the flag set; the rest are Boolean,
 * string, Double or DateTime. Code that builds column lists or queries can use these constants
 * instead of literal strings, so each column's spelling lives in one place.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class MD5TableInfo
    {
        [Custom(true, typeof(Int32))]
        public const String MD5ID = "MD5ID";
        [Custom(false, typeof(Boolean))]
        public const String IsBookmark = "IsBookmark";
        [Custom(false, typeof(Boolean))]
        public const String Select_All = "Select_All";
        /// <summary>
        /// Several constant names differ from their values: IsAttachment holds "IsAttach",
        /// IsDuplicate "IsDup", From "MailFrom", To "Recipient" and CompmailId "CompMailId". Search
        /// by value, not by constant name, when matching column strings.
        /// </summary>
        [Custom(false, typeof(Boolean))]
        public const String IsAttachment = "IsAttach";
        [Custom(false, typeof(Boolean))]
        public const String IsDuplicate = "IsDup";
        [Custom(false, typeof(Boolean))]
        public const String IsPrivilege = "IsPrivilege";
        [Custom(false, typeof(Boolean))]
        public const String IsCommitBook = "IsCommitBook";
        [Custom(false, typeof(Boolean))]
        public const String IsCommitPriv = "IsCommitPriv";
        [Custom(false, typeof(string))]
        public const string Subject = "Subject";
        [Custom(false, typeof(string))]
        public const string From = "MailFrom";
        [Custom(false, typeof(string))]
        public const string To = "Recipient";        
        [Custom(false, typeof(string))]
        public const string Sent = "Sent";
        [Custom(false, typeof(string))]
        public const string Received = "Received";
        /// <summary>
        /// Size is the only Double column.
        /// </summary>
        [Custom(false, typeof(Double))]
        public const string Size = "Size";
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";
        [Custom(false, typeof(string))]
        public const string Review_Status = "Review_Status";
        [Custom(false, typeof(string))]
        public const string Comments = "Comments";
        [Custom(false, typeof(string))]
        public const string CompmailId = "CompMailId";
        [Custom(false, typeof(string))]
        public const string FolderId = "FolderId";
        [Custom(false, typeof(string))]
        public const string ReaderID = "ReaderID";
        [Custom(false, typeof(Boolean))]
        public const string IsUnread = "IsUnread";
        [Custom(false, typeof(Boolean))]
        public const string IsDeleted = "IsDeleted";
        [Custom(false, typeof(string))]
        public const string Conv_Subject = "Conv_Subject";
        [Custom(false, typeof(string))]
        public const string FolderPath = "FolderPath";
        [Custom(false, typeof(string))]
        public const string FilePath = "FilePath";
        [Custom(false, typeof(string))]
        public const string ReaderMD5 = "ReaderMD5";
        /// <summary>
        /// ItemDate is the only column typed DateTime; Sent and Received are strings.
        /// </summary>
        [Custom(false, typeof(DateTime))]
        public const string ItemDate = "ItemDate";
        [Custom(false, typeof(string))]
        public const string TagList = "TagList";
        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";
        [Custom(false, typeof(string))]
        public const string CC = "CC";
        [Custom(false, typeof(string))]
        public const string BCC = "BCC";        
    }
}
