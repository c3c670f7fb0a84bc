/*
 * Turns a table of per-type drop probabilities into weighted random picks of object type
 * identifiers for filling and refilling the puzzle grid. A constructor either splits one combined
 * ProbabilitiesDictionary into abstract, rune, enemy, obstacle and special groups or receives
 * those groups ready-made. Both paths end in InitProbabilitiesParameters, which flattens every
 * group into a pair of parallel arrays of identifiers and drop chances. Each public GetRandom
 * method then hands one pair to ValidateAndReturnIdentifier, which throws on an empty group,
 * short-cuts a single entry and otherwise asks RandomProvider for a weighted pick.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Configuration;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class DataProviderSimple: IDataProviderSimple, IProbabilityProvider
    {
        #region Private Fields

        private readonly ColorEnum[] _colors = Helper.ColorsDefaultArray;

        private readonly IObjectStorage<PuzzleGameObject> _objectStorage;

        /// <summary>
        /// Abstract-group table, kept whole so GetDictionaryForAbstractTypesAdding can return it
        /// with each entry's Min and Max, which the drop-chance arrays leave out.
        /// </summary>
        private Dictionary<ObjectTypeIdentifier, Probability> _dictionaryProbabilityAbstract;

        /// <summary>
        /// Identifier arrays per group; element i of each lines up with element i of the matching
        /// drop-chance array, since both are built from the same dictionary in
        /// InitProbabilitiesParameters.
        /// </summary>
        private ObjectTypeIdentifier[] _objectTypesAbstracts;
        private ObjectTypeIdentifier[] _objectTypesEnemies;
        private ObjectTypeIdentifier[] _objectTypesRunes;
        private ObjectTypeIdentifier[] _objectTypesObstacles;
        private ObjectTypeIdentifier[] _objectTypesSpecials;

        // вероятность выпадения, соответствующая значениям объекта  _objectTypesAbstracts
        private float[] _dropChancesAbstractTypes;
        /// <summary>
        /// Drop chances for the rune, obstacle, enemy and special groups, aligned by index with the
        /// identifier arrays above.
        /// </summary>
        private float[] _dropChancesRunes;
        private float[] _dropChancesObstacles;
        private float[] _dropChancesEnemies;
        private float[] _dropChancesSpecials;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Builds from one combined table; a null table throws UnityException through
        /// InitDictionaries before any array is set.
        /// </summary>
        public DataProviderSimple(IObjectStorage<PuzzleGameObject> objectStorage,
            ProbabilitiesDictionary probabilities)
        {
            _objectStorage = objectStorage;
            InitDictionaries(probabilities);
        }



        /// <summary>
        /// Builds from tables already split by group; unlike the other constructor, no null check
        /// is made on these tables here.
        /// </summary>
        public DataProviderSimple(IObjectStorage<PuzzleGameObject> objectStorage,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityAbstract,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityRunes,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityObstacles,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilitySpecials,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityEnemies)
        {
            _objectStorage = objectStorage;
            _dictionaryProbabilityAbstract = dictionaryProbabilityAbstract;

            // InitProbabilitiesParameters takes enemies second, unlike this constructor's
            // parameter order, so the arguments are reordered here and must stay matched by
            // meaning when either list is edited.
            InitProbabilitiesParameters(dictionaryProbabilityAbstract, dictionaryProbabilityEnemies,
                dictionaryProbabilityRunes, dictionaryProbabilityObstacles, dictionaryProbabilitySpecials);

        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Each read draws again through RandomProvider, so two reads can give different colors.
        /// </summary>
        public ColorEnum RandomColor
        {
            get { return RandomProvider.GetRandomInArray(_colors); }
        }

        /// <summary>
        /// Returns the array itself, so a caller that changes its elements changes what
        /// GetRandomTypeAbstractAtAddingNewObject can return.
        /// </summary>
        public ObjectTypeIdentifier[] ObjectTypesForAddingNewObjects
        {
            get { return _objectTypesAbstracts; }
        }

        #endregion Public Properties

        #region Private Methods

        private void InitDictionaries(ProbabilitiesDictionary probabilities)
        {
            if (probabilities == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullTotalProbabilities);
            }
            InitLocalDictionariesAddObject(probabilities);
        }

        /// <summary>
        /// Puts each key of the combined table into one group by the first test it passes, in the
        /// order abstract, rune, enemy, obstacle, special. A key that passes none of them is
        /// dropped and can never be picked; an identifier that passed both the obstacle and the
        /// special test would land only in obstacles.
        /// </summary>
        private void InitLocalDictionariesAddObject(ProbabilitiesDictionary probabilities)
        {
            _dictionaryProbabilityAbstract = new Dictionary<ObjectTypeIdentifier, Probability>();
            var dictionaryProbabilityRunes = new Dictionary<ObjectTypeIdentifier, Probability>();
            var dictionaryProbabilitySpecials = new Dictionary<ObjectTypeIdentifier, Probability>();
            var dictionaryProbabilityEnemies = new Dictionary<ObjectTypeIdentifier, Probability>();
            var dictionaryProbabilityObstacles = new Dictionary<ObjectTypeIdentifier, Probability>();


            var keys = probabilities.Keys;
            foreach (var loopKey in keys)
            {
                var objectTypeIdentifier = (ObjectTypeIdentifier)loopKey;

                if (objectTypeIdentifier.ObjectType.IsAbstractType())
                {
                    _dictionaryProbabilityAbstract.Add(objectTypeIdentifier, probabilities[objectTypeIdentifier]);
                }
                else if (objectTypeIdentifier.ObjectType.IsRuneType())
                {
                    dictionaryProbabilityRunes.Add(objectTypeIdentifier, probabilities[objectTypeIdentifier]);

                }
                else if (objectTypeIdentifier.ObjectType.IsEnemyType())
                {
                    dictionaryProbabilityEnemies.Add(objectTypeIdentifier, probabilities[objectTypeIdentifier]);

                }
                else if (objectTypeIdentifier.IsObstacleValidIdentifier())
                {
                    dictionaryProbabilityObstacles.Add(objectTypeIdentifier, probabilities[objectTypeIdentifier]);

                }
                else if (objectTypeIdentifier.IsSpecialValidIdentifier())
                {
                    dictionaryProbabilitySpecials.Add(objectTypeIdentifier, probabilities[objectTypeIdentifier]);

                }
            }

            InitProbabilitiesParameters(_dictionaryProbabilityAbstract, dictionaryProbabilityEnemies,
                dictionaryProbabilityRunes, dictionaryProbabilityObstacles, dictionaryProbabilitySpecials);
        }

        /// <summary>
        /// Flattens each group into an identifier array and a drop-chance array; Probability values
        /// are reduced to DropChance, so Min and Max survive only in
        /// _dictionaryProbabilityAbstract.
        /// </summary>
        private void InitProbabilitiesParameters(Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityAbstract,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityEnemies,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityRunes,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilityObstacles,
            Dictionary<ObjectTypeIdentifier, Probability> dictionaryProbabilitySpecials)
        {
            _objectTypesAbstracts = Helper.CopyToArrayFromDictionaryKeys(dictionaryProbabilityAbstract);
            var probabilitiesAbstracts = Helper.CopyToArrayFromDictionaryValues(dictionaryProbabilityAbstract);

            _objectTypesEnemies = Helper.CopyToArrayFromDictionaryKeys(dictionaryProbabilityEnemies);
            var probabilitiesEnemies = Helper.CopyToArrayFromDictionaryValues(dictionaryProbabilityEnemies);

            _objectTypesRunes = Helper.CopyToArrayFromDictionaryKeys(dictionaryProbabilityRunes);
            var probabilitiesRunes = Helper.CopyToArrayFromDictionaryValues(dictionaryProbabilityRunes);

            _objectTypesObstacles = Helper.CopyToArrayFromDictionaryKeys(dictionaryProbabilityObstacles);
            var probabilitiesObstacles = Helper.CopyToArrayFromDictionaryValues(dictionaryProbabilityObstacles);


            _objectTypesSpecials = Helper.CopyToArrayFromDictionaryKeys(dictionaryProbabilitySpecials);
            var probabilitiesSpecials = Helper.CopyToArrayFromDictionaryValues(dictionaryProbabilitySpecials);

            _dropChancesAbstractTypes = GetDropChancesFromProbabilities(probabilitiesAbstracts);
            _dropChancesRunes = GetDropChancesFromProbabilities(probabilitiesRunes);
            _dropChancesEnemies = GetDropChancesFromProbabilities(probabilitiesEnemies);
            _dropChancesObstacles = GetDropChancesFromProbabilities(probabilitiesObstacles);
            _dropChancesSpecials = GetDropChancesFromProbabilities(probabilitiesSpecials);
        }

        /// <summary>
        /// Copies DropChance in order, so result[i] belongs to the same entry as probabilities[i];
        /// an empty input gives an empty array.
        /// </summary>
        private float[] GetDropChancesFromProbabilities(Probability[] probabilities)
        {
            var result = new float[probabilities.Length];
            for (var i = 0; i < probabilities.Length; i++)
            {
                var probability = probabilities[i];
                result[i] = probability.DropChance;
            }
            return result;
        }

        #endregion Private Methods


        #region IDataProviderSimple

        public ObjectTypeIdentifier GetRandomTypeAbstractAtAddingNewObject()
        {
            return ValidateAndReturnIdentifier(_objectTypesAbstracts, _dropChancesAbstractTypes, "Abstract Types");
        }

        public ObjectTypeIdentifier GetRandomConcreteRuneTypeAddNewObject()
        {
            return ValidateAndReturnIdentifier(_objectTypesRunes, _dropChancesRunes, "Rune Types");
        }

        public ObjectTypeIdentifier GetRandomConcreteObstacleTypeAddNewObject()
        {
            return ValidateAndReturnIdentifier(_objectTypesObstacles, _dropChancesObstacles, "Obstacle Types");
        }

        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject()
        {
            return ValidateAndReturnIdentifier(_objectTypesEnemies, _dropChancesEnemies, "Enemies types");
        }


        /// <summary>
        /// Draws from the enemy group only to get a color: the returned identifier keeps that color
        /// but takes enemyType as its type. An empty enemy group still throws here, even though the
        /// drawn type is discarded.
        /// </summary>
        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject(ObjectTypeEnum enemyType)
        {
            var objectIdentifier = GetRandomConcreteEnemyTypeAddNewObject();
            return new ObjectTypeIdentifier(enemyType, objectIdentifier.Color);
        }

        public ObjectTypeIdentifier GetRandomConcreteSpecialTypeAddNewObject()
        {
            return ValidateAndReturnIdentifier(_objectTypesSpecials, _dropChancesSpecials, "Specific Types like Collect Match, Dropping, ...");
        }

        /// <summary>
        /// Throws when a group is empty, appending details so the message names the group. With
        /// exactly one entry that entry is returned without looking at its chance, so a lone type
        /// with DropChance 0 is still returned. Two or more entries go to RandomProvider as
        /// parallel identifier and chance arrays.
        /// </summary>
        private static ObjectTypeIdentifier ValidateAndReturnIdentifier(ObjectTypeIdentifier[] identifiers, float[] probabilities, string details)
        {
            if (identifiers.Length == 0)
            {
                throw new UnityException(ErrorMessages.ErrorNoDataForType + details);
            }
            if (identifiers.Length == 1)
            {
                return identifiers[0];
            }
            return RandomProvider.GetRandomFromArrayWithProbability(identifiers, probabilities);
        }

        /// <summary>
        /// The object storage fills the pack through its out parameter, and that pack is returned
        /// unchanged.
        /// </summary>
        public BaseReliefObject[][] GetLocationPack(LocationTypeEnum locationType)
        {
            BaseReliefObject[][] result;
            _objectStorage.AddLocationPack(locationType, out result);
            return result;
        }
        #endregion IDataProviderSimple

        /// <summary>
        /// Returns the stored table itself rather than a copy, so callers comparing by reference
        /// see the same instance on every call.
        /// </summary>
        public Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesAdding()
        {
            return _dictionaryProbabilityAbstract;
        }
    }
}
