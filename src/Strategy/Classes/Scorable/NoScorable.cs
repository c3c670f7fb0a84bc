/*
 * Holds a fixed score given at construction; SetScore ignores the power-up type, so the value
 * never changes with the power-up that cleared the piece.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.Scorable
{
    public class NoScorable : IScorable
    {
        public NoScorable(int score)
        {
            Score = score;
        }

        public void SetScore(ObjectTypeEnum powerUpType)
        {
        }

        public int Score { get; private set; }
    }
}
