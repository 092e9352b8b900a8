/*
 * Search targets are separate bits for combining; None means no field is searched.
 */
namespace Calterix.NetNotes.Configuration
{
    public enum SearchScopes
    {
        None = 0,
        Content = 1,
        Title = 2,
        Keywords = 4,
        Comments = 8
    }
}
