namespace FileItems
{
    /// <summary>
    /// Class Holds the complete id information about the VideoCall Reocrd
    /// </summary>
    class VideoCallID
    {

    }
}
