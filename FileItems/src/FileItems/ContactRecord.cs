namespace FileItems
{
    /// <summary>
    /// Contains the contact name and contact type.
    /// </summary>
    public class ContactRecord :Record
    {
        /// <summary>
        /// Set by the caller; defaults to EMAIL when left unset.
        /// </summary>
        public ContactType m_eContactTYpe;
        public string m_strContactName;
    }
}
