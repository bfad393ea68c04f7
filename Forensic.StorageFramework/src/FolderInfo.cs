/*
 * Column-name constants for a folder table, each tagged with CustomAttribute for its key flag and
 * type. ID is the single key and is declared int.
 */
namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// FolderInfo Table defination.
    /// </summary>
    public class FolderInfo
    {
        [Custom(true, typeof(int))]
        public const string ID = "ID";
        [Custom(false, typeof(string))]
        public const string MailBoxUniqueId = "MailBoxUniqueId";
        [Custom(false, typeof(string))]
        public const string MailboxName = "MailboxName";
        [Custom(false, typeof(string))]
        public const string FolderName = "FolderName";
        /// <summary>
        /// ParentFolderID is declared string, even though the key ID is declared int.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ParentFolderID = "ParentFolderID";
        [Custom(false, typeof(string))]
        public const string FolderPath = "FolderPath";
        /// <summary>
        /// FolderType is the only non-key column declared int; every other non-key column is
        /// string.
        /// </summary>
        [Custom(false, typeof(int))]
        public const string FolderType = "FolderType";
        [Custom(false, typeof(string))]
        public const string FolderId = "FolderId";
        [Custom(false, typeof(string))]
        public const string MailBoxId = "MailBoxId";
        [Custom(false, typeof(string))]
        public const string ReaderId = "ReaderId";
        [Custom(false, typeof(string))]
        public const string UniqueFolderId = "UniqueFolderId";
        /// <summary>
        /// ItemCount is declared string, not a numeric type.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string ItemCount = "ItemCount";
    }
}
