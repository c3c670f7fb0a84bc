/*
 * A level's limit on moves and/or time. It is a class because the level's objective pack and its
 * scorer share one instance, so moves bought during play (IncreaseMoves) reach both. The scorer
 * also uses it to report the moves and time spent so far.
 */
using System;

namespace Assets.Scripts.Shared
{
    public class LevelObjectiveLimitation
    {
        private readonly LevelObjectiveLimitationEnum _limitationType;
        private int? _movesAmount;
        private readonly TimeSpan? _timeAmount;

        public LevelObjectiveLimitation(LevelObjectiveLimitationEnum limitationType)
        {
            _limitationType = limitationType;
        }

        public LevelObjectiveLimitation(int movesAmount)
        {
            _limitationType = LevelObjectiveLimitationEnum.Moves;
            _movesAmount = movesAmount;
        }

        public LevelObjectiveLimitation(TimeSpan timeAmount)
        {
            _limitationType = LevelObjectiveLimitationEnum.Time;
            _timeAmount = timeAmount;
        }

        public LevelObjectiveLimitation(int movesAmount, TimeSpan timeAmount)
        {
            _limitationType = LevelObjectiveLimitationEnum.MovesAndTime;
            _movesAmount = movesAmount;
            _timeAmount = timeAmount;
        }

        /// <summary>A new limitation of undefined type, with neither moves nor time.</summary>
        public static LevelObjectiveLimitation Default
        {
            get { return new LevelObjectiveLimitation(LevelObjectiveLimitationEnum.Undefined); }
        }

        public LevelObjectiveLimitationEnum LimitationType
        {
            get { return _limitationType; }
        }

        /// <summary>The moves, or null when the limitation has none.</summary>
        public int? MovesAmount
        {
            get { return _movesAmount; }
        }

        /// <summary>The time, or null when the limitation has none.</summary>
        public TimeSpan? TimeAmount
        {
            get { return _timeAmount; }
        }

        /// <summary>Adds moves to a limitation that has moves.</summary>
        public void IncreaseMoves(int moves)
        {
            _movesAmount += moves;
        }
    }
}
