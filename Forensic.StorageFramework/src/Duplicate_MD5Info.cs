/*
 * Column names for a duplicate-tracking table of mail items, each tagged with its key flag and
 * declared type. MD5ID is the only key column and is declared int. ISATTACHMENT and IsDuplicate
 * are declared bool, and the rest are string.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class Duplicate_MD5Info
    {
        [Custom(true, typeof(int))]
        public const string MD5ID = "MD5ID";
        [Custom(false, typeof(bool))]
        public const string ISATTACHMENT = "IsAttach";
        [Custom(false, typeof(string))]
        public const string SUBJECT = "Subject";
        /// <summary>
        /// Some constant names differ from the stored column names: FROM is "MailFrom", TO is
        /// "Recipient", MailId is "CompMailId" and IsDuplicate is "IsDup". Duplicate_MD5Values uses
        /// the stored strings.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string FROM = "MailFrom";
        [Custom(false, typeof(string))]
        public const string TO = "Recipient";
        [Custom(false, typeof(string))]
        public const string SENT = "Sent";
        [Custom(false, typeof(string))]
        public const string RECEIVED = "Received";
        [Custom(false, typeof(string))]
        public const string SIZE = "Size";
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";
        [Custom(false, typeof(string))]
        public const string MailId = "CompMailId";
        [Custom(false, typeof(string))]
        public const string FolderId = "FolderId";
        [Custom(false, typeof(string))]
        public const string FilePath = "FilePath";
        [Custom(false, typeof(string))]
        public const string ReaderMD5 = "ReaderMD5";
        [Custom(false, typeof(string))]
        public const string Parent = "Parent";
        [Custom(false, typeof(bool))]
        public const string IsDuplicate = "IsDup";
    }
}
