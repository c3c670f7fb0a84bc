/*
 * Looks up a piece's base score by its object type in a shared table at construction, then
 * multiplies it by the ScoreMultiplier of the power-up type passed to SetScore. Construction
 * throws if the piece's type has no entry in the table.
 */
using System.Collections.Generic;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Scorable
{
    public class ScorablePuzzle<T> : IScorable where T : PuzzleGameObject
    {
        private readonly Dictionary<GameUnitStruct, IGameUnitSpec> _scoresConstants;
        private int _score;
        private ObjectTypeEnum _objectType;

        public ScorablePuzzle(IStrategyConfiguration<T> configuration,
            Dictionary<GameUnitStruct, IGameUnitSpec> scoresConstants)
        {
            _scoresConstants = scoresConstants;
            _objectType = configuration.Groupable.ObjectType;
            SetInternalScore(scoresConstants);
        }

        public void SetScore(ObjectTypeEnum powerUpType)
        {
            IGameUnitSpec gameUnitSpec = null;
            var gameUnitStruct = new GameUnitStruct(powerUpType);
            // The power-up type must be a key in the table; the dictionary indexer throws for a
            // missing key.
            gameUnitSpec = _scoresConstants[gameUnitStruct];

            if (gameUnitSpec == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullGameUnitSpec);
            }

            var multiplier = gameUnitSpec.ScoreMultiplier;
            // This multiplies the current score, not the base score, so calls compound: a base of
            // 10 with multiplier 2 gives 20, and a second such call gives 40.
            _score = _score * multiplier;
        }

        public int Score
        {
            get { return _score; }
        }

        private void SetInternalScore(Dictionary<GameUnitStruct, IGameUnitSpec> scoresConstants)
        {
            if (!scoresConstants.ContainsKey(new GameUnitStruct(_objectType)))
            {
                throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeInUnitSpec);
            }

            _score = scoresConstants[new GameUnitStruct(_objectType)].Score;
        }
    }
}
