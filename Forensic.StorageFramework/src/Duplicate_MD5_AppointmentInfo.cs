/*
 * Column names for an appointment variant of the duplicate table, tagged with key flag and type as
 * in Duplicate_MD5Info. It shares IsAttach, Subject, Sent, Size and the bookkeeping columns MD5ID,
 * MD5Text, FolderId, FilePath, ReaderMD5, Parent and IsDup. In place of MailFrom, Recipient and
 * Received it has Location, Start, End and Recurrence.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class Duplicate_MD5_AppointmentInfo
    {
        /// <summary>
        /// MD5ID is the only key column. IsAttach and IsDup are declared bool, and every other
        /// column is string.
        /// </summary>
        [Custom(true, typeof(int))]
        public const string MD5ID = "MD5ID";
        [Custom(false, typeof(bool))]
        public const string ISATTACHMENT = "IsAttach";
        [Custom(false, typeof(string))]
        public const string SUBJECT = "Subject";
        [Custom(false, typeof(string))]
        public const string LOCATION = "Location";
        [Custom(false, typeof(string))]
        public const string START = "Start";
        [Custom(false, typeof(string))]
        public const string SENT = "Sent";
        [Custom(false, typeof(string))]
        public const string END = "End";
        [Custom(false, typeof(string))]
        public const string RECURRENCE = "Recurrence";
        [Custom(false, typeof(string))]
        public const string SIZE = "Size";
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";
        /// <summary>
        /// The stored column name is spelled "CompAppontmentId", and
        /// Duplicate_MD5_AppointmentValues uses this exact string in its attribute.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string CompAppointmentId = "CompAppontmentId";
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
