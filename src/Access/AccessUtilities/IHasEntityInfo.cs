/*
 * Exposes an item's display name and description through an IHasDisplayName.
 */
namespace AccessUtilities
{
    public interface IHasEntityInfo
    {
        IHasDisplayName Info { get; }
    }
}
