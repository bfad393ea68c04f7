/*
 * Declares CallRecord as an empty internal class with no members.
 */
namespace FileItems
{
    class CallRecord
    {
    }
}
