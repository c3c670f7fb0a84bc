/*
 * Chooses the concrete type for each object added to the grid by combining a weighted draw with
 * limits on how many enemies and specials may be present. DetectConcreteTypeAtAddingNewObject
 * first refreshes cached drop chances and Min/Max bounds from the data provider's abstract table.
 * It then returns a rune while an enemy is being destroyed, tops up enemies and specials below
 * their minimums, and otherwise follows the drawn abstract category, swapping in a rune when a
 * maximum is hit. Enemy types are further tied to the active enemy role or the enemies already on
 * the grid.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class ObjectIdentifierProviderAtAddingObject: IObjectIdentifierProviderAtAddObject
    {
        private readonly IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;

        private readonly IDataProvider _dataProvider;

        private readonly IAnimatedPlayersAI _animatedPlayersAI;

        private readonly IGamePlayHelper<PuzzleGameObject> _helper;


        /// <summary>
        /// Cached DropChance, Min and Max of the SpecialAbstract and EnemyAbstract entries,
        /// refreshed by InitParameters.
        /// </summary>
        private float _specialAbstractProbability;

        private float _enemyAbstractProbability;

        private int _enemyMin;
        private int _enemyMax;

        private int _specialMin;

        private int _specialMax;

        /// <summary>
        /// Table the cache was last filled from; compared by reference to skip refreshing.
        /// </summary>
        private Dictionary<ObjectTypeIdentifier, Probability> _abstractDictionary;

        public ObjectIdentifierProviderAtAddingObject(IScorer<PuzzleGameObject, ActionAreaGameObject> scorer,
            IDataProvider dataProvider, IAnimatedPlayersAI animatedPlayersAI, IGamePlayHelper<PuzzleGameObject> helper)
        {
            _scorer = scorer;
            _dataProvider = dataProvider;
            _animatedPlayersAI = animatedPlayersAI;
            _helper = helper;

            InitParameters();
        }

        /// <summary>
        /// Runs on construction and again before every decision. It re-reads the bounds only when
        /// the provider returns a different dictionary instance, since Dictionary does not override
        /// == and the test is by reference. Both the SpecialAbstract and EnemyAbstract keys must be
        /// present, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void InitParameters()
        {
            var dictionary = _dataProvider.GetDictionaryForAbstractTypesAdding();
            if (_abstractDictionary == dictionary)
            {
                return;
            }

            _abstractDictionary = dictionary;

            _specialAbstractProbability = dictionary[new ObjectTypeIdentifier(ObjectTypeEnum.SpecialAbstract)].DropChance;

            _enemyAbstractProbability = dictionary[new ObjectTypeIdentifier(ObjectTypeEnum.EnemyAbstract)].DropChance;

            _enemyMin = dictionary[new ObjectTypeIdentifier(ObjectTypeEnum.EnemyAbstract)].Min;
            _enemyMax = dictionary[new ObjectTypeIdentifier(ObjectTypeEnum.EnemyAbstract)].Max;

            _specialMin = dictionary[new ObjectTypeIdentifier(ObjectTypeEnum.SpecialAbstract)].Min;
            _specialMax = dictionary[new ObjectTypeIdentifier(ObjectTypeEnum.SpecialAbstract)].Max;
        }

        /// <summary>
        /// Works with default probabilities.
        /// For example, if EnemyAbstract which has restriction Max is exceeded we will get a new RuneAbstract object
        /// </summary>
        /// <returns></returns>
        public ObjectTypeIdentifier DetectConcreteTypeAtAddingNewObject()
        {
            InitParameters();

            // While an enemy is being destroyed, no abstract draw is made and a rune is returned.
            var isEnemyAtDestruction = _animatedPlayersAI.IsEnemyAtDestruction;

            if (isEnemyAtDestruction)
            {
                return DetectAndGetConcreteRuneTypeAtAdding();
            }

            // The draw happens before the minimum checks, so it is made even when a minimum
            // overrides it.
            var abstractType = GetAndFilterAbstractTypeAtAdding();

            var enemyObjects = _helper.GetGameObjectsByGroupType(ObjectGroupEnum.Enemy);
            var specialObjects = _helper.GetGameObjectsByGroupType(ObjectGroupEnum.Special);

            var enemyAmount = enemyObjects.Length;
            var specialAmount = specialObjects.Length;




            // Minimums take precedence over the drawn category, enemies first: with _enemyMin 2,
            // one enemy on the grid and a positive enemy chance, an enemy is returned whatever was
            // drawn. A zero chance turns the minimum off.
            if (enemyAmount < _enemyMin && _enemyAbstractProbability > 0)
            {
                return DetectAndGetConcreteEnemyTypeAtAdding(enemyObjects);
            }

            if (specialAmount < _specialMin && _specialAbstractProbability > 0)
            {
                return DetectAndGetConcreteSpecialTypeAtAdding();
            }

            switch (abstractType)
            {
                case ObjectTypeEnum.EnemyAbstract:
                    // With _enemyMax 3 and three enemies already present, a drawn enemy becomes a
                    // rune; a maximum of 0 means no cap.
                    if (enemyAmount > 0 && enemyAmount >= _enemyMax && _enemyMax > 0)
                    {
                        return DetectAndGetConcreteRuneTypeAtAdding();
                    }
                    return DetectAndGetConcreteEnemyTypeAtAdding(enemyObjects);
                case ObjectTypeEnum.RuneAbstract:
                    return DetectAndGetConcreteRuneTypeAtAdding();
                case ObjectTypeEnum.SpecialAbstract:
                    if (specialAmount > 0 && specialAmount >= _specialMax && _specialMax > 0)
                    {
                        return DetectAndGetConcreteRuneTypeAtAdding();
                    }
                    return DetectAndGetConcreteSpecialTypeAtAdding();
                // Any drawn abstract type other than enemy, rune or special throws.
                default:
                    throw new UnityException(ErrorMessages.ErrorCanNotDetectConcreteObjectType);
            }
        }

        private ObjectTypeEnum GetAndFilterAbstractTypeAtAdding()
        {
            var resultAbstractType = _dataProvider.GetRandomTypeAbstractAtAddingNewObject().ObjectType;
            if (_animatedPlayersAI.IsEnemyAtDestruction)
            {
                resultAbstractType = ObjectTypeEnum.RuneAbstract;
                throw new UnityException("OBSOLETE BLOCK");
            }
            return resultAbstractType;
        }

        private ObjectTypeIdentifier DetectAndGetConcreteSpecialTypeAtAdding()
        {
            var resultIdentifier = _dataProvider.GetRandomConcreteSpecialTypeAddNewObject();
            return resultIdentifier;
        }

        private ObjectTypeIdentifier DetectAndGetConcreteRuneTypeAtAdding()
        {
            var resultType = _dataProvider.GetRandomConcreteRuneTypeAddNewObject();
            return resultType;
        }

        private void ValidateIdentifier(ObjectTypeIdentifier identifier)
        {
            if (identifier.ObjectType == ObjectTypeEnum.Unknown)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeForDataProvider);
            }
        }

        /// <summary>
        /// Picks the enemy type in priority order: the active enemy role converted to an enemy
        /// type, else the type of the first enemy already on the grid, else a plain weighted draw.
        /// The first two fix the type and take only the color from the enemy table.
        /// </summary>
        private ObjectTypeIdentifier DetectAndGetConcreteEnemyTypeAtAdding(PuzzleGameObject[] puzzleEnemies)
        {
            var enemyAmount = puzzleEnemies.Length;

            var activeEnemyRole = _animatedPlayersAI.GetActiveEnemyRole();

            if (activeEnemyRole != PlayerRoleEnum.None)
            {
                var enemyRole = activeEnemyRole.ConvertToEnemyRole();
                var objectIdentifier = _dataProvider.GetRandomConcreteEnemyTypeAddNewObject(enemyRole);
                return objectIdentifier;
            }

            if (activeEnemyRole == PlayerRoleEnum.None && enemyAmount > 0)
            {
                var enemyType = puzzleEnemies[0].ObjectType;
                var objectIdentifier = _dataProvider.GetRandomConcreteEnemyTypeAddNewObject(enemyType);
                return objectIdentifier;
            }

            if (activeEnemyRole == PlayerRoleEnum.None && enemyAmount == 0)
            {
                var objectIdentifier = _dataProvider.GetRandomConcreteEnemyTypeAddNewObject();
                return objectIdentifier;
            }

            throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
        }
    }
}
