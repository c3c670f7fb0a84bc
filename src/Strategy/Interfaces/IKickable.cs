/*
 * Settable kick counter exposed as a plain integer property.
 */
namespace Assets.Scripts.Strategy.Interfaces
{
    public interface IKickable
    {
        int KickCounter { get; set; }
    }
}
