namespace FileItems
{
    /// <summary>
    /// Holds the complete id information about the call reocrd
    /// </summary>
    class CallID
    {

    }
}
