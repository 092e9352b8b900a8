/*
 * Search modifiers are separate bits, so they can be OR-combined; None sets none.
 */
namespace Calterix.NetNotes.Configuration
{
    public enum SearchOptions
    {
        None = 0,
        RegularExpression = 1,
        WholeWord = 2,
        MatchCase = 4
    }
}
