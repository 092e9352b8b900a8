/*
 * Content size choices use distinct bits; default value 0 names no member.
 */
namespace Calterix.NetNotes.Configuration
{
    public enum ContentSizeOption
    {
        AllSizes = 1,
        Medium = 2,
        Large = 4
    }
}
