namespace FileItems
{
    /// <summary>
    /// Stores the type of the contact 
    /// </summary>
    public enum ContactType
    {
        /// <summary>
        /// Zero, the default when a contact type is never set.
        /// </summary>
        EMAIL,
        MOBILE,
        LANDPHONE,
        PARTICIPANT_CONTACT,
        ACCOUNT_HOLDER,
        SEARCH_CONTACT
    }
}
