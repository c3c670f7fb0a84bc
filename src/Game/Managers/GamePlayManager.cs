/*
 * A generic singleton that builds and wires the gameplay subsystems for a level. Its private
 * constructor creates the update manager, object storage, cell supervisor, object tracker, kernel,
 * grid filler and level-process service, and registers the per-frame ones with the update manager.
 * Tracker events go through the kernel to the supervisor. Level objective notifications are
 * filtered and raised again as GamePlayManagerEvent. InitInstance must come before Instance, and
 * DestroyInstance unsubscribes, tears down the subsystems and clears the singleton.
 */
namespace Assets.Scripts.Game.Managers
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;
    using Assets.Scripts.AppEngine.Infrascructure.Entity;
    using Assets.Scripts.AppEngine.Infrascructure.Storages;
    using Assets.Scripts.Animation.PlayerObjects;
    using Assets.Scripts.Audio;
    using Assets.Scripts.Configuration.UnitAbilities;
    using Assets.Scripts.GameObjects.BaseGameObjects;
    using Assets.Scripts.GamePlay;
    using Assets.Scripts.Interfaces;
    using Assets.Scripts.Levels;
    using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
    using Assets.Scripts.Shared;
    using Assets.Scripts.Strategy;
    using Assets.Scripts.Strategy.Classes;
    using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
    using Assets.Scripts.Strategy.Interfaces;
    using Assets.Scripts.Game.GridFillers;
    using Assets.Scripts.Game.Kernel;

    public class GamePlayManager<T, U>
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
    {
        #region INSTANCE

        /// <summary>
        /// Being static in a generic class, there is one separate instance for each combination of
        /// T and U.
        /// </summary>
        static GamePlayManager<T, U> _instance;
        readonly ICellSuperVisor _cellSuperVisor;

        /// <summary>
        /// Контролирует заполнение доски.
        /// </summary>
        readonly IGridFiller _gridFiller;

        /// <summary>
        /// Хэндлер ввода.
        /// </summary>
        readonly IInput _inputHandler;

        /// <summary>
        /// Менеджер апдейтов.
        /// </summary>
        readonly IUpdateManager _updateManager;
        IGameKernel _kernel;
        /// <summary>
        /// This is only the starting role; the constructor replaces it through PlayerRole.
        /// </summary>
        PlayerRoleEnum _playerRole = PlayerRoleEnum.MainRoleWarrior;
        IObjectTracker<T> _objectTracker;

        IObjectStorage<T> _objectsStorage;

        IHeroInfo _hero;
        ILevelGamePlayInfo<T, U> _levelGamePlayInfo;

        /// <summary>
        /// These latches make "achieved" and "lost" events go out at most once per instance; the
        /// special-case loss shares the lost latch.
        /// </summary>
        bool _isObjectivesAchived;
        bool _isObjectivesAreLost;
        IServiceLevelProcess _serviceLevelProcess;

        IScorer<T, U> _scorer;

        GridDimension _dimension;
        LocationTypeEnum _locationType;

        /// <summary>
        /// Creates the instance of GamePlayManager class.
        /// </summary>
        /// <param name="area">The field of gameplay.</param>
        /// <param name="levelGamePlayInfo"></param>
        GamePlayManager(Area area, ILevelGamePlayInfo<T, U> levelGamePlayInfo)
        {
            // Order matters here. The storage needs its area and score dictionary before the
            // supervisor is built on it, and the kernel needs both tracker and supervisor. The
            // constructor throws a UnityException when no hero repository exists, after components
            // have already been registered.
            _dimension = new GridDimension(area.RangeX, area.RangeY);

            _updateManager = new GameObject("UpdateManager").AddComponent<UpdateManager>();
            _inputHandler = InputHandler.Instance;
            _updateManager.AddUpdatableComponent(_inputHandler as ICustomUpdatable);
            _levelGamePlayInfo = levelGamePlayInfo;
            _levelGamePlayInfo.LevelGamePlayNotification += CallBackLevelGamePlayInfoNotification;
            // Textures are preloaded for every object type listed in the probabilities of adding
            // new objects.
            PoolManager.LoadRequiredTextureForAddingObjects(_levelGamePlayInfo.ProbabilitiesAddNewObjects);

            _objectsStorage = ObjectsStorage<T>.Instance;
            _objectsStorage.SetWorkingArea(area);
            _objectsStorage.Configurator.ActivateScoreDictionary();
            // The score constants are read before the supervisor exists and are handed to the
            // level-process manager at the end.
            var _objectivesForStorage = _objectsStorage.Configurator.ScoresConstants;


            _cellSuperVisor = CellSuperVisor.InitInstance(_objectsStorage as IObjectStorage<PuzzleGameObject>, _dimension,
                _levelGamePlayInfo as ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject>);
            _scorer = _cellSuperVisor.Scorer as IScorer<T, U>;
            // When the NUnit test option is set, the objectives pack keeps its own scorer.
            if (!GameData.Instance.GlobalLevelOptions.UseNUnitTests)
            {
                _levelGamePlayInfo.ObjectivesPack.Scorer = _scorer;
            }
            _cellSuperVisor.PlayerRole = _playerRole;
            _updateManager.AddUpdatableComponent(_cellSuperVisor as ICustomUpdatable);

            IBackScroller _backScroller = _cellSuperVisor.PlayersAI.Scenarios.BackScroller;
            _updateManager.AddUpdatableComponent(_backScroller);

            // This is a direct cast, so it throws InvalidCastException if the tracker singleton is
            // not an IObjectTracker<T>.
            _objectTracker = (IObjectTracker<T>)ObjectTracker.Instance;
            _objectTracker.SetWorkingArea(area);
            _objectTracker.Changed += StartGamePlayActMouseUpCallBack;
            _updateManager.AddUpdatableComponent(_objectTracker as ICustomUpdatable);

            _kernel = Kernel.InitInstance(_objectTracker as IObjectTracker<PuzzleGameObject>, _cellSuperVisor);

            // The level info decides the filler: the internal filler works from the supervisor and
            // its scorer, and the external one works from the storage.
            if (!levelGamePlayInfo.IsExternalFillGrid)
            {
                _gridFiller = new GridFillerInternal(_cellSuperVisor, _cellSuperVisor.Scorer as Scorer<PuzzleGameObject, ActionAreaGameObject>);
            }
            else
            {
                _gridFiller = new GridFillerExternal(_objectsStorage as IObjectStorage<PuzzleGameObject>, _cellSuperVisor);
            }
            _updateManager.AddUpdatableComponent(_kernel as ICustomUpdatable);
            // Registering the filler's dynamic filler here is what drives its CustomUpdate every
            // frame.
            _updateManager.AddUpdatableComponent(_gridFiller.DynamicFiller as ICustomUpdatable);
            // Without a hero repository the role falls back to Undefined with a warning, but the
            // check below then throws.
            if (RepositoryHeroes.Instance != null)
            {
                PlayerRole = RepositoryHeroes.Instance.CurrentHero.Role;
            }
            else
            {
                Debug.LogWarning(ErrorMessages.ErrorNoValidPlayerType);
                PlayerRole = PlayerRoleEnum.Undefined;
            }

            SoundManager.Instance.InitGameplayManagers(_objectTracker as IObjectTracker<PuzzleGameObject>, _cellSuperVisor);
            // Goes through the setter, so the supervisor is told the location only when it differs
            // from the field's current value.
            LocationType = GameData.LocationType;

            // Updates are opened only after every component has been registered.
            _updateManager.IsClosedUpdate = false;

            if (RepositoryHeroes.Instance != null)
            {
                _hero = RepositoryHeroes.Instance.CurrentHero;
                _hero.GearSet.ToEquipmentIdentifierStructCollection();
            }
            else
            {
                UnityException ex = new UnityException(ErrorMessages.ErrorNoValidIHeroInfo);
                throw ex;
            }

            IManagementMediator _mediator = _objectsStorage.Configurator.ManagementMediator;
            
            _serviceLevelProcess =
                new ServiceLevelProcessManager<T, U>(_cellSuperVisor, _mediator, _hero, _objectivesForStorage);
        }

        #endregion

        #region PROPERTIES

        public event EventHandler<EventArgsGeneric<object>> GamePlayManagerEvent;
        public IServiceLevelProcess ServiceLevelProcess
        {
            get
            {
                return _serviceLevelProcess;
            }
        }
        public ILevelGamePlayInfo<T, U> LevelGamePlayInfo
        {
            get
            {
                return _levelGamePlayInfo;
            }
        }
        public GridDimension Dimension
        {
            get
            {
                return _dimension;
            }
        }
        /// <summary>
        /// The setter forwards to the supervisor only on a real change.
        /// </summary>
        public LocationTypeEnum LocationType
        {
            get
            {
                return _locationType;
            }
            set
            {
                if (_locationType != value)
                {
                    _locationType = value;
                    _cellSuperVisor.LocationType = _locationType;
                }
            }
        }

        /// <summary>
        /// Throws until InitInstance has been called; after DestroyInstance it throws again.
        /// </summary>
        public static GamePlayManager<T, U> Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new Exception(ErrorMessages.ErrorInitGameManager);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Lets callers check for an instance without the exception that Instance throws.
        /// </summary>
        public static bool IsInstasntiated
        {
            get
            {
                return !(_instance == null);
            }
        }

        /// <summary>
        /// Unlike LocationType, this setter always forwards to the supervisor, even when the value
        /// is unchanged.
        /// </summary>
        public PlayerRoleEnum PlayerRole
        {
            get { return _playerRole; }
            set
            {
                _playerRole = value;
                _cellSuperVisor.PlayerRole = _playerRole;
            }
        }

        public IGridFiller GridFiller
        {
            get
            {
                if (_gridFiller == null)
                {
                    UnityException ex = new UnityException(ErrorMessages.ErrorNullIGridFillerImplementation);
                    throw ex;
                }
                return _gridFiller;
            }
        }

        public IUpdateManager UpdateManager
        {
            get { return _updateManager; }
        }

        #endregion

        /// <summary>
        /// The test overload activates the game right after filling. The parameterless overload
        /// below does not, so its caller must call ActivateGame.
        /// </summary>
        public void FillGrid(TestGamePlayFeature playFeature)
        {
            _gridFiller.FillGridByObjects(playFeature);
            ActivateGame();
        }

        public void FillGrid()
        {
            _gridFiller.FillGridByObjects();
        }

        /// <summary>
        /// Needs _hero, which the constructor guarantees. Roles are set up before obstacles, the
        /// runic door, digging and workers are refreshed, and the action-count label is updated
        /// last.
        /// </summary>
        public void ActivateGame()
        {
            _cellSuperVisor.InitMainRoleFirstTime(_hero.GearSet.ToEquipmentIdentifierStructCollection());
            _cellSuperVisor.InitEnemyRoleFirstTime();
            _cellSuperVisor.RefreshObstacleSpaceBordered();
            _cellSuperVisor.ActivateRunicDoor();
            _cellSuperVisor.ActivateDigging();
            _cellSuperVisor.WorkersManager.RefreshCurrentProgressRelations();
            _scorer.RefreshTrackerActsAmountLabel();
        }

        /// <summary>
        /// Initialize the instance for selected dimensions.
        /// </summary>
        /// <param name="dimX"></param>
        /// <param name="dimY"></param>
        /// <param name="levelGamePlayInfo"></param>
        /// <returns></returns>
        public static GamePlayManager<T, U> InitInstance(int dimX, int dimY, ILevelGamePlayInfo<T, U> levelGamePlayInfo)
        {
            // Only the first call builds the manager; later calls ignore the dimensions and level
            // info and return the existing instance.
            if (_instance == null)
            {
                Area _area = GameData.GetArea(dimX, dimY);

                _instance = new GamePlayManager<T, U>(_area, levelGamePlayInfo);
            }
            return _instance;
        }

        /// <summary>
        /// Each check is independent. Achieved is forwarded once, the first of the two loss kinds
        /// is forwarded and blocks the other, and restriction is forwarded every time it arrives.
        /// </summary>
        private void CallBackLevelGamePlayInfoNotification(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventLevelObjectivesAchieved && _isObjectivesAchived == false)
            {
                _isObjectivesAchived = true;
                OnChanged(EventMessages.EventLevelObjectivesAchieved, e.SomeObject);
            }

            if (e.Info == EventMessages.EventLevelObjectivesAreLost && _isObjectivesAreLost == false)
            {
                _isObjectivesAreLost = true;
                OnChanged(EventMessages.EventLevelObjectivesAreLost, e.SomeObject);
            }

            if (e.Info == EventMessages.EventLevelObjectivesAreLostBySpecialCase && _isObjectivesAreLost == false)
            {
                _isObjectivesAreLost = true;
                OnChanged(EventMessages.EventLevelObjectivesAreLostBySpecialCase, e.SomeObject);
            }

            if (e.Info == EventMessages.EventLevelObjectivesAtRestriction)
            {
                OnChanged(EventMessages.EventLevelObjectivesAtRestriction, e.SomeObject);
            }
        }

        /// <summary>
        /// Pause game process.
        /// </summary>
        /// <param name="paused">The result of an operation.</param>
        public void Pause(bool paused)
        {
            // Pausing blocks the mouse, stops the update manager and freezes the animators of both
            // role objects; unpausing reverses all three.
            if (paused)
            {
                _cellSuperVisor.BlockMouse();
            } else
            {
                _cellSuperVisor.UnBlockMouse();
            }

            _updateManager.IsClosedUpdate = paused;

            // A role object that is missing or not of type U becomes null here and is skipped
            // below.
            U _enemyActionAreaObject = _cellSuperVisor.PlayersAI.GetEnemyObject() as U;
            U _mainRoleActionAreaObject = _cellSuperVisor.PlayersAI.GetMainRoleObject() as U;

            SetActivityActionAreaObject(_enemyActionAreaObject, paused);
            SetActivityActionAreaObject(_mainRoleActionAreaObject, paused);
        }
        
        /// <summary>
        /// A non-null object without an Animator throws instead of being skipped.
        /// </summary>
        private void SetActivityActionAreaObject(U actionAreaObject, bool paused)
        {
            if(actionAreaObject != null)
            {
                Animator _animator = actionAreaObject.GetComponent<Animator>();
                if(_animator == null)
                {
                    UnityException ex = new UnityException(ErrorMessages.ErrorNullAnimatorObject);
                    throw ex;
                }
                _animator.enabled = !paused;
            }
        }

        /// <summary>
        /// When a track starts, input is blocked before the kernel passes the tracked positions to
        /// the supervisor.
        /// </summary>
        private void StartGamePlayActMouseUpCallBack(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventTrackStartWork)
            {
                _inputHandler.BlockInput();

                _kernel.ManageMouseUpEvent();
            }
            if(e.Info == EventMessages.EventObjectAddedToTrack || e.Info == EventMessages.EventObjectRemoveFromTrack)
            {
                // This is a direct cast: SomeObject must be a List<PuzzleGameObject> for these two
                // messages, or it throws.
                List<PuzzleGameObject> _selectedObjects = (List<PuzzleGameObject>)e.SomeObject;
                _serviceLevelProcess.RefreshDamageMainRoleLabel(_selectedObjects);
            }
        }

        /// <summary>
        /// When the game is not yet finished, rewards are applied first, with true. Handlers are
        /// removed before the subsystems they belong to are destroyed.
        /// </summary>
        public void DestroyInstance()
        {
            if(_serviceLevelProcess != null && !_serviceLevelProcess.GameIsFinished) _serviceLevelProcess.ApplyLevelRewards(true);
            _levelGamePlayInfo.LevelGamePlayNotification -= CallBackLevelGamePlayInfoNotification;
            _objectTracker.Changed -= StartGamePlayActMouseUpCallBack;
            _objectsStorage.DestroyInstance();
            _objectTracker.DestroyInstance();
            _kernel.DestroyInstance();
            _inputHandler.DestroyInstance();
            _objectsStorage = null;
            _objectTracker = null;
            _kernel = null;
            _instance = null;
        }

        /// <summary>
        /// The delegate is copied first, so the null check and the call see the same handler list.
        /// </summary>
        void OnChanged(string eventInfo, object someObject)
        {
            var handler = GamePlayManagerEvent;
            if (handler != null) handler(this,
                new EventArgsGeneric<object>
                {
                    Info = eventInfo,
                    SomeObject = someObject
                });
        }
    }
}
