/*
 * Names the mail table's three columns; Mail_ID, a String, is the only flagged one, and
 * Mail_Object is typed object.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class MailInfo      
    {
        [Custom(true, typeof(String))]
        public const String Mail_ID = "Mail_ID";
        [Custom(false, typeof(object))]
        public const String Mail_Object = "Mail_Object";
        [Custom(false, typeof(String))]
        public const String TagList = "TagList";       
    }
}
