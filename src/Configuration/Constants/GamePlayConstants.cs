/*
 * Holds fixed gameplay numbers: gem counts tied to each power-up name, two power-up removal counts
 * and a digging screen height. Six of the gem counts are also gathered into one array behind a
 * read-only property, whose element order callers indexing it rely on.
 */
using UnityEngine;

namespace Assets.Scripts.Configuration.Constants
{
    public static class GamePlayConstants
    {
        public const int AmountOfGemsForChangeByRocket = 7;
        public const int AmountOfGemsForChangeByBomb = 8;
        public const int AmountOfGemsForChangeByPrism = 9;
        public const int AmountOfGemsForChangeByPreciseShot = 5;
        public const int AmountOfGemsForChangeByExplosiveArrow = 6;
        public const int AmountOfGemsForChangeByVolley = 7;

        public const int PowerUpVolleyShotCountToRemove = 14;
        public const int PowerUpBarrageRowaCountToRemove = 4;

        public const int AmountOfGemsForChangeByMagicStrike = 5;
        public const int AmountOfGemsForChangeByFireTrail = 6;
        public const int AmountOfGemsForChangeByVanish = 7;

        public const int DiggingScreenHeight = 2;

        /// <summary>
        /// Order is rocket, bomb, prism, precise shot, explosive arrow, volley, so index 0 yields 7
        /// and index 5 yields 7; the magic strike, fire trail and vanish counts are not included.
        /// </summary>
        private static readonly int[] _creatorPowerUpArray = new[]
                                              {
                                                  AmountOfGemsForChangeByRocket,
                                                  AmountOfGemsForChangeByBomb,
                                                  AmountOfGemsForChangeByPrism,
                                                  AmountOfGemsForChangeByPreciseShot,
                                                  AmountOfGemsForChangeByExplosiveArrow,
                                                  AmountOfGemsForChangeByVolley
                                              };
        /// <summary>
        /// Returns the same array instance on every call; readonly only blocks reassigning the
        /// field, so writing an element changes it for every reader.
        /// </summary>
        public static int[] CreatorPowerUpArray { get { return _creatorPowerUpArray; } }
    }
}
