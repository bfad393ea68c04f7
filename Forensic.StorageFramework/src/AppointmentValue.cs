/*
 * Holds one appointment row in memory. Each field sits behind a property whose Property attribute
 * names the matching column string from AppointmentInfo. The constructor gives both text fields an
 * empty string, so they read as empty rather than null until a caller assigns them.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class AppointmentValue
    {
        /// <summary>
        /// This is the primary key
        /// AppointmentItem_ID
        /// </summary>
        internal String m_Appointment_Id;
        [Property("AppointmentItem_ID")]
        public String Appointment_UniqueId
        {
            get { return this.m_Appointment_Id; }
            set { this.m_Appointment_Id = value; }
        }

        /// <summary>
        /// AppointmentItem_Object
        /// </summary>
        internal Object m_AppointmentObject;
        /// <summary>
        /// Unlike the two text columns, this attribute passes a second argument of true. The object
        /// is stored exactly as it is assigned.
        /// </summary>
        [Property("AppointmentItem_Object", true)]
        public Object Appointment_Object
        {
            get { return this.m_AppointmentObject; }
            set { this.m_AppointmentObject = value; }
        }

        /// <summary>
        /// TagList
        /// </summary>
        internal String m_TagList;
        [Property("TagList")]
        public String TagList
        {
            get { return this.m_TagList; }
            set { this.m_TagList = value; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AppointmentValue()
        {
            this.m_Appointment_Id = String.Empty;
            this.m_AppointmentObject = null;
            this.m_TagList = String.Empty;
        }
    }
}
