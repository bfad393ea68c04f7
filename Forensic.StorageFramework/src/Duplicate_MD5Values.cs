/*
 * Holds one row of the duplicate mail table described by Duplicate_MD5Info, and each property's
 * PropertyAttribute names the column it maps to. Every value is kept as a string except the int
 * MD5ID, including the columns Duplicate_MD5Info declares bool. MD5ID has only an internal getter,
 * so a value can reach an instance only through the internal m_MD5ID field. The constructor fills
 * every string field with an empty string.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class Duplicate_MD5Values
    {
        /// <summary>
        /// The constructor does not set this field, so it stays at the int default of 0 until
        /// assembly code assigns it.
        /// </summary>
        internal int m_MD5ID;
        /// <summary>
        /// This column is declared bool in Duplicate_MD5Info but is held as text here, and this
        /// class does no conversion.
        /// </summary>
        internal string m_IsAttach;
        internal string m_Subject;
        internal string m_To;
        internal string m_From;
        internal string m_Sent;
        internal string m_Received;
        internal string m_Size;
        internal string m_MD5Text;
        internal string m_CompmailId;
        internal string m_FolderId;
        internal string m_FilePath;
        internal string m_ReaderMD5;
        internal string m_Parent;
        internal string m_IsDuplicate;

        /// <summary>
        /// The key is internal and read-only. Code outside the assembly cannot see it, and code
        /// inside writes it through m_MD5ID.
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
        /// <summary>
        /// The attribute string "Recipient", not the property name To, is what matches
        /// Duplicate_MD5Info.TO.
        /// </summary>
        [Property("Recipient")]
        public string To
        {
            get
            {
                return m_To;
            }

            set
            {
                m_To = value;
            }
        }
        /// <summary>
        /// The property From maps to the "MailFrom" column, which is the value of
        /// Duplicate_MD5Info.FROM.
        /// </summary>
        [Property("MailFrom")]
        public string From
        {
            get
            {
                return m_From;
            }

            set
            {
                m_From = value;
            }
        }
        [Property("Sent")]
        public string Sent
        {
            get
            {
                return m_Sent;
            }

            set
            {
                m_Sent = value;
            }
        }
        [Property("Received")]
        public string Received
        {
            get
            {
                return m_Received;
            }

            set
            {
                m_Received = value;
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
        /// CompmailId carries the "CompMailId" column name, which is the value of
        /// Duplicate_MD5Info.MailId.
        /// </summary>
        [Property("CompMailId")]
        public string CompmailId
        {
            get
            {
                return m_CompmailId;
            }

            set
            {
                m_CompmailId = value;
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
        /// IsDuplicate maps to the "IsDup" column, matching Duplicate_MD5Info.IsDuplicate. Like
        /// IsAttach, it holds text even though that constant is declared bool.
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
        /// m_MD5ID is left out here and keeps 0. The other fourteen fields start empty, so their
        /// getters return "" rather than null until they are set.
        /// </summary>
        public Duplicate_MD5Values()
        {
            m_IsAttach = string.Empty;
            m_Subject = string.Empty;
            m_To = string.Empty;
            m_From = string.Empty;
            m_Sent = string.Empty;
            m_Received = string.Empty;
            m_Size = string.Empty;
            m_MD5Text = string.Empty;
            m_CompmailId = string.Empty;
            m_FolderId = string.Empty;
            m_FilePath = string.Empty;
            m_ReaderMD5 = string.Empty;
            m_Parent = string.Empty;
            m_IsDuplicate = string.Empty;
        }
    }
}
