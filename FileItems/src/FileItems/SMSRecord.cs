/*
 * Declares SMSRecord as an empty internal class with no members.
 */
namespace FileItems
{
    class SMSRecord
    {
    }
}
