/*
 * Draws random object types for a level, separately for the initial grid fill and for objects
 * added later, using per-type drop chances. The constructor reads the level's two probability
 * dictionaries once and sorts their entries into five categories: abstract, rune, enemy, special
 * and obstacle. It then turns each category into a pair of parallel arrays, one of identifiers and
 * one of drop chances, and every random getter draws from such a pair. It also hands out random
 * colors, fetches location packs from the object storage, and returns the abstract-type
 * dictionaries.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class DataProvider : IDataProvider, IDataProviderSimple, IProbabilityProvider
    {
        #region Private Variables

        private readonly IObjectStorage<PuzzleGameObject> _objectStorage;
        private readonly ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> _levelGamePlayInfo;

        /// <summary>
        /// Per-category slices of the fill-grid dictionary. When the level gives no fill-grid
        /// dictionary, these hold the FakeProbabilities results instead.
        /// </summary>
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryFillGridProbabilityAbstract;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryFillGridProbabilityEnemies;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryFillGridProbabilityObstacles;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryFillGridProbabilityRunes;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryFillGridProbabilitySpecials;
        /// <summary>
        /// Per-category slices of the add-new-object dictionary, filled by
        /// InitLocalDictionariesAddObject.
        /// </summary>
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryAddNewObjectProbabilityAbstract;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryAddNewObjectProbabilityEnemies;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryAddNewObjectProbabilityObstacles;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryAddNewObjectProbabilityRunes;
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryAddNewObjectProbabilitySpecials;

        /// <summary>
        /// The level's complete dictionaries, taken from ILevelGamePlayInfo and split into the
        /// category dictionaries above.
        /// </summary>
        private ProbabilitiesDictionary _totalDictionaryAddObject;
        private ProbabilitiesDictionary _totalDictionaryFillGrid;

        private readonly ColorEnum[] _colors;

        /// <summary>
        /// Identifier arrays. Index i in each one pairs with index i in the matching probability
        /// and drop-chance arrays.
        /// </summary>
        private ObjectTypeIdentifier[] _objectTypesAtAddingNewObjectsAbstracts;
        private ObjectTypeIdentifier[] _objectTypesAtAddingNewObjectsEnemies;
        private ObjectTypeIdentifier[] _objectTypesAtAddingNewObjectsRunes;
        private ObjectTypeIdentifier[] _objectTypesAtAddingNewObjectsObstacles;
        private ObjectTypeIdentifier[] _objectTypesAtAddingNewObjectsSpecials;

        private Probability[] _probabilitiesAtAddingNewObjectsAbstracts;
        private Probability[] _probabilitiesAtAddingNewObjectsEnemies;
        private Probability[] _probabilitiesAtAddingNewObjectsRunes;
        private Probability[] _probabilitiesAtAddingNewObjectsObstacles;
        /// <summary>
        /// Holds the specials' probabilities for adding new objects, despite the different suffix.
        /// </summary>
        private Probability[] _probabilitiesAtAddingNewObjectsOthers;

        private ObjectTypeIdentifier[] _objectTypesAtFillGridAbstracts;
        private ObjectTypeIdentifier[] _objectTypesAtFillGridEnemies;
        private ObjectTypeIdentifier[] _objectTypesAtFillGridRunes;
        private ObjectTypeIdentifier[] _objectTypesAtFillGridObstacles;
        private ObjectTypeIdentifier[] _objectTypesAtFillGridSpecials;

        private Probability[] _probabilitiesAtFillGridAbstract;
        private Probability[] _probabilitiesAtFillGridEnemies;
        private Probability[] _probabilitiesAtFillGridObstacles;
        private Probability[] _probabilitiesAtFillGridRunes;
        private Probability[] _probabilitiesAtFillGridSpecials;

        /// <summary>
        /// DropChance values copied out of the matching Probability arrays. These are the weights
        /// passed to the weighted random pick.
        /// </summary>
        private float[] _dropChancesAtAddingNewObjectsAbstractTypes;
        private float[] _dropChancesAtFillGridAbstract;
        private float[] _dropChancesAtFillGridRunes;
        private float[] _dropChancesAtFillGridObstacles;
        private float[] _dropChancesAtFillGridEnemies;
        private float[] _dropChancesAtFillGridSpecials;
        private float[] _dropChancesAtAddingNewObjectsRunes;
        private float[] _dropChancesAtAddingNewObjectsObstacles;
        private float[] _dropChancesAtAddingNewObjectsEnemies;
        private float[] _dropChancesAtAddingNewObjectsSpecials;

        #endregion

        #region ctor

        public DataProvider(IObjectStorage<PuzzleGameObject> objectStorage,
            ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> levelGamePlayInfo)
        {
            _objectStorage = objectStorage;
            _levelGamePlayInfo = levelGamePlayInfo;

            // The dictionaries must be built first because both InitProbabilitiesParameters
            // methods read them. The arrays are built only here, so any later change to the
            // dictionaries does not affect the random draws.
            InitDictionaries();

            _colors = Helper.ColorsDefaultArray;

            InitProbabilitiesParametersAtFillGrid();
            InitProbabilitiesParametersAtAddingNewObjects();
        }

        #endregion

        #region Init

        private void InitDictionaries()
        {
            // A null fill-grid dictionary is allowed and triggers the Test fallback below. A null
            // add-object dictionary, by contrast, throws.
            _totalDictionaryFillGrid = _levelGamePlayInfo.ProbabilitiesFillGrid;

            if (_totalDictionaryFillGrid != null)
            {
                InitLocalDictionariesFillGrid();
            }
            else
            {
                // The fallback gives the five fill-grid category dictionaries directly, so
                // InitLocalDictionariesFillGrid is skipped.
                _dictionaryFillGridProbabilityAbstract =
                    FakeProbabilities.GetProbabilityDictionaryAtFillGridAbstract(LevelPrimaryObjectiveEnum.Test);
                _dictionaryFillGridProbabilityRunes =
                    FakeProbabilities.GetProbabilityDictionaryAtFillGridRunes(LevelPrimaryObjectiveEnum.Test);
                _dictionaryFillGridProbabilityObstacles =
                    FakeProbabilities.GetProbabilityDictionaryAtFillGridObstacles(LevelPrimaryObjectiveEnum.Test);
                _dictionaryFillGridProbabilitySpecials =
                    FakeProbabilities.GetProbabilityDictionaryAtFillGridSpecials(LevelPrimaryObjectiveEnum.Test);
                _dictionaryFillGridProbabilityEnemies =
                    FakeProbabilities.GetProbabilityDictionaryAtFillGridEnemies(LevelPrimaryObjectiveEnum.Test);
            }

            _totalDictionaryAddObject = _levelGamePlayInfo.ProbabilitiesAddNewObjects;

            if (_totalDictionaryAddObject == null)
            {
                // Construction fails here when the level has no add-new-object probabilities. In
                // that case none of the arrays are built.
                throw new UnityException(ErrorMessages.ErrorNullTotalProbabilities);
            }

            InitLocalDictionariesAddObject();
        }

        private void InitLocalDictionariesFillGrid()
        {
            _dictionaryFillGridProbabilityAbstract = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryFillGridProbabilityRunes = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryFillGridProbabilitySpecials = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryFillGridProbabilityEnemies = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryFillGridProbabilityObstacles = new Dictionary<ObjectTypeIdentifier, Probability>();

            var keys = _totalDictionaryFillGrid.Keys;

            // Checks run in order and the first match wins. Identifiers that match no category are
            // left out of every slice, so they can never be drawn.
            foreach (ObjectTypeIdentifier identifier in keys)
            {
                if (identifier.ObjectType.IsAbstractType())
                {
                    _dictionaryFillGridProbabilityAbstract.Add(identifier, _totalDictionaryFillGrid[identifier]);
                }
                else if (identifier.ObjectType.IsRuneType())
                {
                    _dictionaryFillGridProbabilityRunes.Add(identifier, _totalDictionaryFillGrid[identifier]);
                }
                else if (identifier.ObjectType.IsEnemyType())
                {
                    _dictionaryFillGridProbabilityEnemies.Add(identifier, _totalDictionaryFillGrid[identifier]);
                }
                else if (identifier.IsSpecialValidIdentifier())
                {
                    // Special is tested before obstacle here. An identifier that passes both
                    // checks ends up in specials during grid filling.
                    _dictionaryFillGridProbabilitySpecials.Add(identifier, _totalDictionaryFillGrid[identifier]);
                }
                else if (identifier.IsObstacleValidIdentifier())
                {
                    _dictionaryFillGridProbabilityObstacles.Add(identifier, _totalDictionaryFillGrid[identifier]);
                }
                else
                {
                    //continue with other types
                }
            }
        }

        private void InitLocalDictionariesAddObject()
        {
            _dictionaryAddNewObjectProbabilityAbstract = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryAddNewObjectProbabilityRunes = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryAddNewObjectProbabilitySpecials = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryAddNewObjectProbabilityEnemies = new Dictionary<ObjectTypeIdentifier, Probability>();
            _dictionaryAddNewObjectProbabilityObstacles = new Dictionary<ObjectTypeIdentifier, Probability>();

            var keys = _totalDictionaryAddObject.Keys;

            // The same split as the fill-grid version, except obstacle is tested before special.
            // An identifier that passes both checks lands in obstacles here, and unmatched
            // identifiers are dropped without a trace.
            foreach (ObjectTypeIdentifier identifier in keys)
            {
                if (identifier.ObjectType.IsAbstractType())
                {
                    _dictionaryAddNewObjectProbabilityAbstract.Add(identifier, _totalDictionaryAddObject[identifier]);
                }
                else if (identifier.ObjectType.IsRuneType())
                {
                    _dictionaryAddNewObjectProbabilityRunes.Add(identifier, _totalDictionaryAddObject[identifier]);
                }
                else if (identifier.ObjectType.IsEnemyType())
                {
                    _dictionaryAddNewObjectProbabilityEnemies.Add(identifier, _totalDictionaryAddObject[identifier]);
                }
                else if (identifier.IsObstacleValidIdentifier())
                {
                    _dictionaryAddNewObjectProbabilityObstacles.Add(identifier, _totalDictionaryAddObject[identifier]);
                }
                else if (identifier.IsSpecialValidIdentifier())
                {
                    _dictionaryAddNewObjectProbabilitySpecials.Add(identifier, _totalDictionaryAddObject[identifier]);
                }
            }
        }

        private void InitProbabilitiesParametersAtFillGrid()
        {
            // The keys array and the values array come from the same dictionary through two helper
            // calls. They stay index-aligned only if both helpers walk that dictionary in the same
            // order.
            _objectTypesAtFillGridAbstracts =
               Helper.CopyToArrayFromDictionaryKeys(_dictionaryFillGridProbabilityAbstract);

            _probabilitiesAtFillGridAbstract =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryFillGridProbabilityAbstract);


            _objectTypesAtFillGridRunes =
               Helper.CopyToArrayFromDictionaryKeys(_dictionaryFillGridProbabilityRunes);

            _probabilitiesAtFillGridRunes =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryFillGridProbabilityRunes);


            _objectTypesAtFillGridObstacles =
               Helper.CopyToArrayFromDictionaryKeys(_dictionaryFillGridProbabilityObstacles);

            _probabilitiesAtFillGridObstacles =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryFillGridProbabilityObstacles);


            _objectTypesAtFillGridEnemies =
               Helper.CopyToArrayFromDictionaryKeys(_dictionaryFillGridProbabilityEnemies);

            _probabilitiesAtFillGridEnemies =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryFillGridProbabilityEnemies);


            _objectTypesAtFillGridSpecials =
               Helper.CopyToArrayFromDictionaryKeys(_dictionaryFillGridProbabilitySpecials);

            _probabilitiesAtFillGridSpecials =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryFillGridProbabilitySpecials);


            // Drop chances are derived last because they are read from the probability arrays
            // built just above.
            _dropChancesAtFillGridAbstract = GetDropChancesFromProbabilities(_probabilitiesAtFillGridAbstract);
            _dropChancesAtFillGridRunes = GetDropChancesFromProbabilities(_probabilitiesAtFillGridRunes);
            _dropChancesAtFillGridObstacles = GetDropChancesFromProbabilities(_probabilitiesAtFillGridObstacles);
            _dropChancesAtFillGridEnemies = GetDropChancesFromProbabilities(_probabilitiesAtFillGridEnemies);
            _dropChancesAtFillGridSpecials = GetDropChancesFromProbabilities(_probabilitiesAtFillGridSpecials);
        }

        private void InitProbabilitiesParametersAtAddingNewObjects()
        {
            _objectTypesAtAddingNewObjectsAbstracts =
                Helper.CopyToArrayFromDictionaryKeys(_dictionaryAddNewObjectProbabilityAbstract);

            _probabilitiesAtAddingNewObjectsAbstracts =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryAddNewObjectProbabilityAbstract);


            _objectTypesAtAddingNewObjectsEnemies =
                Helper.CopyToArrayFromDictionaryKeys(_dictionaryAddNewObjectProbabilityEnemies);

            _probabilitiesAtAddingNewObjectsEnemies =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryAddNewObjectProbabilityEnemies);


            _objectTypesAtAddingNewObjectsRunes =
                Helper.CopyToArrayFromDictionaryKeys(_dictionaryAddNewObjectProbabilityRunes);

            _probabilitiesAtAddingNewObjectsRunes =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryAddNewObjectProbabilityRunes);


            _objectTypesAtAddingNewObjectsObstacles =
                Helper.CopyToArrayFromDictionaryKeys(_dictionaryAddNewObjectProbabilityObstacles);

            _probabilitiesAtAddingNewObjectsObstacles =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryAddNewObjectProbabilityObstacles);


            _objectTypesAtAddingNewObjectsSpecials =
                Helper.CopyToArrayFromDictionaryKeys(_dictionaryAddNewObjectProbabilitySpecials);

            _probabilitiesAtAddingNewObjectsOthers =
                Helper.CopyToArrayFromDictionaryValues(_dictionaryAddNewObjectProbabilitySpecials);


            // Drop chances are built per category in the same way as for the fill grid, so each
            // chance array lines up with its identifier array.
            _dropChancesAtAddingNewObjectsAbstractTypes =
                GetDropChancesFromProbabilities(_probabilitiesAtAddingNewObjectsAbstracts);

            _dropChancesAtAddingNewObjectsRunes =
                GetDropChancesFromProbabilities(_probabilitiesAtAddingNewObjectsRunes);

            _dropChancesAtAddingNewObjectsEnemies =
                GetDropChancesFromProbabilities(_probabilitiesAtAddingNewObjectsEnemies);

            _dropChancesAtAddingNewObjectsObstacles =
                GetDropChancesFromProbabilities(_probabilitiesAtAddingNewObjectsObstacles);

            _dropChancesAtAddingNewObjectsSpecials =
                GetDropChancesFromProbabilities(_probabilitiesAtAddingNewObjectsOthers);
        }

        #endregion Init

        #region IDataProviderSimple Members

        #region  using for Fill Grid

        /// <summary>
        /// Each read makes a fresh random pick from Helper.ColorsDefaultArray, so two reads can
        /// return different colors.
        /// </summary>
        public ColorEnum RandomColor
        {
            get
            {
                var result = RandomProvider.GetRandomInArray(_colors);
                return result;
            }
        }

        /// <summary>
        /// Exposes only the abstract-type identifiers, not the rune, enemy, obstacle or special
        /// ones.
        /// </summary>
        public ObjectTypeIdentifier[] ObjectTypesForFillGrid
        {
            get { return _objectTypesAtFillGridAbstracts; }
        }

        public ObjectTypeIdentifier[] ObjectTypesForAddingNewObjects
        {
            get { return _objectTypesAtAddingNewObjectsAbstracts; }
        }

        /// <summary>
        /// Throws when the level defines no abstract types for grid filling. The string argument is
        /// only appended to the error message.
        /// </summary>
        public ObjectTypeIdentifier GetRandomTypeAbstractAtFillingGrid()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtFillGridAbstracts,
                _dropChancesAtFillGridAbstract, "Abstract Types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteRuneTypeFillGrid()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtFillGridRunes,
                _dropChancesAtFillGridRunes, "Rune Types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteObstacleTypeFillGrid()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtFillGridObstacles,
                _dropChancesAtFillGridObstacles, "Obstacle Types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeFillGrid()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtFillGridEnemies,
                 _dropChancesAtFillGridEnemies, "Enemies types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteSpecialTypeFillGrid()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtFillGridSpecials,
                 _dropChancesAtFillGridSpecials, "Special Types");
            return result;
        }

        /// <summary>
        /// Maps each Probability to its DropChance at the same index. For example, DropChance
        /// values 0.5 and 0.3 give [0.5, 0.3], and an empty input gives an empty array.
        /// </summary>
        private float[] GetDropChancesFromProbabilities(Probability[] probabilities)
        {
            var chances = new float[probabilities.Length];

            for (int i = 0; i < probabilities.Length; i++)
            {
                var probability = probabilities[i];
                chances[i] = probability.DropChance;
            }
            return chances;
        }

        #endregion

        #region  using for Add New Object

        public ObjectTypeIdentifier GetRandomTypeAbstractAtAddingNewObject()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtAddingNewObjectsAbstracts,
                _dropChancesAtAddingNewObjectsAbstractTypes, "Abstract Types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteRuneTypeAddNewObject()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtAddingNewObjectsRunes,
                _dropChancesAtAddingNewObjectsRunes, "Rune Types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteObstacleTypeAddNewObject()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtAddingNewObjectsObstacles,
                _dropChancesAtAddingNewObjectsObstacles, "Obstacle Types");
            return result;
        }

        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtAddingNewObjectsEnemies,
                _dropChancesAtAddingNewObjectsEnemies, "Enemies types");
            return result;
        }

        /// <summary>
        /// Draws a random enemy only to borrow its color, then pairs that color with the requested
        /// type. If the draw returns an identifier with color Red, the result is (enemyType, Red).
        /// It throws when no enemies are configured for adding, even though the drawn type is
        /// discarded.
        /// </summary>
        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject(ObjectTypeEnum enemyType)
        {
            var returnIdentifier = GetRandomConcreteEnemyTypeAddNewObject();

            var correctedReturnIdentifier = new ObjectTypeIdentifier(enemyType, returnIdentifier.Color);

            return correctedReturnIdentifier;
        }

        public ObjectTypeIdentifier GetRandomConcreteSpecialTypeAddNewObject()
        {
            var result = ValidateAndReturnIdentifier(_objectTypesAtAddingNewObjectsSpecials,
                _dropChancesAtAddingNewObjectsSpecials, "Specific Types like Collect Match, Dropping, ...");
            return result;
        }

        /// <summary>
        /// Shared draw for every getter. An empty identifier array throws with details appended to
        /// the error message. A single identifier is returned without touching the random provider
        /// or its weight. Otherwise a weighted pick is made using probabilities, which must be
        /// index-aligned with identifiers.
        /// </summary>
        private static ObjectTypeIdentifier ValidateAndReturnIdentifier(ObjectTypeIdentifier[] identifiers, float[] probabilities, string details)
        {
            if (identifiers.Length == 0)
            {
                throw new UnityException(ErrorMessages.ErrorNoDataForType + details);
            }

            var returnIdentifier = identifiers.Length == 1 ?
                identifiers[0] : RandomProvider.GetRandomFromArrayWithProbability(identifiers, probabilities);

            return returnIdentifier;
        }

        #endregion


        #endregion

        #region IDataProvider Members

        /// <summary>
        /// Delegates to the object storage, which supplies the pack through its out parameter.
        /// </summary>
        public BaseReliefObject[][] GetLocationPack(LocationTypeEnum locationType)
        {
            BaseReliefObject[][] locationPack;

            _objectStorage.AddLocationPack(locationType, out locationPack);

            return locationPack;
        }

        /// <summary>
        /// Returns the dictionary this provider holds, not a snapshot. Changes made by the caller
        /// are not reflected in the arrays the random getters read.
        /// </summary>
        public Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesFillGrid()
        {
            return _dictionaryFillGridProbabilityAbstract;
        }

        public Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesAdding()
        {
            return _dictionaryAddNewObjectProbabilityAbstract;
        }

        #endregion
    }
}
