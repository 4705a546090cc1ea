/*
 * A display name and a description, both read-only.
 */
namespace AccessUtilities
{
    public interface IHasDisplayName
    {
        string DisplayName { get; }
        string Description { get; }
    }
}
