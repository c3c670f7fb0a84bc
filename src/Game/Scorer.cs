/*
 * Keeps the running tallies for a puzzle level. There are per-objective counters that track
 * progress toward the level's primary objectives, and a nested aggregator that holds level-wide
 * totals. A caller registers objectives with AddObjectiveType, which sets a flag and seeds a
 * dictionary of zeroed counters keyed by LevelObjectiveIdentifier. Gameplay code then reports
 * events through the Increase methods; many of these bump the aggregator, and each one writes to
 * an objective dictionary only when the matching flag is set. GetObjectiveCriterium hands those
 * dictionaries out as plain objects. GetRestrictionStats and RefreshTrackerActsAmountLabel turn
 * the aggregator's move count into limitation values and into the gameplay dialog's
 * remaining-moves label.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game
{
    /// <summary>
    /// T is the tracked puzzle object type; the counting reads its Color, ObjectType, ObjectGroup,
    /// BackgroundTexture and Configuration. The per-objective dictionaries stay null until their
    /// objective is added, so every write to them sits behind the matching _has flag.
    /// </summary>
    public class Scorer<T, U> : IScorer<T, U> where T : PuzzleGameObject where U : ActionAreaGameObject
    {
        #region Fields
        /// <summary>
        /// The level limitation supplied at construction. RefreshTrackerActsAmountLabel passes it
        /// to the aggregator to work out how many moves are left. GetRestrictionStats does not read
        /// it and switches on its own argument instead.
        /// </summary>
        private readonly LevelObjectiveLimitation _restriction;
        /// <summary>
        /// Per-objective counters, one dictionary per LevelPrimaryObjectiveEnum value. Each is null
        /// until InitLevelObjective builds it with its keys set to zero. Increments read the
        /// existing value first, so a key that was never seeded makes the Dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private IDictionary<LevelObjectiveIdentifier, int> _scoresCollectMatch;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresCollectMatchByType;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresFreeFromCapture;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresFreeFromCaptureByType;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresDroppingByType;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresDropping;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresFillPocketsByType;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresFreeFromPrisonByType;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresKillEnemiesByTypes;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresKillEnemies;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresOpenDoors;
        private IDictionary<LevelObjectiveIdentifier, int> _scoresDigging;
        private IDictionary<LevelObjectiveIdentifier, int> _scores;

        /// <summary>
        /// Objectives registered so far. AddObjectiveType checks this list so each objective is
        /// initialised only once.
        /// </summary>
        private List<LevelPrimaryObjectiveEnum> _levelsObjectivesTypes;

        /// <summary>
        /// One flag per objective, set by InitLevelObjective together with its dictionary. The
        /// Increase methods test these flags instead of null-checking the dictionaries. The
        /// IcedHumanoids flags belong to the FreeFromCapture objectives.
        /// </summary>
        private bool _hasCollectMatchByType;
        private bool _hasDroppingByType;
        private bool _hasKillEnemiesByTypes;
        private bool _hasKillEnemies;
        private bool _hasFillPocketsByType;
        private bool _hasIcedHumanoidsByType;
        private bool _hasFreeFromPrisonByType;
        private bool _hasOpenDoors;
        private bool _hasDropping;
        private bool _hasCollectMatch;
        private bool _hasIcedHumanoids;
        private bool _hasDiggings;
        private bool _hasScores;

        /// <summary>
        /// Level-wide totals that are updated whichever objectives are registered; they are exposed
        /// read-only through Aggregator.
        /// </summary>
        private ScoreAggregator _aggregator;
        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Starts with no objectives and zeroed totals. AddObjectiveType has to be called for an
        /// objective before its events are reported, because events that arrive earlier reach only
        /// the aggregator, never that objective's dictionary.
        /// </summary>
        public Scorer(LevelObjectiveLimitation restriction)
        {
            _restriction = restriction;
            _levelsObjectivesTypes = new List<LevelPrimaryObjectiveEnum>();
            _aggregator = new ScoreAggregator();
        }
        #endregion

        #region Implementation of IScorer
        /// <summary>
        /// Exposes the nested aggregator through its interface, so callers can read totals without
        /// access to the private type.
        /// </summary>
        public IScorerAggregator Aggregator
        {
            get
            {
                return _aggregator;
            }
        }

        /// <summary>
        /// Duplicate calls are ignored. Without the Contains check, a second call would rebuild the
        /// dictionary and reset its counts to zero.
        /// </summary>
        public void AddObjectiveType(LevelPrimaryObjectiveEnum primaryObjectiveType)
        {
            if (!_levelsObjectivesTypes.Contains(primaryObjectiveType))
            {
                _levelsObjectivesTypes.Add(primaryObjectiveType);
                InitLevelObjective(primaryObjectiveType);
            }
        }

        /// <summary>
        /// Maps each objective to its flag and its seeding routine. A value with no case here sets
        /// nothing, and GetObjectiveCriterium later throws for it.
        /// </summary>
        private void InitLevelObjective(LevelPrimaryObjectiveEnum primaryObjectiveType)
        {
            switch (primaryObjectiveType)
            {
                case LevelPrimaryObjectiveEnum.CollectMatchByTypeAndColor:
                    {
                        _hasCollectMatchByType = true;
                        InitCollectMatchByTypeParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.CollectMatch:
                    {
                        _hasCollectMatch = true;
                        InitCollectMatchParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.DroppingByTypes:
                    {
                        _hasDroppingByType = true;
                        InitDroppingByTypeParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.Dropping:
                    {
                        _hasDropping = true;
                        InitDroppingParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.KillEnemiesByTypes:
                    {
                        _hasKillEnemiesByTypes = true;
                        InitKillEnemiesByTypeParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.KillEnemies:
                    {
                        _hasKillEnemies = true;
                        InitKillEnemiesParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.FillPocketsByTypes:
                    {
                        _hasFillPocketsByType = true;
                        InitFillPocketsByTypeParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.FreeFromCaptureByTypes:
                    {
                        _hasIcedHumanoidsByType = true;
                        InitIcedHumanoidsByTypeParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.FreeFromCapture:
                    {
                        _hasIcedHumanoids = true;
                        InitIcedHumanoidsParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.FreeFromPrisonByTypes:
                    {
                        _hasFreeFromPrisonByType = true;
                        InitFreeFromPrisonByTypeParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.OpenRunicDoors:
                    {
                        _hasOpenDoors = true;
                        InitOpenDoorsParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.Digging:
                    {
                        _hasDiggings = true;
                        InitDiggingsParameters();
                    }
                    break;
                case LevelPrimaryObjectiveEnum.Score:
                {
                    _hasScores = true;
                    InitScoresParameters();
                }
                break;
          }
        }

        /// <summary>
        /// Score has a single entry. IncreaseTotalScoreExternally overwrites it with the aggregator
        /// total instead of incrementing it.
        /// </summary>
        private void InitScoresParameters()
        {
            _scores = new Dictionary<LevelObjectiveIdentifier, int>();
            var objectiveIdentifier = new LevelObjectiveIdentifier(LevelPrimaryObjectiveEnum.Score);
            _scores[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// One key per default colour, so IncreaseFillPocketsByType can add to any of those colours
        /// without hitting a missing key.
        /// </summary>
        private void InitFillPocketsByTypeParameters()
        {
            _scoresFillPocketsByType = new Dictionary<LevelObjectiveIdentifier, int>();
            var availableColors = Helper.ColorsDefaultArray;
            foreach (var color in availableColors)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(color);
                _scoresFillPocketsByType[objectiveIdentifier] = 0;
            }
        }

        /// <summary>
        /// Keys are built from the background texture sub-types alone. IncreaseFreeFromPrison
        /// builds its lookup key the same way, from the texture it receives.
        /// </summary>
        private void InitFreeFromPrisonByTypeParameters()
        {
            _scoresFreeFromPrisonByType = new Dictionary<LevelObjectiveIdentifier, int>();
            var freeFromPrisonSubTypes = Helper.GetFreeFromPrisonSubTypesByTexture();
            foreach (var freeFromPrisonSubType in freeFromPrisonSubTypes)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(freeFromPrisonSubType);
                _scoresFreeFromPrisonByType[objectiveIdentifier] = 0;
            }
        }

        /// <summary>
        /// A single entry, which IncreaseDigging overwrites with the latest row count.
        /// </summary>
        private void InitDiggingsParameters()
        {
            _scoresDigging = new Dictionary<LevelObjectiveIdentifier, int>();
            var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.Digging);
            _scoresDigging[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// A single entry for runic doors, incremented by IncreaseOpenDoor.
        /// </summary>
        private void InitOpenDoorsParameters()
        {
            _scoresOpenDoors = new Dictionary<LevelObjectiveIdentifier, int>();
            var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.RunicDoor);
            _scoresOpenDoors[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// One key per enemy role supplied by Helper. IncreaseEnemiesDestructions looks up the
        /// destroyed enemy's active role among these keys.
        /// </summary>
        private void InitKillEnemiesByTypeParameters()
        {
            _scoresKillEnemiesByTypes = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var enemyRoles = Helper.GetEnemyRolesTypes();

            foreach (var enemyType in enemyRoles)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(enemyType);
                _scoresKillEnemiesByTypes[objectiveIdentifier] = 0;
            }
        }

        /// <summary>
        /// A single group-level key that counts every enemy kill, whatever the enemy's role.
        /// </summary>
        private void InitKillEnemiesParameters()
        {
            _scoresKillEnemies = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectGroupEnum.Enemy);
            _scoresKillEnemies[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// Keys form the cross product of dropping textures and default colours; for example, 2
        /// textures and 5 colours give 10 zeroed entries. Each entry pairs a texture with a colour,
        /// the same pair IncreaseDroppingByType builds its key from.
        /// </summary>
        private void InitDroppingByTypeParameters()
        {
            _scoresDroppingByType = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var droppingTextures = Helper.GetDroppingSubTypesByTexture();
            var colors = Helper.ColorsDefaultArray;
            foreach (var droppingTexture in droppingTextures)
            {
                foreach (var colorType in colors)
                {
                    var objectiveIdentifier = new LevelObjectiveIdentifier(droppingTexture, colorType);
                    _scoresDroppingByType[objectiveIdentifier] = 0;
                }
            }

        }

        private void InitDroppingParameters()
        {
            _scoresDropping = new Dictionary<LevelObjectiveIdentifier, int>(2);
            var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.Dropping);
            _scoresDropping[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// The same texture-by-colour cross product as for dropping, here for collect-match pieces.
        /// IncreaseCollectMatchByType gets its lookup key from
        /// Helper.GetInstanseObjectiveIdentifier.
        /// </summary>
        private void InitCollectMatchByTypeParameters()
        {
            _scoresCollectMatchByType = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var collectMatchTextures = Helper.GetCollectMatchSubTypesByTexture();
            var colors = Helper.ColorsDefaultArray;
            foreach (var collectMatchTexture in collectMatchTextures)
            {
                foreach (var colorType in colors)
                {
                    var objectiveIdentifier = new LevelObjectiveIdentifier(collectMatchTexture, colorType);
                    _scoresCollectMatchByType[objectiveIdentifier] = 0;
                }
            }
        }

        /// <summary>
        /// A single entry keyed by SpecialCollect1Match. IncreaseCollectMatch builds its key from
        /// that same type after IncreaseIndividualScore has filtered objects on it.
        /// </summary>
        private void InitCollectMatchParameters()
        {
            _scoresCollectMatch = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.SpecialCollect1Match);
            _scoresCollectMatch[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// Texture-by-colour entries for captured humanoids, read by IncreaseIcedHumanoidsByType.
        /// </summary>
        private void InitIcedHumanoidsByTypeParameters()
        {
            _scoresFreeFromCaptureByType = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var icedHumanoidsTextures = Helper.GetIcedHumanoidSubTypesByTexture();
            var colors = Helper.ColorsDefaultArray;
            foreach (var icedHumanoidsTexture in icedHumanoidsTextures)
            {
                foreach (var colorType in colors)
                {
                    var objectiveIdentifier = new LevelObjectiveIdentifier(icedHumanoidsTexture, colorType);
                    _scoresFreeFromCaptureByType[objectiveIdentifier] = 0;
                }
            }
        }

        /// <summary>
        /// A single entry keyed by HumanoidIced. IncreaseIcedHumanoids bumps it only for objects
        /// whose texturing state is FreeFromTexture.
        /// </summary>
        private void InitIcedHumanoidsParameters()
        {
            _scoresFreeFromCapture = new Dictionary<LevelObjectiveIdentifier, int>(4);
            var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.HumanoidIced);
            _scoresFreeFromCapture[objectiveIdentifier] = 0;
        }

        /// <summary>
        /// Returns the dictionary for the objective itself, typed as object, so the caller sees
        /// later increments without calling again. Throws a UnityException when the objective was
        /// never added (its dictionary is still null) or has no case in this switch.
        /// </summary>
        public object GetObjectiveCriterium(LevelPrimaryObjectiveEnum primaryObjectiveType)
        {
            object primaryObjectiveCriterium = null;
            switch (primaryObjectiveType)
            {
                case LevelPrimaryObjectiveEnum.CollectMatchByTypeAndColor:
                    primaryObjectiveCriterium = _scoresCollectMatchByType;
                    break;
                case LevelPrimaryObjectiveEnum.CollectMatch:
                    primaryObjectiveCriterium = _scoresCollectMatch;
                    break;
                case LevelPrimaryObjectiveEnum.DroppingByTypes:
                    primaryObjectiveCriterium = _scoresDroppingByType;
                    break;
                case LevelPrimaryObjectiveEnum.Dropping:
                    primaryObjectiveCriterium = _scoresDropping;
                    break;
                case LevelPrimaryObjectiveEnum.KillEnemiesByTypes:
                    primaryObjectiveCriterium = _scoresKillEnemiesByTypes;
                    break;
                case LevelPrimaryObjectiveEnum.KillEnemies:
                    primaryObjectiveCriterium = _scoresKillEnemies;
                    break;
                case LevelPrimaryObjectiveEnum.FillPocketsByTypes:
                    primaryObjectiveCriterium = _scoresFillPocketsByType;
                    break;
                case LevelPrimaryObjectiveEnum.FreeFromCaptureByTypes:
                    primaryObjectiveCriterium = _scoresFreeFromCaptureByType;
                    break;
                case LevelPrimaryObjectiveEnum.FreeFromCapture:
                    primaryObjectiveCriterium = _scoresFreeFromCapture;
                    break;
                case LevelPrimaryObjectiveEnum.FreeFromPrisonByTypes:
                    primaryObjectiveCriterium = _scoresFreeFromPrisonByType;
                    break;
                case LevelPrimaryObjectiveEnum.OpenRunicDoors:
                    primaryObjectiveCriterium = _scoresOpenDoors;
                    break;
                case LevelPrimaryObjectiveEnum.Digging:
                    primaryObjectiveCriterium = _scoresDigging;
                    break;
                case LevelPrimaryObjectiveEnum.Score:
                    primaryObjectiveCriterium = _scores;
                    break;
                default:
                    break;
            }
            if (null == primaryObjectiveCriterium)
            {
                throw new UnityException(ErrorMessages.ErrorCanNotDetectLevelPrimaryObjectiveCriterium + " | " + primaryObjectiveType);
            }
            return primaryObjectiveCriterium;
        }

        /// <summary>
        /// Builds a new limitation that holds progress so far, shaped like the requested one. Moves
        /// becomes the tracker act count, Time becomes the aggregator's current time, and
        /// MovesAndTime gets both. Any LimitationType outside these four throws.
        /// </summary>
        public LevelObjectiveLimitation GetRestrictionStats(LevelObjectiveLimitation restriction)
        {
            LevelObjectiveLimitation result;
            switch (restriction.LimitationType)
            {
                case LevelObjectiveLimitationEnum.Undefined:
                    result = new LevelObjectiveLimitation(LevelObjectiveLimitationEnum.Undefined);
                    break;
                case LevelObjectiveLimitationEnum.Moves:
                    result = new LevelObjectiveLimitation(_aggregator.TotalTrackerActs);
                    break;
                case LevelObjectiveLimitationEnum.Time:
                    result = new LevelObjectiveLimitation(_aggregator.CurrentTime);
                    break;
                case LevelObjectiveLimitationEnum.MovesAndTime:
                    result = new LevelObjectiveLimitation(_aggregator.TotalTrackerActs, _aggregator.CurrentTime);
                    break;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidLevelRestriction);
            }

            return result;
        }

        /// <summary>
        /// Adds to the aggregator total first, then copies that total into the Score entry, so the
        /// entry matches the running total. For example, adds of 50 and then 30 leave the entry at
        /// 80.
        /// </summary>
        public void IncreaseTotalScoreExternally(int addedScore)
        {
            _aggregator.IncreaseTotalScoreExternally(addedScore);
            if (_hasScores)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(LevelPrimaryObjectiveEnum.Score);
                _scores[objectiveIdentifier] = _aggregator.TotalScoreCount;
            }
        }

        /// <summary>
        /// Counts one move and refreshes the remaining-moves label straight away, so the dialog
        /// shows the count after this move.
        /// </summary>
        public void IncreaseTotalTrackerActs()
        {
            _aggregator.IncreaseTotalTrackerActs();
            RefreshTrackerActsAmountLabel();
        }

        /// <summary>
        /// Touches the UI only when the aggregator reports a moves-based limit with an amount set.
        /// For time-only or undefined limits, the UIManager lookup is skipped.
        /// </summary>
        public void RefreshTrackerActsAmountLabel()
        {
            bool isNeeded;
            _aggregator.RefreshTrackerActsAmountLabel(_restriction, out isNeeded);
            if (isNeeded)
            {
                var gameplayDialog = UIManager.Instance.GetUiElement<EQUIGameplay>();
                gameplayDialog.UpdateRestrictParameter(_aggregator.KeptMoves);
            }
        }

        /// <summary>
        /// Walks each tracked object once and applies every rule that matches, so one object can
        /// feed both the aggregator and objective dictionaries. The aggregator calls for
        /// collect-match pieces and iced humanoids run whatever the objectives are, while the
        /// dictionary calls also need their flag. Runes go only to the aggregator's per-colour
        /// counts. An empty sequence changes nothing.
        /// </summary>
        public void IncreaseIndividualScore(IEnumerable<T> listOfTrackedObjects)
        {
            foreach (var trackedObject in listOfTrackedObjects)
            {
                var ojectGroup = trackedObject.ObjectGroup;
                if (trackedObject.ObjectType == ObjectTypeEnum.SpecialCollect1Match)
                {
                    _aggregator.IncreaseCollectMatch(trackedObject);
                }
                if (trackedObject.ObjectType == ObjectTypeEnum.HumanoidIced)
                {
                    _aggregator.IncreaseIcedHumanoids(trackedObject);
                }
                if (ojectGroup == ObjectGroupEnum.Rune)
                {
                    IncreaseRuneScore(trackedObject);
                }

                if (_hasCollectMatchByType && trackedObject.ObjectType == ObjectTypeEnum.SpecialCollect1Match)
                {
                    IncreaseCollectMatchByType(trackedObject);
                }
                if (_hasCollectMatch && trackedObject.ObjectType == ObjectTypeEnum.SpecialCollect1Match)
                {
                    IncreaseCollectMatch(trackedObject);
                }
                if (_hasIcedHumanoidsByType && trackedObject.ObjectType == ObjectTypeEnum.HumanoidIced)
                {
                    IncreaseIcedHumanoidsByType(trackedObject);
                }
                if (_hasIcedHumanoids && trackedObject.ObjectType == ObjectTypeEnum.HumanoidIced)
                {
                    IncreaseIcedHumanoids(trackedObject);
                }
            }
        }

        /// <summary>
        /// The key comes from Helper, built from the object's texture and colour. It has to be one
        /// of the keys seeded in InitIcedHumanoidsByTypeParameters.
        /// </summary>
        private void IncreaseIcedHumanoidsByType(T trackedObject)
        {
            var objectiveIdentifier = Helper.GetInstanseObjectiveIdentifier(trackedObject.BackgroundTexture, trackedObject.Color);
            _scoresFreeFromCaptureByType[objectiveIdentifier]++;
        }

        /// <summary>
        /// Counts only humanoids whose texturing state is FreeFromTexture, the same test the
        /// aggregator applies. If the objective is registered from the start, the two counts
        /// therefore agree.
        /// </summary>
        private void IncreaseIcedHumanoids(T trackedObject)
        {
            var state = trackedObject.Configuration.TexturingStatable.StateTexturing;
            if (state == StateTextureEnum.FreeFromTexture)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.HumanoidIced);
                _scoresFreeFromCapture[objectiveIdentifier]++;
            }
        }

        /// <summary>
        /// The key is built from the object's texture and colour, so it has to match one of the
        /// pairs seeded in InitCollectMatchByTypeParameters.
        /// </summary>
        private void IncreaseCollectMatchByType(T trackedObject)
        {
            var objectiveIdentifier = Helper.GetInstanseObjectiveIdentifier(trackedObject.BackgroundTexture, trackedObject.Color);
            _scoresCollectMatchByType[objectiveIdentifier]++;
        }

        /// <summary>
        /// The key is built from the object's own type, which the caller has already restricted to
        /// SpecialCollect1Match. That matches the single seeded key.
        /// </summary>
        private void IncreaseCollectMatch(T trackedObject)
        {
            var objectiveIdentifier = new LevelObjectiveIdentifier(trackedObject.ObjectType);
            _scoresCollectMatch[objectiveIdentifier]++;
        }

        /// <summary>
        /// The per-texture counter is bumped only when this objective is registered, but the
        /// aggregator's prison total rises on every call.
        /// </summary>
        public void IncreaseFreeFromPrison(BackgroundTextureEnum backgroundTexture)
        {
            if (_hasFreeFromPrisonByType)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(backgroundTexture);
                _scoresFreeFromPrisonByType[objectiveIdentifier]++;
            }
            _aggregator.IncreaseFreeFromPrison(); 
        }

        /// <summary>
        /// Changes only the objective counter; the aggregator keeps no door total.
        /// </summary>
        public void IncreaseOpenDoor()
        {
            if (_hasOpenDoors)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.RunicDoor);
                _scoresOpenDoors[objectiveIdentifier]++;
            }
        }

        /// <summary>
        /// Ignores any object type other than SpecialDropping. The aggregator is not touched here;
        /// IncreaseDropping updates it.
        /// </summary>
        public void IncreaseDroppingByType(ObjectTypeEnum objectType, BackgroundTextureEnum backgroundTexture, ColorEnum color)
        {
            if (_hasDroppingByType && objectType == ObjectTypeEnum.SpecialDropping)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(backgroundTexture, color);
                _scoresDroppingByType[objectiveIdentifier]++;
            }
        }

        /// <summary>
        /// The objective counter needs both the flag and the SpecialDropping type, while the
        /// aggregator's dropping total rises on every call, whatever the type.
        /// </summary>
        public void IncreaseDropping(ObjectTypeEnum objectType)
        {
            if (_hasDropping && objectType == ObjectTypeEnum.SpecialDropping)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(objectType);
                _scoresDropping[objectiveIdentifier]++;
            }
            _aggregator.IncreaseDropping();
        }

        /// <summary>
        /// Both the objective entry and the aggregator store the given row count instead of adding
        /// to it, so the latest call wins. For example, calls with 3 and then 5 leave 5.
        /// </summary>
        public void IncreaseDigging(int rowsWithDigging)
        {
            if (_hasDiggings)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectTypeEnum.Digging);
                _scoresDigging[objectiveIdentifier] = rowsWithDigging;
            }
            _aggregator.IncreaseDigging(rowsWithDigging);
        }

        /// <summary>
        /// Only the aggregator tracks slimes; no objective dictionary exists for them.
        /// </summary>
        public void IncreaseSlime()
        {
            _aggregator.IncreaseSlime();
        }

        /// <summary>
        /// Only the aggregator tracks three-part breakables.
        /// </summary>
        public void IncreaseThreePartsBreakable()
        {
            _aggregator.IncreaseThreePartsBreakable();
        }

        /// <summary>
        /// Forwards to the aggregator, which sets each candidate's score from the power-up type; no
        /// counter in this class changes.
        /// </summary>
        public void IncreaseBoostBonuses(ObjectTypeEnum powerUpType, List<PuzzleGameObject> candidatesToDestructionByPowerUp)
        {
            _aggregator.IncreaseBoostBonuses(powerUpType, candidatesToDestructionByPowerUp);
        }

        /// <summary>
        /// One call can raise both the per-role counter and the overall kill counter when both
        /// objectives are registered. The aggregator's kill total rises either way.
        /// </summary>
        public void IncreaseEnemiesDestructions(PlayerRoleEnum enemyActiveRole)
        {
            if (_hasKillEnemiesByTypes)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(enemyActiveRole);
                _scoresKillEnemiesByTypes[objectiveIdentifier]++;
            }
            if (_hasKillEnemies)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(ObjectGroupEnum.Enemy);
                _scoresKillEnemies[objectiveIdentifier]++;
            }
            _aggregator.IncreaseEnemiesDestructions();
        }

        /// <summary>
        /// Adds the whole amount at once; for example, an amount of 3 for Red raises that colour's
        /// entry by 3. Nothing happens when the objective is not registered.
        /// </summary>
        public void IncreaseFillPocketsByType(ColorEnum color, int amount)
        {
            if (_hasFillPocketsByType)
            {
                var objectiveIdentifier = new LevelObjectiveIdentifier(color);
                _scoresFillPocketsByType[objectiveIdentifier] += amount;
            }
        }
        #endregion

        /// <summary>
        /// Runes feed only the aggregator's per-colour totals.
        /// </summary>
        private void IncreaseRuneScore(T trackedObject)
        {
            _aggregator.IncreaseRunesAmount(trackedObject);
        }


        /// <summary>
        /// Holds level-wide totals that the Scorer updates on many events, independent of the
        /// registered objectives. Code outside the Scorer reaches it only through
        /// IScorerAggregator.
        /// </summary>
        private class ScoreAggregator : IScorerAggregator
        {
            #region Fields
            /// <summary>
            /// Running totals, all starting at zero. Most are incremented, but _diggings is
            /// overwritten with each new value and _keptMoves is recomputed from the moves limit.
            /// </summary>
            private int _amountTotalRuneTotalRuneRed;
            private int _amountTotalRuneBlue;
            private int _amountTotalRuneGreen;
            private int _amountTotalRuneYellow;
            private int _amountTotalRunePurple;
            private int _totalScoreCount;
            private int _totalTrackerActs;
            private int _killedEnemies;
            private int _droppings;
            private int _icedHumanoids;
            private int _prisons;
            private int _collectMatch;
            private int _diggings;
            private int _slimes;
            private int _threePartsBreakables;
            /// <summary>
            /// Moves left under a moves limit, clamped at zero. Only RefreshTrackerActsAmountLabel
            /// writes it.
            /// </summary>
            private int _keptMoves;
            private TimeSpan _currentTime = TimeSpan.Zero;
            #endregion

            public int TotalScoreCount
            {
                get
                {
                    return _totalScoreCount;
                }
            }

            public void IncreaseTotalScoreExternally(int addedScore)
            {
                _totalScoreCount += addedScore;
            }

            public void IncreaseTotalTrackerActs()
            {
                _totalTrackerActs++;
            }

            public int TotalTrackerActs
            {
                get
                {
                    return _totalTrackerActs;
                }
            }

            public int KilledEnemies
            {
                get
                {
                    return _killedEnemies;
                }
            }

            public int Droppings
            {
                get
                {
                    return _droppings;
                }
            }

            public int Diggings
            {
                get
                {
                    return _diggings;
                }
            }

            public int IcedHumanoids
            {
                get
                {
                    return _icedHumanoids;
                }
            }

            public int Prisons
            {
                get
                {
                    return _prisons;
                }
            }

            public int Slimes
            {
                get
                {
                    return _slimes;
                }
            }

            public TimeSpan CurrentTime
            {
                get
                {
                    return _currentTime;
                }
            }

            public int KeptMoves
            {
                get
                {
                    return _keptMoves;
                }
            }

            public int CollectMatch
            {
                get
                {
                    return _collectMatch;
                }
            }

            public int ThreePartsBreakables
            {
                get
                {
                    return _threePartsBreakables;
                }
            }

            public int AmountTotalRuneBlue
            {
                get
                {
                    return _amountTotalRuneBlue;
                }
            }

            public int AmountTotalRuneGreen
            {
                get
                {
                    return _amountTotalRuneGreen;
                }
            }

            public int AmountTotalRunePurple
            {
                get
                {
                    return _amountTotalRunePurple;
                }
            }

            public int AmountTotalRuneRed
            {
                get
                {
                    return _amountTotalRuneTotalRuneRed;
                }
            }

            public int AmountTotalRuneYellow
            {
                get
                {
                    return _amountTotalRuneYellow;
                }
            }

            /// <summary>
            /// For Moves or MovesAndTime limits with an amount set, recomputes the moves left as
            /// the limit minus the acts, clamped at zero. For example, a limit of 20 gives 0 after
            /// 23 acts and 8 after 12 acts. It then reports the new value to the analytics service
            /// and sets isNeeded so the Scorer updates the label. In every other case, _keptMoves
            /// is left unchanged and isNeeded is false.
            /// </summary>
            public void RefreshTrackerActsAmountLabel(LevelObjectiveLimitation restriction, out bool isNeeded)
            {
                if (restriction.LimitationType == LevelObjectiveLimitationEnum.Moves || restriction.LimitationType == LevelObjectiveLimitationEnum.MovesAndTime)
                {
                    var movesAmount = restriction.MovesAmount;
                    if (movesAmount != null)
                    {
                        isNeeded = true;
                        var tempKeptMoves = movesAmount.Value - _totalTrackerActs;
                        _keptMoves = tempKeptMoves > 0 ? tempKeptMoves : 0;
                        AnalyticsServices.Instance.RegisterKeptMovesChanged(this, new EventArgsGeneric<int> { SomeObject = _keptMoves });
                        return;
                    }
                }
                isNeeded = false;
            }

            /// <summary>
            /// Adds each object's own Score to the total; an empty sequence leaves the total as it
            /// is.
            /// </summary>
            public void IncreaseTotalPuzzlesScore(IEnumerable<T> listOfTrackedObjects)
            {
                foreach (var trackedObject in listOfTrackedObjects)
                {
                    _totalScoreCount += trackedObject.Score;
                }
            }

            public void IncreaseEnemiesDestructions()
            {
                _killedEnemies++;
            }

            /// <summary>
            /// Colours other than the five listed are not counted.
            /// </summary>
            public void IncreaseRunesAmount(T trackedObject)
            {
                var trackedObjectColor = trackedObject.Color;
                switch (trackedObjectColor)
                {
                    case ColorEnum.Blue:
                        _amountTotalRuneBlue++;
                        break;
                    case ColorEnum.Green:
                        _amountTotalRuneGreen++;
                        break;
                    case ColorEnum.Purple:
                        _amountTotalRunePurple++;
                        break;
                    case ColorEnum.Red:
                        _amountTotalRuneTotalRuneRed++;
                        break;
                    case ColorEnum.Yellow:
                        _amountTotalRuneYellow++;
                        break;
                }
            }

            public void IncreaseDropping()
            {
                _droppings++;

            }

            /// <summary>
            /// Uses the same FreeFromTexture test as the Scorer's objective counter, so
            /// still-captured humanoids are not counted.
            /// </summary>
            public void IncreaseIcedHumanoids(T trackedObject)
            {
                var state = trackedObject.Configuration.TexturingStatable.StateTexturing;
                if (state == StateTextureEnum.FreeFromTexture)
                {
                    _icedHumanoids++;
                }
            }

            public void IncreaseFreeFromPrison()
            {
                _prisons++;
            }

            /// <summary>
            /// Counts one per call; the object itself is not read.
            /// </summary>
            public void IncreaseCollectMatch(T trackedObject)
            {
                _collectMatch++;
            }

            /// <summary>
            /// Overwrites instead of adding, in the same way as the Digging objective entry.
            /// </summary>
            public void IncreaseDigging(int rowsWithDigging)
            {
                _diggings = rowsWithDigging;
            }

            public void IncreaseSlime()
            {
                _slimes++;
            }

            public void IncreaseThreePartsBreakable()
            {
                _threePartsBreakables++;
            }

            /// <summary>
            /// Null candidates are skipped. Each remaining candidate gets its score set from the
            /// power-up type, and no total here changes.
            /// </summary>
            public void IncreaseBoostBonuses(ObjectTypeEnum powerUpType, IEnumerable<PuzzleGameObject> candidatesToDestructionByPowerUp)
            {
                foreach (var candidateToDestructionByPowerUp in candidatesToDestructionByPowerUp)
                {
                    if (candidateToDestructionByPowerUp != null)
                    {
                        candidateToDestructionByPowerUp.SetScore(powerUpType);
                    }
                }
            }
        }
    }
}
