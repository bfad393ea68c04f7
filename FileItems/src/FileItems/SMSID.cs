/*
 * Declares SMSID as an empty internal class with no members.
 */
namespace FileItems
{
    class SMSID
    {
    }
}
