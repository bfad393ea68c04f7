namespace FileItems
{
    /// <summary>
    /// Holds the complete id information about the contact record
    /// </summary>
    class ContactID
    {
    }
}
