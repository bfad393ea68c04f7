/*
 * Declares VoiceMailRecord as an empty internal class with no members.
 */
namespace FileItems
{
    class VoiceMailRecord
    {
    }
}
