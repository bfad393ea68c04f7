namespace FileItems
{
    /// <summary>
    /// Class Holds the complete id information about the VoiceMail Reocrd
    /// </summary>
    class VoiceMailID
    {

    }
}
