/*
 * Holds one evidence list row and maps each property to its column through PropertyAttribute.
 * EvidenceID is exposed only by an internal getter, so the key can be set only through
 * m_EvidenceID from inside the assembly.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class EvidenceListValue
    {
        /// <summary>
        /// The constructor does not set this field, so it keeps 0 until assembly code writes it.
        /// </summary>
        internal int m_EvidenceID;
        internal string m_EvidenceArchivePath;
        internal string m_EvidenceListDeleted;
        internal string m_CaseID;
        [Property("EvidenceID")]
        internal int EvidenceID
        {
            get
            {
                return m_EvidenceID;
            }
        }
        [Property("EvidenceArchivePath")]
        public string EvidenceArchivePath
        {
            get
            {
                return m_EvidenceArchivePath;
            }

            set
            {
                m_EvidenceArchivePath = value;
            }
        }
        /// <summary>
        /// This column is declared bool in EvidenceListInfo but is stored as a string, and this
        /// class does no conversion.
        /// </summary>
        [Property("EvidenceListDeleted")]
        public string EvidenceListDeleted
        {
            get
            {
                return m_EvidenceListDeleted;
            }

            set
            {
                m_EvidenceListDeleted = value;
            }
        }
        [Property("CaseID")]
        public string CaseID
        {
            get
            {
                return m_CaseID;
            }

            set
            {
                m_CaseID = value;
            }
        }
        /// <summary>
        /// The three string fields start empty so their getters never return null before a value is
        /// assigned. m_EvidenceID is left at 0.
        /// </summary>
        public EvidenceListValue()
        {
            m_EvidenceArchivePath = string.Empty;
            m_EvidenceListDeleted = string.Empty;
            m_CaseID = string.Empty;
        }
    }
}
