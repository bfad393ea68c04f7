using System;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Column names for the appointment table. The key is a string here, unlike the integer key of
    /// the attachment table.
    /// </summary>
    public class AppointmentInfo
    {
        /// <summary>
        /// This is the primary key, 
        /// Name  : AppointmentItem_ID
        /// Type  : String
        /// Size  : 50
        /// </summary>
        [Custom(true, typeof(String))]
        public const string AppointmentItem_ID = "AppointmentItem_ID";

        /// <summary>
        /// Name  : AppointmentItem_Object
        /// Type  : Object
        /// Size  : -
        /// </summary>
        [Custom(false, typeof(System.Object))]
        public const string AppointmentItem_Object = "AppointmentItem_Object";

        /// <summary>
        /// Name  : TagList
        /// Type  : String
        /// Size  : 500
        /// </summary>        
        [Custom(false, typeof(String))]
        public const string TagList = "TagList";
    }
}
