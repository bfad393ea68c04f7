/*
 * Declares VideoCallRecord as an empty internal class with no members.
 */
namespace FileItems
{
    class VideoCallRecord
    {

    }
}
