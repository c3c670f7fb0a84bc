/*
 * Sets the score from an ObjectTypeEnum value and exposes it read-only.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces
{
    public interface IScorable
    {
        void SetScore(ObjectTypeEnum powerUpType);

        int Score { get; }
    }
}
