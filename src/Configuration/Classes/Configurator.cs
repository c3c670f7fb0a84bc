/*
 * Builds strategy configurations and attaches them to puzzle objects of type T and to animated
 * player objects. Each public SetConfiguration overload picks a private GetConfiguration* builder
 * by object type or player role. That builder starts from a default configuration whose behaviours
 * are all No* null objects, replaces the ones the type needs, and assigns the result to the
 * object's Configuration. The constructor fills a per-act table of particle and explosion bases
 * for the rich flash systems, and GetFlashConfiguration falls back to its WithoutAction entry.
 * SetWorkingArea supplies the start offset and grid size for every puzzle configuration, and
 * ActivateScoreDictionary fills the score table handed to scorable types, so both should run
 * before configuring objects that need them. Some builders also write level feature flags into the
 * object storage or ask it to create a companion object.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Game.GameplayWorkers.WorkerMagePlayerRole.WorkerMageGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerComboMode;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.MovingEffects;
using Assets.Scripts.State;
using Assets.Scripts.Strategy.Animation.Classes;
using Assets.Scripts.Strategy.Classes;
using Assets.Scripts.Strategy.Classes.Abilities;
using Assets.Scripts.Strategy.Classes.Abilities.Gearable;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Classes.Abilities.NullObjects;
using Assets.Scripts.Strategy.Classes.BackgroundTexturable;
using Assets.Scripts.Strategy.Classes.Borderable;
using Assets.Scripts.Strategy.Classes.Colorable;
using Assets.Scripts.Strategy.Classes.Kickable;
using Assets.Scripts.Strategy.Classes.Movable;
using Assets.Scripts.Strategy.Classes.PowerUpFlashable;
using Assets.Scripts.Strategy.Classes.RunicDoor;
using Assets.Scripts.Strategy.Classes.Scorable;
using Assets.Scripts.Strategy.Classes.SlimeNew;
using Assets.Scripts.Strategy.Classes.Textable;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Game;
using UnityEngine;

namespace Assets.Scripts.Configuration.Classes
{
    // Essence: Configurator of different Strategy to different objects
    public class Configurator<T> : IConfigurator<T> where T : PuzzleGameObject
    {
        /// <summary>
        /// Maps each gameplay act to the particle and explosion bases read by the rich flash
        /// systems. Its WithoutAction entry is the fallback for any act without a key, so that
        /// entry must always stay present.
        /// </summary>
        private readonly Dictionary<GamePlayActUnit, FlashConfiguration> _dictionaryFlashConfiguration;
        /// <summary>
        /// Receives level feature flags and creates companion objects such as the prison background
        /// and the pocket overlay. It is also handed to the rich particle and rich explosion
        /// strategies.
        /// </summary>
        private readonly IObjectStorage<T> _objectStorage;
        /// <summary>
        /// Passed into every StrategyConfigurationLifeManagement and into main-role and enemy
        /// abilities. The public ManagementMediator getter throws when this is null, but the
        /// builders pass it on as it is.
        /// </summary>
        private IManagementMediator _managementMediator;
        /// <summary>
        /// Only SetWorkingArea assigns this and _dimension, and each puzzle configuration receives
        /// them when it is built. Because SetWorkingArea assigns new objects, configurations built
        /// before a later call keep the old values.
        /// </summary>
        private Point _startOffset;
        private GridDimension _dimension;
        /// <summary>
        /// Score table handed to every ScorablePuzzle built here. It stays null until
        /// ActivateScoreDictionary runs, and the builders pass its current value, null included.
        /// </summary>
        private Dictionary<GameUnitStruct, IGameUnitSpec> _scoresConstants;

        /// <summary>
        /// The mediator is stored as given; only the ManagementMediator getter checks it for null.
        /// </summary>
        public Configurator(IObjectStorage<T> objectStorage, IManagementMediator mediator)
        {
            _objectStorage = objectStorage;
            _dictionaryFlashConfiguration = new Dictionary<GamePlayActUnit, FlashConfiguration>();
            _managementMediator = mediator;
            // Must run before any GetFlashConfiguration call, because the fallback reads the
            // WithoutAction key written here.
            InitFlashDictionaryForGamePlayActs();
            InitSplashScreensDictionary();
        }

        public void ActivateScoreDictionary()
        {
            // A non-null table means activation already happened, so later calls keep the existing
            // entries and never refill or replace the dictionary.
            if (_scoresConstants != null) return;

            _scoresConstants = new Dictionary<GameUnitStruct, IGameUnitSpec>();

          if (GameData.Instance.GlobalLevelOptions.UseExternalGridFiller)
            {
                ScoreProvider.FillDictionaryWithScore(_scoresConstants);
            }
            else
            {
                ScoreProvider.FillDictionaryWithScore(_scoresConstants);
            }
        }

        private void InitSplashScreensDictionary()
        {
        }

        /// <summary>
        /// Returns the same dictionary object that was passed to the ScorablePuzzle constructors,
        /// or null before ActivateScoreDictionary has run.
        /// </summary>
        public IDictionary<GameUnitStruct, IGameUnitSpec> ScoresConstants
        {
            get
            {
                return _scoresConstants;
            }
        }

        /// <summary>
        /// Returns the act's particle and explosion pair. For example, Sword gives
        /// CFXM3_Fireball_A_Yellow and CFXM3_LightBall_A. An act with no entry gets whatever
        /// WithoutAction holds at the time of the call.
        /// </summary>
        public FlashConfiguration GetFlashConfiguration(GamePlayActUnit gamePlayActUnit)
        {
            if (_dictionaryFlashConfiguration.ContainsKey(gamePlayActUnit))
                return _dictionaryFlashConfiguration[gamePlayActUnit];
            // the board's own acts (Standard, Players...) have no entry: they take the plain act's effects
            return _dictionaryFlashConfiguration[GamePlayActUnit.WithoutAction];
        }

        /// <summary>
        /// Creates a fresh repository on every call and returns it through the out parameter. All
        /// workers and the manager are built on the same cellSuperVisor, and the manager is
        /// attached only after all fourteen workers have been added.
        /// </summary>
        public void InitGamePlayWorkersAndSetConfiguration(ICellSuperVisor cellSuperVisor, out IRepositoryWorkers<BaseWorker> workersRepository)
        {
            workersRepository = new WorkersRepository<BaseWorker>();

            // Workers are added in one fixed sequence, with the warrior and ranger combo variants
            // ahead of their parent workers; the repository receives them in exactly this order.
            workersRepository.Add(new WorkerWarriorParentCombo(cellSuperVisor));
            workersRepository.Add(new WorkerRangerParentCombo(cellSuperVisor));
            workersRepository.Add(new WorkerWarriorParent(cellSuperVisor));
            workersRepository.Add(new WorkerRangerParent(cellSuperVisor));
            workersRepository.Add(new WorkerMageParent(cellSuperVisor));
            workersRepository.Add(new WorkerSlimes(cellSuperVisor));
            workersRepository.Add(new WorkerDiggings(cellSuperVisor));
            workersRepository.Add(new WorkerHumanoidIced(cellSuperVisor));
            workersRepository.Add(new WorkerCreatorPowerUp(cellSuperVisor));
            workersRepository.Add(new WorkerRunicDoor(cellSuperVisor));
            workersRepository.Add(new WorkerStandard(cellSuperVisor));
            workersRepository.Add(new WorkerCollectMatch(cellSuperVisor));
            workersRepository.Add(new WorkerThreePartsBreakableObstacle(cellSuperVisor));
            workersRepository.Add(new WorkerPlayers(cellSuperVisor));

            var workersManager = new WorkersManager(cellSuperVisor);

            workersRepository.SetManagerWorkers(workersManager);
        }

        /// <summary>
        /// Replaces only the WithoutAction entry. That also changes the fallback for every act
        /// without its own key, while acts with keys, such as Sword, keep their pairs.
        /// </summary>
        public void SetTestFlashConfiguration(ObjectTypeEnum particleBase, ObjectTypeEnum explosionBase)
        {
            _dictionaryFlashConfiguration[GamePlayActUnit.WithoutAction] = new FlashConfiguration(particleBase, explosionBase);
        }

        /// <summary>
        /// Acts given Undefined for a base still have a key, so they never fall back to
        /// WithoutAction; they pass Undefined on to the rich systems. An act missing from this list
        /// takes the WithoutAction pair instead.
        /// </summary>
        private void InitFlashDictionaryForGamePlayActs()
        {
            _dictionaryFlashConfiguration[GamePlayActUnit.GameplayWelcome] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.MainInstruction] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PuzzleGoldGrow] = new FlashConfiguration(ObjectTypeEnum.Undefined
                 , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.GoldGrowGameplayInstruction] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.Gameplay] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            // This is the fallback entry read by GetFlashConfiguration. SetTestFlashConfiguration
            // may overwrite it after construction.
            _dictionaryFlashConfiguration[GamePlayActUnit.WithoutAction] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A_Blue
            , ObjectTypeEnum.CFXM3_LightBall_A_Blue);

            // The first argument is the particle base, read by the particle-system path. The
            // second is the explosion base, read by the explosion-system path. Sword is also the
            // act used by the three-argument SetConfiguration overload.
            _dictionaryFlashConfiguration[GamePlayActUnit.Sword] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A_Yellow
                , ObjectTypeEnum.CFXM3_LightBall_A);
            _dictionaryFlashConfiguration[GamePlayActUnit.MagicBerserk] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.MagicSword] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpAvalanche] = new FlashConfiguration(ObjectTypeEnum.CFXM3_IceBall_A
            , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpBomb] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.CFXM_Explosion);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpBuble] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpGreen] = new FlashConfiguration(ObjectTypeEnum.CFXM3_LightBall_A_Green
                 , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpGreenGreen] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.CFXM3_Hit_Light_A_Air_Blue);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpGreenYellow] = new FlashConfiguration(ObjectTypeEnum.CFXM3_LightBall_A_Blue
                 , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpGreenRed] = new FlashConfiguration(ObjectTypeEnum.CFXM3_LightBall_A_Blue
                 , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpGreenCollect] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.CFXM_Explosion);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpInstruction] = new FlashConfiguration(ObjectTypeEnum.Undefined
                , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellow] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A
            , ObjectTypeEnum.Undefined);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpMagicStar] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A
            , ObjectTypeEnum.CFXM3_Hit_Fire_A_Air);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpMagicStarSupport] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A
               , ObjectTypeEnum.CFXM3_Hit_Ice_A_Air);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowMatch6] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A
                , ObjectTypeEnum.CFXM3_Hit_Fire_A_Air);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowYellow] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A
                , ObjectTypeEnum.CFXM3_Hit_Fire_B_Air_Yellow);
            // This Support entry uses CFXM3_Hit_Electric_A_Air as its particle base, while
            // PowerUpYellowYellow above uses CFXM3_Fireball_A; both share the same explosion base.
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowYellowSupport] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Hit_Electric_A_Air
                , ObjectTypeEnum.CFXM3_Hit_Fire_B_Air_Yellow);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowRed] = new FlashConfiguration(ObjectTypeEnum.CFXM3_Fireball_A_PurpleBlue
                , ObjectTypeEnum.CFXM3_Hit_Fire_B_Air_Yellow);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowCollect] = new FlashConfiguration(ObjectTypeEnum.CFXM3_IceBall_A_Orange
                , ObjectTypeEnum.CFXM3_Hit_Fire_B_Air_PurpleBlue);
             _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowCollectSupport] = new FlashConfiguration(ObjectTypeEnum.CFXM3_IceBall_A_Orange
                , ObjectTypeEnum.CFXM3_Hit_Fire_B_Air_Yellow);
            _dictionaryFlashConfiguration[GamePlayActUnit.PowerUpYellowCollectStar] = new FlashConfiguration(ObjectTypeEnum.CFXM3_IceBall_A_Orange
                , ObjectTypeEnum.CFXM3_Hit_Fire_A_Air);
        }

        /// <summary>
        /// Starts every puzzle configuration from null objects: no text, score 0, and no colour,
        /// group, humanoid state, border or power-up flash. It also gets NoAbilities inside a
        /// life-management wrapper tied to the mediator, plus the current grid dimension. Builders
        /// then overwrite only the properties their type needs. When addedComponent is given, it is
        /// the companion object, such as a prison background.
        /// </summary>
        private IStrategyConfiguration<T> GetDefaultConfiguration(
            T mainPuzzleObject,
            Point startOffset,
            FlashAreaEnum flashArea,
            T addedComponent = null)
        {
            var stub = new NoTextable();
            var strategyConfiguration = new StrategyConfiguration<T>  
                            (mainPuzzleObject,
                            stub,
                            new NoScorable(0),
                            new NoColorable<T>(),
                             new NoObjectGroupable(),
                             new NoHumanoidStatable(),
                            new NoBordable(), 
                            new NoPowerUpFlashable(),
                            addedComponent,
                            new StrategyConfigurationLifeManagement
                            (new NoAbilities(), _managementMediator),
                            startOffset,
                            flashArea, _dimension);
            return strategyConfiguration;
        }

        /// <summary>
        /// Player counterpart of the default. Movement uses OriginalMovableForAnimatedPlayer and
        /// state uses DefaultStatableAP. Walk, run, attack, super attack, victory, damage,
        /// destruction, super damage and appearance all start as No* objects, and abilities start
        /// as NoAbilities.
        /// </summary>
        private IStrategyConfigurationForPlayer<ActionAreaGameObject> GetDefaultConfiguration(ActionAreaGameObject baseAnimatedObject, 
                                                                                                PlayerRoleEnum playerRole)
        {
            var strategyConfigurationForPlayer = new StrategyConfigurationForPlayer       
                                    (baseAnimatedObject,
                                    playerRole,
                                    new OriginalMovableForAnimatedPlayer(baseAnimatedObject),
                                    new NoWalkableAP(),
                                    new NoRunnableAP(),
                                    new NoAttackableAP(),
                                    new NoSuperAttackableAP(),
                                    new NoVictorableAP(),
                                    new NoDamagableAP(),
                                    new NoDestructionableAP(),
                                    new NoSuperDamagableAP(),
                                    new NoAppearableAP(),
                                    new DefaultStatableAP(baseAnimatedObject),
                                    new StrategyConfigurationLifeManagement
                                    (new NoAbilities(), _managementMediator));
            return strategyConfigurationForPlayer;
        }

        /// <summary>
        /// Configures under the Sword act, so rich particle and explosion objects created this way
        /// take Sword's bases: CFXM3_Fireball_A_Yellow and CFXM3_LightBall_A.
        /// </summary>
        public void SetConfiguration(T baseObject,
                                     ObjectTypeEnum objectType, 
                                     FlashAreaEnum flashArea)
        {
            SetConfiguration(GamePlayActUnit.Sword, baseObject, objectType, flashArea);
        }

        /// <summary>
        /// Chooses the player builder by role, checking enemy roles first and then the three main
        /// roles; the mage goes through the warrior builder. Any other role throws a UnityException
        /// before the object's Configuration is touched. isMannequin switches abilities, scale and
        /// start position to the mannequin variants.
        /// </summary>
        public void SetConfiguration(ActionAreaGameObject baseAnimatedObject, 
                                     PlayerRoleEnum playerRole,
                                     bool isMannequin = false)
        {
            IStrategyConfigurationForPlayer<ActionAreaGameObject> configuration;

            if (playerRole.IsEnemyType())
            {
                configuration = GetConfigurationPlayerEnemy(baseAnimatedObject, playerRole);
                SetConfigurationAndAddedParameters(baseAnimatedObject, configuration);
            }
            else if (playerRole == PlayerRoleEnum.MainRoleWarrior)
            {
                configuration = GetConfigurationPlayerWarrior(baseAnimatedObject, playerRole, isMannequin);
                SetConfigurationAndAddedParameters(baseAnimatedObject, configuration);
            }
            else if (playerRole == PlayerRoleEnum.MainRoleRanger)
            {
                configuration = GetConfigurationPlayerRanger(baseAnimatedObject, playerRole, isMannequin);
                SetConfigurationAndAddedParameters(baseAnimatedObject, configuration);
            }
            else if (playerRole == PlayerRoleEnum.MainRoleMage)
            {
                configuration = GetConfigurationPlayerMage(baseAnimatedObject, playerRole, isMannequin);
                SetConfigurationAndAddedParameters(baseAnimatedObject, configuration);
            }
            else throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForConfiguration);
        }

        /// <summary>
        /// Like the act-based overload, but the caller names the flash base directly and the flash
        /// table is skipped. flashBase becomes the particle base or the explosion base depending on
        /// objectType. Only the two rich flash system types are accepted; anything else throws.
        /// </summary>
        public void SetFlashConfiguration(T baseObject,
                                         ObjectTypeEnum objectType,
                                         ObjectTypeEnum flashBase,
                                         FlashAreaEnum flashArea)
        {
                 IStrategyConfiguration<T> configurationRich;

            if (objectType == ObjectTypeEnum.RichFlashSystemParticle)
            {
                configurationRich = GetConfigurationRichParticleSystem(flashBase, baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configurationRich);
            }
            else if (objectType == ObjectTypeEnum.RichFlashSystemExplosion)
            {
                configurationRich = GetConfigurationRichExplosionSystem(flashBase, baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configurationRich);
            }
            else throw new UnityException(ErrorMessages.ErrorRichFlashSystemTypeIsWrong);
        }

        /// <summary>
        /// Unlike the field used inside the builders, this getter refuses a null mediator and
        /// throws a UnityException.
        /// </summary>
        public IManagementMediator ManagementMediator
        {
            get
            {
                if (_managementMediator == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementMediator);
                }
                return _managementMediator;
            }
        }


        public void SetBackgroundScrollerConfiguration(IBackScroller backScroller)
        {
        }

        /// <summary>
        /// Turns the area into a start point (StartPositionX, StartPositionY) and a grid size
        /// (RangeX, RangeY). For example, an area starting at 2,1 with ranges 8 and 9 gives offset
        /// (2,1) and dimension 8 by 9. Only configurations built afterwards receive the new values.
        /// </summary>
        public void SetWorkingArea(Area area)
        {
            _startOffset = new Point(area.StartPositionX, area.StartPositionY);
            _dimension = new GridDimension(area.RangeX, area.RangeY);
        }


        /// <summary>
        /// Checks objectType in a fixed order and stops at the first match, so a type that passes
        /// several checks takes the earliest branch. The IsSelreliaBranenoIndependentEffect check
        /// comes before the rich systems, the enemy and rune category checks come before the single
        /// types, and the cartoon pack check comes last. A type no branch accepts only logs an
        /// error, and the object's Configuration is left as it was.
        /// </summary>
        public void SetConfiguration(GamePlayActUnit playActUnit,
           T baseObject,
           ObjectTypeEnum objectType,
           FlashAreaEnum flashArea)
        {
            IStrategyConfiguration<T> configuration;
            IStrategyConfiguration<T> configurationRich;

            if (objectType.IsSelreliaBranenoIndependentEffect())
            {
                configuration = GetConfigurationSelreliaEffect(baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.RichFlashSystemParticle)
            {
                // playActUnit matters only here and in the explosion branch, where it selects the
                // flash bases from the table.
                configurationRich = GetConfigurationRichParticleSystem(playActUnit, baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configurationRich);
            }
            else if (objectType == ObjectTypeEnum.RichFlashSystemExplosion)
            {
                configurationRich = GetConfigurationRichExplosionSystem(playActUnit, baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configurationRich);
            }
            else if (objectType.IsEnemyType())
            {
                configuration = GetConfigurationEnemy(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType.IsRuneType())
            {
                configuration = GetConfigurationRune(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.Boss)
            {
                configuration = GetConfigurationBoss(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.Collapse)
            {
                configuration = GetConfigurationCollapse(baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }

            else if (objectType == ObjectTypeEnum.ObstaclePocket)
            {
                configuration = GetConfigurationObstaclePocket(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.Particle)
            {
                configuration = GetConfigurationParticle(baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.Detonator)
            {
                configuration = GetConfigurationDetonator(baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.SpecialDropping)
            {
                configuration = GetConfigurationSpecialDropping(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }

            else if (objectType == ObjectTypeEnum.HumanoidIced)
            {
                configuration = GetConfigurationHumanoidIced(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ObstacleSpaceEmpty)
            {
                configuration = GetConfigurationObstacle(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }

            else if (objectType == ObjectTypeEnum.ObstacleSpaceTextured)
            {
                configuration = GetConfigurationObstacleSpaceTextured(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ObstacleDigging)
            {
                configuration = GetConfigurationObstacleDigging(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ObstacleSpaceBordered)
            {
                configuration = GetConfigurationObstacleSpaceBordered(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.PowerUpWarriorMatch5 ||
                     objectType == ObjectTypeEnum.PowerUpWarriorMatch7 ||
                     objectType == ObjectTypeEnum.PowerUpWarriorMatch6)
            {
                configuration = GetConfigurationPowerUpWarrior(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.PowerUpRangerMatch5 ||
                      objectType == ObjectTypeEnum.PowerUpRangerMatch6 ||
                     objectType == ObjectTypeEnum.PowerUpRangerMatch7)
            {
                configuration = GetConfigurationPowerUpRanger(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ScoreText)
            {
                configuration = GetConfigurationScoreText(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.LabelText || objectType == ObjectTypeEnum.ObstaclePocketAdded)
            {
                // ObstaclePocketAdded, the overlay created by GetConfigurationObstaclePocket, is
                // configured exactly like a label text, with Textable and score-text colouring.
                configuration = GetConfigurationLabelText(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ObstacleSlime)
            {
                configuration = GetConfigurationSlime(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ObstacleSlimeClassic)
            {
                // The classic slime shares the slime builder; the objectType passed on is what
                // keeps the two apart inside their group.
                configuration = GetConfigurationSlime(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.Prison)
            {
                configuration = GetConfigurationPrison(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.PrisonBackground)
            {
                configuration = GetConfigurationPrisonBackground(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.RunicDoor)
            {
                configuration = GetConfigurationRunicDoor(baseObject);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.RunicDoorKey)
            {
                configuration = GetConfigurationRunicDoorKey(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.SpecialCollect1Match)
            {
                configuration = GetConfigurationSpecialCollect_1_Match(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType == ObjectTypeEnum.ObstacleThreePartsBreakable)
            {
                configuration = GetConfigurationObstacleThreePartsBreakable(baseObject, objectType);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }
            else if (objectType.IsCartoonPackEffectType())
            {
                configuration = GetConfigurationFlashObjectRich(baseObject, objectType, flashArea);
                SetConfigurationAndAddedParameters(baseObject, configuration);
            }

            else Debug.LogError(WarningMessages.DefaultStrategyConfigurationForUnknownType);
        }

        /// <summary>
        /// A flash-group effect that stays in place (SimpleMovable with false), is untracked and
        /// has sound on. The object itself is pinned at z -3.0.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationSelreliaEffect(T baseObject, 
            ObjectTypeEnum objectType, FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Flash, objectType);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.IsTracked = false;
            configuration.IsSoundActive = true;
            baseObject.FixedZPosition = -3.0f;

            return configuration;
        }

        /// <summary>
        /// Special collectible: scored from the shared table, coloured by SimpleBackgroundColorable
        /// with a coloured background texture, given an object effect by MovingEffectsManager, and
        /// tracked.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationSpecialCollect_1_Match(T baseObject, ObjectTypeEnum objectType) 
        {
            // The literal 0 converts to FlashAreaEnum's zero value; every builder that is not
            // given a flashArea passes it.
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Special, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Colorable = new SimpleBackgroundColorable<T>(configuration);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.BackgroundTexturable = new ColoredBackgroundTexturable<T>(configuration);
            configuration.MoveEffectable = MovingEffectsManager.SetObjectEffect(configuration);
            configuration.IsTracked = true;

            return configuration;
        }

        /// <summary>
        /// Builder for the PrisonBackground type, the same type GetConfigurationPrison asks the
        /// storage to create. It is an added component that stays in place and is untracked.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationPrisonBackground(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.AddedComponent, objectType);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.IsTracked = false;

            return configuration;
        }

        /// <summary>
        /// A key in the RunicDoorKey group: texture-coloured, original movement with an object
        /// effect from MovingEffectsManager, tracked and with sound on.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRunicDoorKey(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.RunicDoorKey, objectType);
            configuration.Colorable = new ColorableTextures<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.MoveEffectable = MovingEffectsManager.SetObjectEffect(configuration);
            configuration.IsTracked = true;
            configuration.IsSoundActive = true;

            return configuration;
        }

        /// <summary>
        /// The door is an obstacle whose colour, key handling and kick response come from
        /// runic-door strategies. The group type is fixed to RunicDoor instead of coming from a
        /// parameter, so this builder takes no objectType.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRunicDoor(T baseObject)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, ObjectTypeEnum.RunicDoor);
            configuration.Colorable = new ColorableRunicDoor<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Keyable = new DoorKeyable<T>(configuration);
            configuration.Kickable = new RunicDoorKickable<T>(configuration);
            configuration.IsTracked = true;
            configuration.IsSoundActive = true;
            return configuration;
        }

        /// <summary>
        /// Checks for null here, then returns exactly what the warrior builder builds for the same
        /// role and mannequin flag; any difference can come only from playerRole inside the shared
        /// strategies.
        /// </summary>
        private IStrategyConfigurationForPlayer<ActionAreaGameObject> GetConfigurationPlayerMage(ActionAreaGameObject baseAnimatedObject, 
            PlayerRoleEnum playerRole, 
            bool isMannequin=false)
        {
            if (baseAnimatedObject == null) throw new UnityException(ErrorMessages.ErrorNullPuzzleGameObject);
            return GetConfigurationPlayerWarrior(baseAnimatedObject, playerRole,isMannequin);
        }

        /// <summary>
        /// The ranger differs from the warrior in three ways: it keeps NoRunnableAP, uses
        /// AttackableRanger bound to the configuration, and sets neither a moving effect nor an
        /// animator speed. It then gets role abilities and the default scale and position, as the
        /// warrior does.
        /// </summary>
        private IStrategyConfigurationForPlayer<ActionAreaGameObject> GetConfigurationPlayerRanger(ActionAreaGameObject baseAnimatedObject, 
            PlayerRoleEnum playerRole,
            bool isMannequin = false)
        {
            if (baseAnimatedObject == null) 
                throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            var configuration = GetDefaultConfiguration(baseAnimatedObject, playerRole);
            configuration.WalkableAP = new WalkableAP();
            configuration.RunnableAP = new NoRunnableAP();
            configuration.AttackableAP = new AttackableRanger(configuration);
            configuration.SuperAttackableAP = new SuperAttackableAP();
            configuration.VictorableAP = new VictorableAP();
            configuration.DamagableAP = new DamagableAP();
            configuration.DestructionableAP = new DestructionableAP();
            configuration.AppearableAP = new AppearableAP(baseAnimatedObject);
            // Abilities are attached through the configuration's Management object, which wraps
            // NoAbilities until SetAbilityGearable replaces it.
            var managementStrategy = configuration.Management;                                         
            SetAbilityGearable(playerRole, isMannequin, managementStrategy);
            SetMainRoleDefaultTransformState(playerRole, baseAnimatedObject, isMannequin);
            return configuration;
        }

        /// <summary>
        /// The warrior fills every action slot except super damage, adds a moving effect for the
        /// role and runs its animator at 1.5. Abilities and transform then follow from the role and
        /// the mannequin flag.
        /// </summary>
        private IStrategyConfigurationForPlayer<ActionAreaGameObject> GetConfigurationPlayerWarrior(ActionAreaGameObject baseAnimatedObject, 
            PlayerRoleEnum playerRole,
            bool isMannequin = false)
        {
            if (baseAnimatedObject == null) 
                throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            var configuration = GetDefaultConfiguration(baseAnimatedObject, playerRole);
            configuration.WalkableAP = new WalkableAP();
            configuration.RunnableAP = new RunnableAP();
            configuration.AttackableAP = new AttackablePlayer();
            configuration.SuperAttackableAP = new SuperAttackableAP();
            configuration.VictorableAP = new VictorableAP();
            configuration.DamagableAP = new DamagableAP();
            configuration.DestructionableAP = new DestructionableAP();
            configuration.AppearableAP = new AppearableAP(baseAnimatedObject);
            configuration.MoveEffectable = MovingEffectsManager.SetObjectEffect(playerRole, baseAnimatedObject);
            configuration.AnimatorSpeed = 1.5f;
            var managementStrategy = configuration.Management;
            SetAbilityGearable(playerRole, isMannequin, managementStrategy);
            SetMainRoleDefaultTransformState(playerRole, baseAnimatedObject, isMannequin);
            return configuration;
        }

        /// <summary>
        /// A live player gets AbilitiesMainRole wired to the mediator; a mannequin gets
        /// AbilitiesMainRoleMannequin, which is given no mediator.
        /// </summary>
        private void SetAbilityGearable(PlayerRoleEnum playerRole, bool isMannequin, IManagementLife managementStrategy)
        {
            if (!isMannequin)
            {
                managementStrategy.Abilities = new AbilitiesMainRole(managementStrategy, 
                    playerRole, _managementMediator);
            }
            else
            {
                managementStrategy.Abilities = new AbilitiesMainRoleMannequin(managementStrategy, playerRole);
            }
        }

        /// <summary>
        /// Scale comes from GameConstants for a mannequin and from Helper for a live player.
        /// Position always comes from Helper, with the PopupChooseHero view area and the
        /// isMannequin flag passed along.
        /// </summary>
        private static void SetMainRoleDefaultTransformState(PlayerRoleEnum playerRole, ActionAreaGameObject baseAnimatedObject, bool isMannequin)
        {
            if (isMannequin)
            {
                baseAnimatedObject.gameObject.transform.localScale =  GameConstants.GetDefaultMannequinScaling(playerRole);
            }
            else
            {
                baseAnimatedObject.gameObject.transform.localScale =  Helper.GetDefaultScaleForPlayer(playerRole,false,MannequinViewArea.Undefined);
            }

            var startPlayerPosition = Helper.GetDefaultPositionForPlayer(playerRole, isMannequin, MannequinViewArea.PopupChooseHero);
            // Only x and y of the returned position are kept; its z is not used here, unlike the
            // enemy builder, which also sets FixedZPosition.
            baseAnimatedObject.CoordinatesFloat = new FloatPoint(startPlayerPosition.x, startPlayerPosition.y);
        }

        /// <summary>
        /// Enemy avatar: gets attack, victory, damage, super damage, destruction and appearance,
        /// but no walking, running or super attack. It also gets enemy-role abilities tied to the
        /// mediator and is placed at the enemy default position, including its z.
        /// </summary>
        private IStrategyConfigurationForPlayer<ActionAreaGameObject> GetConfigurationPlayerEnemy(ActionAreaGameObject baseAnimatedObject, PlayerRoleEnum playerRole)
        {
            if (baseAnimatedObject == null) 
                throw new UnityException(ErrorMessages.ErrorNullPuzzleGameObject);
            
            // The layer change happens before the configuration is built, so it already applies
            // even if a later step throws.
            Helper.SetGameObjectTo3DLayer(baseAnimatedObject.gameObject);
            var configuration = GetDefaultConfiguration(baseAnimatedObject, playerRole);
            configuration.AttackableAP = new AttackablePlayer();
            configuration.VictorableAP = new VictorableAP();
            configuration.DamagableAP = new DamagableAP();
            configuration.DestructionableAP = new DestructionableAP();
            configuration.SuperDamagableAP = new SuperDamagableAP();
            configuration.AppearableAP = new AppearableAP(baseAnimatedObject);
            configuration.PlayerRole = playerRole;
            configuration.MoveEffectable = MovingEffectsManager.SetObjectEffect(playerRole, baseAnimatedObject);
            configuration.AnimatorSpeed = 1.5f;
            var managementStrategy = configuration.Management;
            managementStrategy.Abilities = new AbilitiesEnemyRole(managementStrategy, playerRole,_managementMediator);

            Vector3 enemyDefaultPosition = Helper.GetAnimatedEnemyDefaultPosition(playerRole);
            FloatPoint defaultPosition = new FloatPoint(enemyDefaultPosition.x, enemyDefaultPosition.y);
            baseAnimatedObject.CoordinatesFloat = defaultPosition;
            baseAnimatedObject.FixedZPosition = enemyDefaultPosition.z;

            return configuration;
        }

        /// <summary>
        /// Puzzle-board enemy: enemy group, texture-coloured and tracked, with a move effect from
        /// SetEffect rather than SetObjectEffect. Its abilities are AbilitiesEnemyPuzzle bound to
        /// PuzzleArea and the object type. Abilities go through ManagementLife here, while the
        /// player builders use Management.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationEnemy(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Enemy, objectType);
            configuration.Colorable = new ColorableTextures<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.MoveEffectable = MovingEffectsManager.SetEffect(configuration);
            configuration.IsTracked = true;
            var managementStrategy = configuration.ManagementLife;
            managementStrategy.Abilities = new AbilitiesEnemyPuzzle(managementStrategy, GameAreaEnum.PuzzleArea, objectType, _managementMediator);

            return configuration;
        }

        /// <summary>
        /// The detonator and particle builders differ only in their flashable: DetonatorFlashable
        /// takes the configuration, ParticlesFlashable takes the object itself. Both are
        /// flash-group, particle-coloured, stationary and untracked.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationDetonator(T baseObject, ObjectTypeEnum objectType, FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Flash, objectType);
            configuration.Colorable = new ColorableParticle<T>(configuration);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.PowerUpFlashable = new DetonatorFlashable<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        private IStrategyConfiguration<T> GetConfigurationParticle(T baseObject, ObjectTypeEnum objectType, FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Flash, objectType);
            configuration.Colorable = new ColorableParticle<T>(configuration);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.PowerUpFlashable = new ParticlesFlashable(baseObject);
            configuration.IsTracked = false;
            return configuration;
        }

        /// <summary>
        /// Besides building a scored, texture-coloured, tracked power-up, this records which ranger
        /// power-up kind the level holds. Match5 sets IsWithPowerUpPreciseShot, Match6 sets
        /// IsWithPowerUpExplosiveArrow, and any other type, here Match7, sets
        /// IsWithPowerUpVolleyShot.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationPowerUpRanger(T baseObject, ObjectTypeEnum objectType)
        {
            // the power-up on the board brings its kind into the level's features, as a dropping does its lines
            _objectStorage.DictionaryParamArray[objectType == ObjectTypeEnum.PowerUpRangerMatch5 ? GameFeatureTypeEnum.IsWithPowerUpPreciseShot
                : objectType == ObjectTypeEnum.PowerUpRangerMatch6 ? GameFeatureTypeEnum.IsWithPowerUpExplosiveArrow : GameFeatureTypeEnum.IsWithPowerUpVolleyShot] = true;
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.PowerUps, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Colorable = new ColorableTextures<T>(configuration);
            configuration.IsTracked = true;

            return configuration;
        }

        /// <summary>
        /// Warrior power-ups match the ranger ones in group, movement, score and colouring, but set
        /// no feature flag and add a move effect from SetEffect.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationPowerUpWarrior(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.PowerUps, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Colorable = new ColorableTextures<T>(configuration);
            configuration.MoveEffectable = MovingEffectsManager.SetEffect(configuration);
            configuration.IsTracked = true;
            return configuration;
        }

        /// <summary>
        /// Digging obstacle: scored, kicked through TexturedKickable with a plain background
        /// texture, untracked and with sound on. Its Speed is lowered to 0.05 directly on the
        /// object.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationObstacleDigging(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Kickable = new TexturedKickable<T>(configuration);
            configuration.BackgroundTexturable = new SimpleBackgroundTexturable<T>(configuration);
            configuration.IsTracked = false;
            configuration.IsSoundActive = true;
            baseObject.Speed = 0.05f;
            return configuration;
        }

        /// <summary>
        /// Adds only BorderableObstacle to the minimal obstacle setup used for empty and textured
        /// spaces.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationObstacleSpaceBordered(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Borderable = new BorderableObstacle<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        /// <summary>
        /// Slime is scored, keyed and kicked through the SlimeNew strategies; it is untracked and
        /// has sound on.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationSlime(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Keyable = new SlimeNewKeyable<T>(configuration);
            configuration.Kickable = new SlimeNewKickable<T>(configuration);
            configuration.IsTracked = false;
            configuration.IsSoundActive = true;
            return configuration;
        }

        /// <summary>
        /// Asks the storage to create a PrisonBackground object at the prison's own coordinates,
        /// receives it through the out parameter and passes it in as the added component.
        /// Afterwards the configuration's custom component is set to z -1.0.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationPrison(T baseObject, ObjectTypeEnum objectType)
        {
            T customPrisonObject;
            _objectStorage.AddGameObject(ObjectTypeEnum.PrisonBackground,
                                         baseObject.Coordinates,
                                         out customPrisonObject,
                                         FlashAreaEnum.Undefined,
                                         false);

            // The background must already exist at this point, because the configuration takes it
            // as its added component.
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0, customPrisonObject);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Keyable = new PrisonKeyable<T>(configuration);
            configuration.Kickable = new PrisonKickable<T>(configuration);
            configuration.BackgroundTexturable = new PrisonBackgroundTexturable<T>(configuration);
            configuration.IsTracked = false;

            var customPuzzleObject = configuration.ComponentCustom;
            customPuzzleObject.FixedZPosition = -1.0f;

            return configuration;
        }

        /// <summary>
        /// Score text and label text get identical setups: added-component group, Textable,
        /// score-text colouring, stationary and untracked.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationScoreText(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.AddedComponent, objectType);
            configuration.Textable = new Textable<T>(configuration);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.Colorable = new ColorableScoreText<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        private IStrategyConfiguration<T> GetConfigurationLabelText(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.AddedComponent, objectType);
            configuration.Textable = new Textable<T>(configuration);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.Colorable = new ColorableScoreText<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        /// <summary>
        /// Textured and empty-space obstacles share this minimal setup; only the object type stored
        /// in the group tells them apart.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationObstacleSpaceTextured(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        private IStrategyConfiguration<T> GetConfigurationObstacle(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        /// <summary>
        /// Iced humanoid: coloured through its kickable background, given a texturing state
        /// strategy, tracked and with sound on.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationHumanoidIced(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.HumanoidIced, objectType);
            configuration.Colorable = new BackgroundTexturedKickableColorable<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.BackgroundTexturable = new ColoredKickableBackgroundTexturable<T>(configuration);
            configuration.TexturingStatable = new HumanoidIcedStatable<T>(configuration);
            configuration.IsTracked = true;
            configuration.IsSoundActive = true;
            return configuration;
        }

        /// <summary>
        /// Uses the same background colouring pair as the iced humanoid, but adds
        /// ThreePartsBreakableKickable and has no texturing state.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationObstacleThreePartsBreakable(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.Colorable = new BackgroundTexturedKickableColorable<T>(configuration);
            configuration.BackgroundTexturable = new ColoredKickableBackgroundTexturable<T>(configuration);
            configuration.Kickable = new ThreePartsBreakableKickable<T>(configuration);
            configuration.IsTracked = true;
            configuration.IsSoundActive = true;
            return configuration;
        }

        /// <summary>
        /// Sets the DroppingLines feature in the storage before building a scored,
        /// background-coloured special that has an object effect and sound on but is untracked.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationSpecialDropping(T baseObject, ObjectTypeEnum objectType)
        {
            _objectStorage.DictionaryParamArray[GameFeatureTypeEnum.DroppingLines] = true;
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Special, objectType);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Colorable = new SimpleBackgroundColorable<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.MoveEffectable = MovingEffectsManager.SetObjectEffect(configuration);
            configuration.BackgroundTexturable = new ColoredBackgroundTexturable<T>(configuration);
            configuration.IsSoundActive = true;
            configuration.IsTracked = false;
            return configuration;
        }

        /// <summary>
        /// Resolves the act to its particle base through GetFlashConfiguration and builds from that
        /// base. For example, PowerUpAvalanche gives CFXM3_IceBall_A, and an act with no entry
        /// gives the WithoutAction particle.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRichParticleSystem(GamePlayActUnit playActUnit, T baseObject, 
                                                                             ObjectTypeEnum objectType,
                                                                             FlashAreaEnum flashArea)
        {
            var configurationFlashConfiguration = GetFlashConfiguration(playActUnit);
            return GetConfigurationRichParticleSystem(configurationFlashConfiguration.ParticleBase, baseObject, 
                                                                                          objectType, 
                                                                                          flashArea);
        }

        /// <summary>
        /// Moves through RichParticleSystemMovable, which wraps a stationary SimpleMovable and is
        /// given the particle base and the storage. The flashable receives only the configuration.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRichParticleSystem(ObjectTypeEnum particleBase, T baseObject,
            ObjectTypeEnum objectType,
            FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.FlashSystem, objectType);
            configuration.IsTracked = false;
            configuration.IsSoundActive = true;

            configuration.Movable = new RichParticleSystemMovable<T>(configuration,
                new SimpleMovable<T>(configuration, false),
                particleBase,
                _objectStorage);
            configuration.PowerUpFlashable = new RichParticleSystemFlashable<T>(configuration);

            return configuration;
        }

        /// <summary>
        /// Same lookup as the particle variant but takes the explosion base; PowerUpBomb, for
        /// example, gives CFXM_Explosion.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRichExplosionSystem(GamePlayActUnit playActUnit, T baseObject,
                                                                              ObjectTypeEnum objectType,
                                                                              FlashAreaEnum flashArea)
        {
            var configurationFlashConfiguration = GetFlashConfiguration(playActUnit);
            var config = configurationFlashConfiguration.ExplosionBase;
          
            return GetConfigurationRichExplosionSystem(config, baseObject, 
                                                                    objectType, 
                                                                    flashArea);
        }

        /// <summary>
        /// Keeps a plain stationary movable and hands the explosion base and the storage to
        /// RichExplosionSystemFlashable instead.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRichExplosionSystem(ObjectTypeEnum explosionBase, T baseObject,
                                                                              ObjectTypeEnum objectType,
                                                                              FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.FlashSystem, objectType);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.IsTracked = false;
            configuration.IsSoundActive = true;
            configuration.PowerUpFlashable = new RichExplosionSystemFlashable<T>(configuration, explosionBase, _objectStorage);

            return configuration;
        }

        /// <summary>
        /// Cartoon pack effect: coloured and played through the FlashObjectRich strategies, pinned
        /// at z -3.0, with sound on by default. Appearing effects are tilted 20 degrees about the x
        /// axis and muted, and disappearing effects are muted. Both checks run, so a type that
        /// counts as both gets the tilt and stays muted.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationFlashObjectRich(T baseObject, 
                                                                          ObjectTypeEnum objectType,
                                                                          FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Flash, objectType);
            configuration.Colorable = new ColorableFlashObjectRich<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.PowerUpFlashable = new PlayableFlashObjectRich(baseObject);
            configuration.IsTracked = false;
            baseObject.FixedZPosition = -3.0f;
            configuration.IsSoundActive = true;

            if (objectType.IsPlayerAppearingEffectType())
            {
                configuration.ComponentMain.gameObject.transform.Rotate(Vector3.right, 20.0f);
                configuration.IsSoundActive = false;
            }
            if (objectType.IsPlayerDisappearingEffectType()) configuration.IsSoundActive = false;

            return configuration;
        }

        /// <summary>
        /// Creates an ObstaclePocketAdded overlay at the pocket's coordinates through the storage
        /// and attaches it as the added component. The pocket itself is texture-coloured, scored
        /// and kicked through KickablePocket.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationObstaclePocket(T baseObject, ObjectTypeEnum objectType)
        {
            // the pocket on the board brings its fill rule into the level's features, as a dropping does its lines
            _objectStorage.DictionaryParamArray[GameFeatureTypeEnum.IronPocket] = true;
            T customPocketObject;
            _objectStorage.AddGameObject(ObjectTypeEnum.ObstaclePocketAdded,
                                         baseObject.Coordinates,
                                         out customPocketObject,
                                         FlashAreaEnum.Undefined,
                                         false);

            var configuration = GetDefaultConfiguration(baseObject, _startOffset,0, customPocketObject);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Obstacle, objectType);
            configuration.Colorable = new ColorableTextures<T>(configuration);
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Kickable = new KickablePocket<T>(configuration);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.IsTracked = false;

            // The custom component is set to z -4.0 and the colour Blue, and its text is set to
            // string.Empty.
            var customPuzzleObject = configuration.ComponentCustom;
            customPuzzleObject.FixedZPosition = -4.0f;
            customPuzzleObject.Color = ColorEnum.Blue;
            customPuzzleObject.Text = string.Empty;

            return configuration;
        }

        /// <summary>
        /// Collapse objects get the Undefined group and only a stationary movable. They are the one
        /// flashArea-taking builder whose group is not Flash or FlashSystem.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationCollapse(T baseObject, ObjectTypeEnum objectType,
            FlashAreaEnum flashArea)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, flashArea);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Undefined, objectType);
            configuration.Movable = new SimpleMovable<T>(configuration, false);
            configuration.IsTracked = false;

            return configuration;
        }

        /// <summary>
        /// Boss gets only the Boss group and original movement, and is untracked.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationBoss(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Boss, objectType);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.IsTracked = false;
            return configuration;
        }

        /// <summary>
        /// Rune: rune-coloured, scored, tracked and given an object effect. This is the only
        /// builder that sets IsDestroyableInTrack.
        /// </summary>
        private IStrategyConfiguration<T> GetConfigurationRune(T baseObject, ObjectTypeEnum objectType)
        {
            var configuration = GetDefaultConfiguration(baseObject, _startOffset, 0);
            configuration.Groupable = new ObjectGroupable(ObjectGroupEnum.Rune, objectType);
            configuration.Colorable = new ColorableRune<T>(configuration);
            configuration.IsDestroyableInTrack = true;
            configuration.Scorable = new ScorablePuzzle<T>(configuration, _scoresConstants);
            configuration.Movable = new OriginalMovable<T>(configuration);
            configuration.MoveEffectable = MovingEffectsManager.SetObjectEffect(configuration);
            configuration.IsTracked = true;

            return configuration;
        }

        /// <summary>
        /// Casts IStrategyConfiguration&lt;T&gt; explicitly to
        /// IStrategyConfiguration&lt;PuzzleGameObject&gt;. The cast succeeds at runtime only if the
        /// configuration object implements that interface; otherwise an InvalidCastException is
        /// thrown.
        /// </summary>
        private void SetConfigurationAndAddedParameters(T baseObject, IStrategyConfiguration<T> configuration)
        {
            baseObject.Configuration = (IStrategyConfiguration<PuzzleGameObject>)configuration;
        }

        /// <summary>
        /// The player overload assigns without a cast because the types already match.
        /// </summary>
        private void SetConfigurationAndAddedParameters(ActionAreaGameObject animatedBaseObject, IStrategyConfigurationForPlayer<ActionAreaGameObject> configuration)
        {
            animatedBaseObject.Configuration = configuration;
        }
    }
}
