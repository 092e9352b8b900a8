/*
 * Three sort orders with sequential values; ByName is the default, being zero.
 */
namespace Calterix.NetNotes.Configuration
{
    public enum SortType
    {
        ByName = 0,
        ByDateTime = 1,
        ByRating = 2
    }
}
