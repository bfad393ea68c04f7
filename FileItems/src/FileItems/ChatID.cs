namespace FileItems
{
    /// <summary>
    /// Holds the complete id information about the chat record
    /// </summary>
    class ChatID
    {
    }
}
