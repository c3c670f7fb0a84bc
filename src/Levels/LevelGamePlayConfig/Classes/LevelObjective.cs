/*
 * One level objective: a condition of demanded counts per identifier, of one primary objective
 * type. It is achieved when the scorer's counts for that type reach every demanded count.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Classes
{
    public class LevelObjective<T, U> : ISingleLevelObjective<T, U>
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
    {
        private readonly IDictionary<LevelObjectiveIdentifier, int> _condition;
        private readonly LevelPrimaryObjectiveEnum _primaryObjectiveType;

        public LevelObjective(IDictionary<LevelObjectiveIdentifier, int> condition,
            LevelPrimaryObjectiveEnum primaryObjectiveType)
        {
            _condition = condition;
            _primaryObjectiveType = primaryObjectiveType;
        }

        public LevelPrimaryObjectiveEnum PrimaryObjectiveType
        {
            get { return _primaryObjectiveType; }
        }

        /// <summary>The demanded counts, an IDictionary of LevelObjectiveIdentifier to int.</summary>
        public object Condition
        {
            get { return _condition; }
        }

        public IScorer<T, U> Scorer { get; set; }

        /// <summary>
        /// True when, for every identifier of the condition, the scorer's count under the same
        /// identifier is at least the demanded count. A count the scorer lacks is taken as zero.
        /// </summary>
        public bool IsObjectiveAchieved()
        {
            var progress = Scorer.GetObjectiveCriterium(_primaryObjectiveType) as IDictionary<LevelObjectiveIdentifier, int>;
            if (progress == null)
            {
                throw new UnityException(ErrorMessages.ErrorNoCompatibleObjectiveCriterium);
            }

            foreach (var demanded in _condition)
            {
                int reached;
                progress.TryGetValue(demanded.Key, out reached);
                if (reached < demanded.Value)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
