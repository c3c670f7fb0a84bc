/*
 * Exposes a string identifier, the text counterpart of IUniqueID's Guid.
 */
namespace Assets.Scripts.Interfaces
{
    public interface IUniqueIdString
    {
        string IDString { get; }
    }
}
