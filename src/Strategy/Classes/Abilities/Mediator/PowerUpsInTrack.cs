/*
 * Holds the immutable Match5, Match6 and Match7 counts, whose sum Formulas uses as the exponent of
 * KPowerups when scaling hero damage.
 */
namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public struct PowerUpsInTrack
    {
        public readonly int Match5;
        public readonly int Match6;
        public readonly int Match7;

        public PowerUpsInTrack(
            int match5,
            int match6,
            int match7)
        {
            Match5 = match5;
            Match6 = match6;
            Match7 = match7;
        }
    }
}
