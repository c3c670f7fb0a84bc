/*
 * Carries the inputs for a hero damage calculation, stored once in the constructor and exposed
 * read-only; Formulas.GetBalancedHeroDamaged reads the amount in track and the power-up counts.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public class FilteringSet
    {
        private readonly PowerUpsInTrack _powerUpsInTrack;
        private readonly int _amountInTrack;
        /// <summary>
        /// Kept by reference, so later changes the caller makes to this list show through
        /// EnemiesIDs.
        /// </summary>
        private readonly List<Guid> _puzzleEnemiesIDs;

        public FilteringSet(
            PowerUpsInTrack powerUpsInTrack,
            int amountInTrack,
            List<Guid> puzzleEnemiesIDs)
        {
            _powerUpsInTrack = powerUpsInTrack;
            _amountInTrack = amountInTrack;
            _puzzleEnemiesIDs = puzzleEnemiesIDs;
        }

        public int AmountInTrack
        {
            get { return _amountInTrack; }
        }

        public IEnumerable<Guid> EnemiesIDs
        {
            get { return _puzzleEnemiesIDs; }
        }

        public PowerUpsInTrack PowerUpsInTrack
        {
            get { return _powerUpsInTrack; }
        }
    }
}
