/*
 * Names the mailbox table's columns as constants with Custom attributes; ID, typed Int32, is the
 * only flagged one, and MailBoxValue tags its properties with these same strings.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class MailBoxInfo      
    {
        [Custom(true, typeof(Int32))]
        public const String ID = "ID";
        [Custom(false, typeof(String))]
        public const String MailboxName = "MailboxName";
        [Custom(false, typeof(Boolean))]
        public const String IsPublicStore = "IsPublicStore";
        [Custom(false, typeof(String))]
        public const string MailBoxId = "MailBoxId";
        [Custom(false, typeof(String))]
        public const string ReaderId = "ReaderId";
        [Custom(false, typeof(String))]
        public const string UniqueMailBoxId = "UniqueMailBoxId";
        /// <summary>
        /// Typed String, so item counts are text in this table.
        /// </summary>
        [Custom(false, typeof(String))]
        public const string ItemCount = "ItemCount";
        
    }
}
