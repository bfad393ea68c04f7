/*
 * Holds one appointment row for the table named by Duplicate_MD5_AppointmentInfo, and each
 * property is tagged with the column name it maps to. All values are strings apart from the int
 * MD5ID, which has only an internal getter over the internal m_MD5ID field. The constructor sets
 * every string field to empty and leaves MD5ID at 0.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class Duplicate_MD5_AppointmentValues
    {
        /// <summary>
        /// The key has no setter, so only assembly code can assign it, by writing this field
        /// directly.
        /// </summary>
        internal int m_MD5ID;
        /// <summary>
        /// This column is declared bool in Duplicate_MD5_AppointmentInfo but is kept as text, and
        /// this class does no conversion.
        /// </summary>
        internal string m_IsAttach;
        internal string m_Subject;
        internal string m_Location;
        internal string m_Start;
        internal string m_End;
        internal string m_Recurrence;
        internal string m_Size;
        internal string m_MD5Text;
        internal string m_CompAppointmentId;
        internal string m_FolderId;
        internal string m_FilePath;
        internal string m_ReaderMD5;
        internal string m_Parent;
        internal string m_IsDuplicate;

        /// <summary>
        /// The getter is internal, so callers outside the assembly cannot read the key through this
        /// property.
        /// </summary>
        [Property("MD5ID")]
        internal int MD5ID
        {
            get
            {
                return m_MD5ID;
            }
        }

        [Property("IsAttach")]
        public string IsAttach
        {
            get
            {
                return m_IsAttach;
            }

            set
            {
                m_IsAttach = value;
            }
        }

        [Property("Subject")]
        public string Subject
        {
            get
            {
                return m_Subject;
            }

            set
            {
                m_Subject = value;
            }
        }
        [Property("Location")]
        public string Location
        {
            get
            {
                return m_Location;
            }

            set
            {
                m_Location = value;
            }
        }
        /// <summary>
        /// Start and End hold plain strings, so this class does no date parsing and does not check
        /// their order.
        /// </summary>
        [Property("Start")]
        public string Start
        {
            get
            {
                return m_Start;
            }

            set
            {
                m_Start = value;
            }
        }
        [Property("End")]
        public string End
        {
            get
            {
                return m_End;
            }

            set
            {
                m_End = value;
            }
        }
        /// <summary>
        /// Recurrence is a free-form string, and nothing here interprets it.
        /// </summary>
        [Property("Recurrence")]
        public string Recurrence
        {
            get
            {
                return m_Recurrence;
            }

            set
            {
                m_Recurrence = value;
            }
        }
        [Property("Size")]
        public string Size
        {
            get
            {
                return m_Size;
            }

            set
            {
                m_Size = value;
            }
        }
        [Property("MD5Text")]
        public string MD5Text
        {
            get
            {
                return m_MD5Text;
            }

            set
            {
                m_MD5Text = value;
            }
        }
        /// <summary>
        /// The attribute keeps the "CompAppontmentId" spelling so it equals
        /// Duplicate_MD5_AppointmentInfo.CompAppointmentId. Changing only one side would leave the
        /// property and the column out of step.
        /// </summary>
        [Property("CompAppontmentId")]
        public string CompAppointmentId
        {
            get
            {
                return m_CompAppointmentId;
            }

            set
            {
                m_CompAppointmentId = value;
            }
        }
        [Property("FolderId")]
        public string FolderId
        {
            get
            {
                return m_FolderId;
            }

            set
            {
                m_FolderId = value;
            }
        }
        [Property("FilePath")]
        public string FilePath
        {
            get
            {
                return m_FilePath;
            }

            set
            {
                m_FilePath = value;
            }
        }
        [Property("ReaderMD5")]
        public string ReaderMD5
        {
            get
            {
                return m_ReaderMD5;
            }

            set
            {
                m_ReaderMD5 = value;
            }
        }
        [Property("Parent")]
        public string Parent
        {
            get
            {
                return m_Parent;
            }

            set
            {
                m_Parent = value;
            }
        }

        /// <summary>
        /// This maps to "IsDup", the same column name the mail variant uses, and it holds text even
        /// though the column is declared bool.
        /// </summary>
        [Property("IsDup")]
        public string IsDuplicate
        {
            get
            {
                return m_IsDuplicate;
            }

            set
            {
                m_IsDuplicate = value;
            }
        }

        /// <summary>
        /// The fourteen string fields start empty, so their getters return "" rather than null
        /// until they are set. m_MD5ID keeps its default of 0.
        /// </summary>
        public Duplicate_MD5_AppointmentValues()
        {
            m_IsAttach = string.Empty;
            m_Subject = string.Empty;
            m_Location = string.Empty;
            m_Start = string.Empty;
            m_End = string.Empty;
            m_Recurrence = string.Empty;
            m_Size = string.Empty;
            m_MD5Text = string.Empty;
            m_CompAppointmentId = string.Empty;
            m_FolderId = string.Empty;
            m_FilePath = string.Empty;
            m_ReaderMD5 = string.Empty;
            m_Parent = string.Empty;
            m_IsDuplicate = string.Empty;
        }
    }
}
