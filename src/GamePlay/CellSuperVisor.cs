/*
 * Keeps a two-dimensional grid of cells in step with the puzzle objects held in an object storage,
 * and on each open update pass it pulls pieces down into gaps, slides them diagonally round
 * obstacles and feeds new pieces in at the top row. InitInstance builds the single shared instance
 * and wires together the storage, scorer, data provider, helper, animated players AI and workers,
 * in an order where each part gets the ones it depends on. Storage events keep the cells and a
 * per-point state dictionary current. A play act starts with PreUpdateManage, which resets per-act
 * flags and closes updates. OpenObservationForMovementPuzzleObjects opens the movement loop, and
 * FinalizeGamePlayUnit ends the act by checking objectives and hero health and publishing the
 * score. Coroutines run on an UpdateManager component created at init, because the class itself is
 * not a MonoBehaviour.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Audio;
using Assets.Scripts.Configuration;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Data;
using Assets.Scripts.Game;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Game.PostGamePlayActs;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GamePlay
{
	/// <summary>
	/// CustomUpdate is the per-tick entry point that ICustomUpdatable requires, and StartCoroutine
	/// meets ICoroutine by handing the routine to the UpdateManager component.
	/// </summary>
	public class CellSuperVisor : ICellSuperVisor, ICoroutine, ICustomUpdatable
	{
		/// <summary>
		/// The Info field carries a string message from EventMessages and SomeObject an optional
		/// payload; OnChanged raises this for location changes, stopped movement, stopped fall-down
		/// effects, puzzle sounds and the end of track work.
		/// </summary>
		public event EventHandler<EventArgsGeneric<object>> Changed;

		/// <summary>
		/// Raised only from FinalizeGamePlayUnit, with the scorer's Aggregator as the payload.
		/// </summary>
		public event EventHandler<EventArgsGeneric<object>> ScoreChanged;
		/// <summary>
		/// Raised at the end of each open CustomUpdate pass and on demand through RaiseUpdateEvent.
		/// </summary>
		public event EventHandler UpdateChanged;

		public event EventHandler PreUpdateChanged;

		#region Private Fields

		private IObjectStorage<PuzzleGameObject> _objectStorage;
		private IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;
		private IVisualCellState _visualCellState;
		/// <summary>
		/// One entry per grid point, filled with Empty by InitContainer and then rewritten on
		/// storage add/remove events and by the helper's SetVisualCellState.
		/// </summary>
		private Dictionary<Point, CellStateEnum> _stateCellDictionary;
		private GridDimension _dimension;
		/// <summary>
		/// Static singleton slot; InitInstance fills it only while it is null and DestroyInstance
		/// clears it.
		/// </summary>
		private static CellSuperVisor _instance;
		/// <summary>
		/// Indexed [x, y]. Row 0 is the row pieces fall toward, because movement always goes from j
		/// to j - 1 and new pieces enter from y = DimY.
		/// </summary>
		private Cell[,] _container;
		/// <summary>
		/// Feature switches taken from the storage; lookups index it directly, so asking about a
		/// feature missing from it throws KeyNotFoundException.
		/// </summary>
		private Dictionary<GameFeatureTypeEnum, bool> _dictionaryParamArray;
		/// <summary>
		/// Set once a movement-wait coroutine has started, so later start-move events in the same
		/// act do not start another; PreUpdateManage, StartPostCommands and
		/// OpenObservationForMovementPuzzleObjects clear it.
		/// </summary>
		private bool _flagWaitingEndAct;
		private List<Point> _trackedPoints;
		private IRepositoryWorkers<BaseWorker> _workersRepository;
		private IGamePlayHelper<PuzzleGameObject> _helper;
		private IConfigurator<PuzzleGameObject> _configurator;
		private IDataProvider _dataProvider;
		private WorkersManager _workersManager;
		private PlayerRoleEnum _playerRole;
		private GamePlayActUnit _playActUnit;
		private IAnimatedPlayersAI _animatedPlayersAI;
		/// <summary>
		/// Starts closed, so CustomUpdate only refreshes selection state until something opens the
		/// movement loop.
		/// </summary>
		private bool _isClosedUpdate = true;
		private UpdateModeEnum _updateMode = UpdateModeEnum.CellUpdates;
		private LocationTypeEnum _locationType;
		private ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject> _levelObjectivesPack;
		private IObjectIdentifierProviderAtAddObject _objectIdentifierProviderAtAddObject;
		/// <summary>
		/// Filled by ActivateDigging from the helper's count of digging rows.
		/// </summary>
		private int _initialDiggingsInStotage;
		/// <summary>
		/// Goes true when a capture or top refill moves a piece during a waiting phase, and stays
		/// true until SetDefaultStateMovementChanceControl clears it.
		/// </summary>
		private bool _isExistsTopElementsForMoving;
		/// <summary>
		/// True from OpenObservationForMovementPuzzleObjects until a pass finds nothing moved, or
		/// until a reset.
		/// </summary>
		private bool _isUnderWaitingMovement;
		/// <summary>
		/// Hosts every coroutine started through StartCoroutine.
		/// </summary>
		private UpdateManager _updateEngine;
		#endregion

		#region API
		/// <summary>
		/// The public constructor sets no fields; InitInstance is the path that builds a working
		/// supervisor.
		/// </summary>
		public CellSuperVisor()
		{
		}

		/// <summary>
		/// Initialize super visor instance
		/// </summary>
		/// <param name="objectStorage">Object storage</param>
		/// <param name="gridDimension">Dimension - X and Y params</param>
		/// <param name="levelGamePlayInfo">Specify level gameplay info</param>
		/// <returns>Initialized instance</returns>
		public static ICellSuperVisor InitInstance(IObjectStorage<PuzzleGameObject> objectStorage,
			GridDimension gridDimension, ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> levelGamePlayInfo)
		{
			// Only the first call builds anything; later calls return the existing instance and
			// ignore all three arguments.
			if (_instance == null)
			{
				_instance = new CellSuperVisor();
				// A new scene GameObject carries the UpdateManager, so this plain class can run
				// Unity coroutines.
				_instance._updateEngine = new GameObject("CoroutineEngine").AddComponent<UpdateManager>();

				_instance._dimension = gridDimension;

				// When NUnit test mode is on, LevelGamePlayInfo, the objectives pack and the
				// scorer stay unset, and everything built below gets nulls for them.
				if (!GameData.Instance.GlobalLevelOptions.UseNUnitTests)
				{
					ValidateLevelGameplayInfo(levelGamePlayInfo);
					_instance.LevelGamePlayInfo = levelGamePlayInfo;
					_instance._levelObjectivesPack = _instance.LevelGamePlayInfo.ObjectivesPack;

					LevelObjectiveLimitation restiction = levelGamePlayInfo.ObjectivesPack.Restriction;
					_instance._scorer = new Scorer<PuzzleGameObject, ActionAreaGameObject>(restiction);
				}

				// Point keys are compared with ComparerPoint rather than the default equality.
				IEqualityComparer<Point> comparer = new ComparerPoint();
				_instance._stateCellDictionary = new Dictionary<Point, CellStateEnum>(comparer);

				_instance._objectStorage = objectStorage;
				_instance._configurator = objectStorage.Configurator;
				// The storage handler is attached before the cells exist. Any Changed event raised
				// between here and InitContainer would reach StartEventCallBackForPuzzleGameObject
				// while _container is still null.
				_instance._objectStorage.Changed += _instance.OnChangedCallBack;
				_instance._dictionaryParamArray = objectStorage.DictionaryParamArray;

				// InitContainer reads _dimension, _stateCellDictionary and _objectStorage, so all
				// three must already be set at this point.
				_instance.InitContainer();

				// The selective provider takes the supervisor, the scorer, the level info and the
				// storage, while the plain provider takes only the storage and the level info.
				if (GameData.Instance.GlobalLevelOptions.UseSelectiveDataProvider)
				{
					_instance._dataProvider = new SelectiveDataProvider<PuzzleGameObject, ActionAreaGameObject>(_instance, _instance.Scorer, 
						_instance.LevelGamePlayInfo, _instance.ObjectsStorage);
				}
				else
				{
					_instance._dataProvider = new DataProvider(_instance._objectStorage,
					_instance.LevelGamePlayInfo);
				}

				_instance._helper = new GamePlayHelper<PuzzleGameObject>(_instance);
				_instance._animatedPlayersAI = new AnimatedPlayersAI(_instance);
				// This subscription stays for the lifetime of the instance, and it lets the end of
				// an enemy-destruction scenario finalize the act.
				_instance._animatedPlayersAI.AnimationAIEvent += _instance.UnblockEngineAfterScenario;

				// Built after the scorer, data provider, AI and helper, because it takes all four.
				_instance._objectIdentifierProviderAtAddObject = new ObjectIdentifierProviderAtAddingObject(
					_instance._scorer, _instance._dataProvider, _instance._animatedPlayersAI, _instance._helper);

				// The configurator fills the workers repository through the out parameter, and the
				// workers manager is read from that repository.
				_instance._configurator.InitGamePlayWorkersAndSetConfiguration(_instance, out _instance._workersRepository);
				_instance._workersManager = _instance._workersRepository.WorkersManager;

				// Every RefreshCellState call for locked, added or removed cells goes through this
				// viewer.
				_instance._visualCellState = new NoCellSuperVisor();
				_instance.FlashQualityMode = FlashQualityMode.Rich;

				// Both lists must exist before the first PreUpdateManage, which clears
				// PostContexts and reads TrackedPoints.Count.
				_instance.PostContexts = new List<PostWorkerContext>();
				_instance.TrackedPoints = new List<Point>();
			}
			
			return _instance;
		}

		/// <summary>
		/// Throws UnityException when the level info or its objectives pack is null; it runs before
		/// any level field is assigned.
		/// </summary>
		private static void ValidateLevelGameplayInfo(ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> levelGamePlayInfo)
		{
			if (levelGamePlayInfo == null)
			{
				throw new UnityException(ErrorMessages.ErrorNullLevelGamePlayInfo);
			}

			ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject> objectivePack = levelGamePlayInfo.ObjectivesPack;
			if (objectivePack == null)
			{
				throw new UnityException(ErrorMessages.ErrorNullLevelObjectivesPack);
			}
		}

		public WorkersManager WorkersManager
		{
			get { return _workersManager; }
		}

		/// <summary>
		/// Update mode - cells or puzzle object storage
		/// </summary>
		public UpdateModeEnum UpdateMode
		{
			get
			{
				return _updateMode;
			}
			set { _updateMode = value; }
		}

		/// <summary>
		/// Location type represents specific battle gameplay context
		/// </summary>
		public LocationTypeEnum LocationType
		{
			get { return _locationType; }

			set
			{
				// Assigning the current value returns early, so EventLocationTypeChanged fires
				// only on a real change.
				if (_locationType == value) return;
				_locationType = value;
				OnChanged(EventMessages.EventLocationTypeChanged, _locationType);
			}
		}

		/// <summary>
		/// Cell container array inplement REP - access via X and Y indices
		/// </summary>
		/// <param name="i">First index - X</param>
		/// <param name="j">Second index - Y</param>
		/// <returns>Cell by appropriate indices</returns>
		public Cell this[int i, int j]
		{
			get
			{
				// Returns null once DestroyInstance has dropped the container; indices outside the
				// grid throw IndexOutOfRangeException.
				if (_container == null) return null;
				return _container[i, j];
			}
		}

		public ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> LevelGamePlayInfo { get; private set; }
		public FlashQualityMode FlashQualityMode { get; set; }
		public PlayerRoleEnum PlayerRole
		{
			get { return _playerRole; }
			// Pushes the role to the AI when there is one and to every worker in the repository.
			// The repository is read without a null check, so setting this before InitInstance
			// throws NullReferenceException.
			set
			{
				_playerRole = value;
                if (_animatedPlayersAI != null) _animatedPlayersAI.SetActiveMainRole(value);
				foreach (BaseWorker worker in _workersRepository.GetAll())
				{
					worker.PlayerRole = _playerRole;
				}
			}
		}

		/// <summary>
		/// Cell orchestrator implementation of singleton
		/// </summary>
		/// <returns>Return the only exist orchestrator</returns>
		public static ICellSuperVisor Instance
		{
			get
			{
				return _instance;
			}
		}

		public IVisualCellState VisualCellStateViewer
		{
			get
			{
				return _visualCellState;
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
		/// StartPostCommands swaps in a whole new list rather than editing this one.
		/// </summary>
		public List<Point> TrackedPoints
		{
			get
			{
				return _trackedPoints;
			}
			set
			{
				_trackedPoints = value;
			}
		}

		public Cell[,] Container
		{
			get
			{
				return _container;
			}
		}

		public IObjectStorage<PuzzleGameObject> ObjectsStorage
		{
			get
			{
				return _objectStorage;
			}
		}

		public IObjectIdentifierProviderAtAddObject ObjectIdentifierProviderAtAddObject
		{
			get { return _objectIdentifierProviderAtAddObject; }
		}

		public IDataProvider DataProvider { get { return _dataProvider; } }
		public IScorer<PuzzleGameObject, ActionAreaGameObject> Scorer
		{
			get { return _scorer; }
			set { _scorer = value; }
		}

		/// <summary>
		/// Flag indicating closed update or opened for animate progression
		/// </summary>
		public bool IsClosedUpdate
		{
			get { return _isClosedUpdate; }
			set { _isClosedUpdate = value; }
		}

		public bool IsUnderMovementObservation
		{
			get { return _flagWaitingEndAct; }
		}

		public List<PostWorkerContext> PostContexts { get; set; }
		public bool IsComboMode { get; set; }
		public IGamePlayHelper<PuzzleGameObject> PlayHelper { get { return _helper; } }
		public GamePlayActUnit PlayActUnit
		{
			get { return _playActUnit; }
			private set
			{
				_playActUnit = value;
			}
		}

		public IAnimatedPlayersAI PlayersAI
		{
			get { return _animatedPlayersAI; }
		}

		/// <summary>
		/// Opens the per-tick movement loop and starts a waiting phase, so
		/// CheckIfNoPuzzlesForMoving can report the first pass since opening in which no piece was
		/// captured or added.
		/// </summary>
		public void OpenObservationForMovementPuzzleObjects(bool isWaitingMovement = false)
		{
			_flagWaitingEndAct = false;
			_isClosedUpdate = false;
			_isUnderWaitingMovement = true;
		}

		public BaseWorker GetWorkerByType(Type type)
		{
			return _workersRepository.GetByType(type);
		}

		public BaseWorker GetWorkerByType<T>()
		{
			return _workersRepository.GetByType<T>();
		}

		/// <summary>
		/// Throws KeyNotFoundException for a feature type the storage dictionary does not contain.
		/// </summary>
		public bool IsGameFeatureParticipate(GameFeatureTypeEnum featureType)
		{
			return _dictionaryParamArray[featureType];
		}

		/// <summary>
		/// Run before each act: it picks the act mode, prepares effect pools for it, lets workers
		/// pre-update, and then closes updates with the movement flags reset.
		/// </summary>
		public void PreUpdateManage()
		{
			PostContexts.Clear();

			// For example, zero tracked points gives Undefined without asking the helper;
			// otherwise the helper derives the mode from the points and the current role.
			_playActUnit = _trackedPoints.Count == 0 ? GamePlayActUnit.Undefined : _helper.GetGamePlayMode(_trackedPoints, PlayerRole);
			// Pools are prepared before the workers' PreUpdate, so effects are ready when work
			// begins.
			PreInitialize(PlayActUnit);
			
			_workersManager.PreUpdate();

			_flagWaitingEndAct = false;
			_isClosedUpdate = true;

			// Clears the waiting phase and the moved-piece flag, so a new act starts without
			// movement history.
			SetDefaultStateMovementChanceControl();
		}

		private void SetDefaultStateMovementChanceControl()
		{
			_isUnderWaitingMovement = false;
			_isExistsTopElementsForMoving = false;
		}

		/// <summary>
		/// Reads the flash configuration for the act mode and creates a pool only for enum types
		/// whose names begin with the fixed prefix; other types get no pool here.
		/// </summary>
		private void PreInitialize(GamePlayActUnit playActUnit)
		{
			FlashConfiguration flashExplosionAndParticleConfig = _configurator.GetFlashConfiguration(playActUnit);
			ObjectTypeEnum particleBase = flashExplosionAndParticleConfig.ExplosionBase;
			ObjectTypeEnum explosionBase = flashExplosionAndParticleConfig.ParticleBase;

			if (particleBase.ToString().StartsWith("CFXM3_"))
			{
				PoolManager.InitInstanceByType(particleBase);
			}
			if (explosionBase.ToString().StartsWith("CFXM3_"))
			{
				PoolManager.InitInstanceByType(explosionBase);
			}
		}

		#region Gameplay Act Controller

		/// <summary>
		/// Stop gameplay act after movement action
		/// </summary>
		private void StopGameplayActMovements()
		{
			// The first enemy piece to come onto the board brings its enemy into the battle.
			if (!_animatedPlayersAI.IsEnemyExists())
			{
				InitEnemyRoleFirstTime();
			}
			OnChanged(EventMessages.EventMovementStopInternalUsing, null);
            // The helper's coroutine waits for falling to finish and then calls
            // StopGamePlayActEffectsMovements; the movement-stop event goes out before that wait
            // begins.
            StartCoroutine(_helper.WaitWhileFallDown(StopGamePlayActEffectsMovements));
		}

		private void StopGamePlayActEffectsMovements()
		{
			// Only when at least one worker is active or in work does this reset movement control
			// and raise the fall-down stop; otherwise it does nothing.
			bool undercontroll = IsWorkersActive() || IsWorkersInWork();

			if (undercontroll)
			{
				// Cell supervisor section
				SetDefaultStateMovementChanceControl();

				OnChanged(EventMessages.EventFallDownEffectsStopInternalUsing, null);
			}
		}

		#endregion

		/// <summary>
		/// Order matters here: the context is started before TrackedPoints is replaced with its
		/// pseudo points, and the workers then start independently on that new list.
		/// </summary>
		private void StartPostCommands(PostWorkerContext postWorkerContext)
		{
			PlayActUnit = postWorkerContext.PlayActUnit;
			_isClosedUpdate = true;
			_flagWaitingEndAct = false;
			postWorkerContext.Start();
			TrackedPoints = postWorkerContext.PseudoTrackPoints;

			Debug.Log("PSEUDO TRACKED POINTS: " + TrackedPoints.Count);

			_workersManager.IndependentStart(TrackedPoints);			
		}

		/// <summary>
		/// Check level objectives
		/// Notify non achieved objective/winning objective restrictions
		/// </summary>
		public bool CheckLevelObjectiveWinOrLose(bool isWithNotification)
		{
			// With checking switched off this reports "not won" without touching the objectives
			// pack.
			if (LevelGamePlayInfo.NotificationMode == ObjectiveNotificationEnum.WithoutCheckingObjective)
			{
				return false;
			}

			// When the act is not won, restrictions are checked with the same notification flag;
			// the fail type is discarded and the result reflects only the win check.
			bool isWin = _levelObjectivesPack.IsPackObjectivesAchieved(isWithNotification);
			if (!isWin)
			{
				LevelFailTypeEnum failType;
				_levelObjectivesPack.IsRestrictionsValidYet(isWithNotification, out failType);
			}

			return isWin;
		}

		/// <summary>
		/// Set test mode for gameplay act
		/// </summary>
		public void SetTestActMode()
		{
			PlayActUnit = GamePlayActUnit.Test;
		}

		public int InitialDiggingsInStotage
		{
			get { return _initialDiggingsInStotage; }
		}

		/// <summary>
		/// End of game play act
		/// </summary>
		public void FinalizeGamePlayUnit()
		{
			// Resets combo mode and closes updates before any outcome is judged.
			IsComboMode = false;
			_isClosedUpdate = true;

			// A win is counted, and input unblocked, only when no key animation scenario is
			// running; otherwise _isWin stays false for this call.
			_isWin = false;
			if (_animatedPlayersAI.IsFreeFromKeyScenariosExecution)
			{
				// if attack enemy destroyed is last scenario
				UnBlockMouse();

				_isWin = CheckLevelObjectiveWinOrLose(false);
			}

			// Bordered obstacle space is refreshed on every finalize, whatever the outcome.
			RefreshObstacleSpaceBordered();

			// A dead hero is checked only when this call did not record a win.
			if (!_isWin)
			{ // Check lose by health
				CheckHeroHealthAndOfferPurshase();
			}

			// Raise finally objective
			CheckLevelObjectiveWinOrLose(true);

			// Update visual scoring
			OnScoreChanged(EventMessages.EventScoreChanaged, _scorer.Aggregator);

			// For handle event by doing stopping only
			OnChanged(EventMessages.EventTrackStopWork, null);
		}

		#region Hero death

		/// <summary>
		/// Does nothing when there is no main role or it is still alive. Otherwise it blocks input
		/// and either reacts at once or waits for running scenarios to end.
		/// </summary>
		private void CheckHeroHealthAndOfferPurshase()
		{
			ActionAreaGameObject mainRole = _animatedPlayersAI.GetMainRoleObject();
			if (mainRole == null) return;

			if (mainRole.IsAlive) return; // normal mode

			BlockMouse();

			// check current attack scenario (wait for play finishing) or play attack enemy destruction
			if (!_animatedPlayersAI.Scenarios.IsAtExecution)
			{ // Scenarios not executed yet
				// With objective checking off, the hero is recycled instead of raising the
				// EndedHealth restriction.
				if (LevelGamePlayInfo.NotificationMode == ObjectiveNotificationEnum.WithoutCheckingObjective)
				{
					WithoutCheckingObjectiveDestructHeroAndAppearNew();
					return;
				}

				LevelGamePlayInfo.RaiseSpecialEvent(EventMessages.EventLevelObjectivesAtRestriction,
					LevelFailTypeEnum.EndedHealth);
			}
			else
			{ // Wait & check until playing scenarios -> then raise
				// Defers the same decision to AnimatedPlayersAICallBack until the last scenario
				// stops.
				_animatedPlayersAI.AnimationAIEvent += AnimatedPlayersAICallBack;
			}
		}

		private void WithoutCheckingObjectiveDestructHeroAndAppearNew()
		{
			_animatedPlayersAI.RecyclePlayerRole(_playerRole);
		}

		private void AnimatedPlayersAICallBack(object sender, EventArgsGeneric<object> e)
		{
			// Only the last-scenario stop message counts; other AI events leave the subscription
			// in place.
			if (e.Info == EventMessages.EventStopLastAnimationScenario)
			{
				// Unsubscribes itself first, so one death produces exactly one recycle or fail
				// event.
				_animatedPlayersAI.AnimationAIEvent -= AnimatedPlayersAICallBack;

				if (LevelGamePlayInfo.NotificationMode == ObjectiveNotificationEnum.WithoutCheckingObjective)
				{
					WithoutCheckingObjectiveDestructHeroAndAppearNew();
					return;
				}

				LevelGamePlayInfo.RaiseSpecialEvent(EventMessages.EventLevelObjectivesAtRestriction,
						LevelFailTypeEnum.EndedHealth);
			}
		}

		private bool _isWin;

		private void UnblockEngineAfterScenario(object sender, EventArgsGeneric<object> e)
		{
			// Finalizes only when a scenario stop arrives while no key scenario is running and the
			// payload is the main role's enemy-destruction scenario.
			if (e.Info == EventMessages.EventStopAnimationScenario && _animatedPlayersAI.IsFreeFromKeyScenariosExecution)
			{ // enemy destruction OR blocking Enemy_Destroyed -> Main_Attack -> Enemy_Attack -> Enemy_Destroyed...

				var scenAttackEndReached = (AnimationScenario)e.SomeObject;

				if (scenAttackEndReached == AnimationScenario.MainRoleObjectAttackEnemyDestruction)
				{
					FinalizeGamePlayUnit();
				}
			}
		}

		private void DestructHero()
		{
			_animatedPlayersAI.PlayScenarioByExternal(AnimationScenario.EnemyAttackMainRoleDestruction);
		}

		#endregion

		/// <summary>
		/// Set act mode - gameplay, vertical flying etc.
		/// </summary>
		/// <param name="playActUnit">Play act unit mode</param>
		public void SetGamePlayUnit(GamePlayActUnit playActUnit)
		{
			// Sets the mode directly; unlike PreUpdateManage it prepares no effect pools.
			_playActUnit = playActUnit;
		}

		/// <summary>
		/// Subscribe game objects from storage to Cells
		/// </summary>
		public void Subscribe()
		{
			// Binds each object of the AddedComponent group to the cell at its position and skips
			// empty positions; calling it twice attaches GameObjectObserver twice, because C#
			// events accept duplicate handlers.
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY; j++)
				{
					var point = new Point(i, j);
					PuzzleGameObject obj = _objectStorage.GetGameObjectByPosition(point, ObjectGroupEnum.AddedComponent);
					if (obj == null) continue;

					obj.Changed += GameObjectObserver;
					_container[point.X, point.Y].SetGamePlayObject(obj);
				}
			}
		}

		public void BlockMouse()
		{
			InputHandler.Instance.BlockInput();
		}

		public void UnBlockMouse()
		{
			InputHandler.Instance.UnBlockInput();
		}

		/// <summary>
		/// Unsubscrbe game objects from Cells
		/// </summary>
		public void Unsubscribe()
		{
			// Every cell is emptied, and the observer is removed from any object it held,
			// including cells that held nothing.
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY; j++)
				{
					PuzzleGameObject obj = _container[i, j].GamePlayObject;
					if (obj != null)
					{
						obj.Changed -= GameObjectObserver;
					}
					_container[i, j].RemoveGamePlayObject();
				}
			}
		}

		/// <summary>
		/// Automatic updates for cell containing game object - method inherited by parenting interface
		/// </summary>
		public void CustomUpdate()
		{
			// While closed, and only in CellUpdates mode, a pass just refreshes each cell's
			// selected state.
			if (_isClosedUpdate && UpdateMode == UpdateModeEnum.CellUpdates)
			{				
				UpdateCellsSelectedState();
			}

			// CUSTOM UPDATE IF OPEN
			if (!_isClosedUpdate)
			{
				// WORK PROCESS START

				bool isWorkerActive = IsWorkersActive();

				// Capture runs only while no worker is active. isWorkerActive is sampled before
				// capture, and the same sample gates the move and refill steps below.
				if (!IsWorkersActive())
				{
                    CaptureCellTopElement();
				}

				// CELLS UPDATE

				if (UpdateMode == UpdateModeEnum.CellUpdates)
				{
					// Each cell's own CellUpdate runs after capture has placed objects, and only
					// in CellUpdates mode.
					UpdateCells();
				}

				// WORK PROCESS FINISH|WAIT OTHER WORK PROCESS

				if (!isWorkerActive)
				{
					// The order is: slide existing pieces, refill the top row, then decide whether
					// the waiting phase has ended.
					MoveBottomNextIfPossibly();
					AddNewTopElements();

					CheckIfNoPuzzlesForMoving();
				}

				// PUZZLE OBJECT STORAGE UPDATE
				if (UpdateMode == UpdateModeEnum.ObjectStorage)
				{					
					// In ObjectStorage mode each stored object runs its own CustomUpdate instead
					// of the cells.
					foreach (PuzzleGameObject gameObject in _objectStorage)
					{
						gameObject.CustomUpdate();
					}
				}

				OnUpdateChanged();
			}
		}

		/// <summary>
		/// Returns true as soon as any worker is active; an empty repository gives false.
		/// </summary>
		private bool IsWorkersActive()
		{
			foreach (BaseWorker worker in _workersRepository.GetAll())
			{
				if (worker.IsActive)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsWorkersInWork()
		{
			foreach (BaseWorker worker in _workersRepository.GetAll())
			{
				if (worker.IsInWork)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For each column whose top grid row is Empty, uses the object already waiting just above
		/// the grid or creates a new one, then drops it into that top cell.
		/// </summary>
		private void AddNewTopElements()
		{
			for (int i = 0; i < _dimension.DimX; i++)
			{
				Cell fakeCellAbove = this[i, _dimension.DimY - 1];
				// For example, with DimY = 9 the top row is y = 8, so a new piece is looked up or
				// created at (i, 9).
				if (fakeCellAbove.State != CellStateEnum.Empty) continue;

				var position = new Point(i, _dimension.DimY);
				PuzzleGameObject newGameObject = _objectStorage.GetGameObjectByPosition(position, ObjectGroupEnum.AddedComponent);
				if (newGameObject == null)
				{
					ObjectTypeIdentifier identifier = _objectIdentifierProviderAtAddObject.DetectConcreteTypeAtAddingNewObject();

					// Throws UnityException when the identifier provider cannot pick a concrete
					// type.
					if (identifier.ObjectType == ObjectTypeEnum.Unknown)
					{
						throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeForDataProvider);
					}

					AddNewPuzzleObject(identifier, out newGameObject, position);
				}

				fakeCellAbove.SetGamePlayObject(newGameObject);
				fakeCellAbove.Centralize();

				// Counts as movement, so CheckIfNoPuzzlesForMoving will not end the waiting phase
				// on this pass.
				FixMovementActivity();
			}
		}

		private void AddNewPuzzleObject(ObjectTypeIdentifier identifier, out PuzzleGameObject puzzleObject, Point position)
		{
			_objectStorage.AddGameObject(identifier.ObjectType, position, out puzzleObject,
				FlashAreaEnum.None, true);

			Helper.SetAppropriateProperties(identifier, puzzleObject);
		}

		public void ActivateDigging()
		{
			_initialDiggingsInStotage = _helper.GetDiggingsRowsInStorage();
		}

		/// <summary>
		/// Automatic move all objects which should be moved
		/// </summary>
		private void MoveBottomNextIfPossibly()
		{
			// Scans columns bottom-up from row 1 and touches only Movable cells whose
			// IsPreviousMove is set. A piece moved to j - 1 is not seen again in this pass,
			// because j only rises.
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 1; j < _dimension.DimY; j++)
				{
					Cell cell = _container[i, j];
					Cell bottomCell = this[i, j - 1];

					// bottom
					// drop and refill EGGS
					if (cell.State != CellStateEnum.Movable || !cell.IsPreviousMove) continue;
					// A straight fall into the Empty cell below wins over every diagonal option.
					if (bottomCell.State == CellStateEnum.Empty)
					{
						bottomCell.SetGamePlayObject(cell.GamePlayObject);
						cell.RemoveGamePlayObject();
						bottomCell.Centralize();

						continue;
					}

					// slide down on obstacles in edges behaviour
					if (bottomCell.State == CellStateEnum.Movable)
					{
						// When the piece below is Movable, the current piece slips diagonally into
						// an Empty cell that lies under a side obstacle; left is tried before
						// right.
						if (i > 0) // Look left
						{
							Cell nextCell = this[i - 1, j - 1];
							Cell curCell = this[i - 1, j];

							if (curCell.State == CellStateEnum.Obstacle && nextCell.State == CellStateEnum.Empty)
							{
								nextCell.SetGamePlayObject(cell.GamePlayObject);
								cell.RemoveGamePlayObject();
								nextCell.Centralize();
								continue;
							}
						}

						if (i < _dimension.DimX - 1) // Look right (else side)
						{
							Cell nextCell = this[i + 1, j - 1];
							Cell curCell = this[i + 1, j];

							if (curCell.State == CellStateEnum.Obstacle && nextCell.State == CellStateEnum.Empty)
							{
								nextCell.SetGamePlayObject(cell.GamePlayObject);
								cell.RemoveGamePlayObject();
								nextCell.Centralize();
								continue;
							}
						}
					}

					// Destruction just under obstacle pocket
					if (_dictionaryParamArray[GameFeatureTypeEnum.IronPocket]
							&& bottomCell.ObjectType == ObjectTypeEnum.ObstaclePocket
								&& bottomCell.Color == cell.Color)
					{
						// The pocket's kick counter takes the piece's score, which also goes to
						// the total and to the pocket fill for that colour before the piece is
						// removed with a score display.
						bottomCell.KickCounter = cell.Score;
						_scorer.IncreaseTotalScoreExternally(cell.Score);
						_scorer.IncreaseFillPocketsByType(cell.Color, cell.Score);

						_workersManager.ShowScoreAndRemoveSingleObject(cell);
						continue;
					}

					// The diagonal moves below apply only when the cell directly below is an
					// obstacle.
					if (bottomCell.State != CellStateEnum.Obstacle)
					{
						continue;
					}

					// semi bottom - look down left
					if (i > 0)
					{
						// Down-left is tried first; down-right is reached only when down-left is
						// out of the grid or not Empty.
						Cell semiBottomCell = this[i - 1, j - 1];
						if (semiBottomCell.State == CellStateEnum.Empty)
						{
							semiBottomCell.SetGamePlayObject(cell.GamePlayObject);
							cell.RemoveGamePlayObject();
							semiBottomCell.Centralize();

							continue;
						}
					}

					// semi bottom - look down right
					if (i < _dimension.DimX - 1)
					{
						Cell semiBottomCell = this[i + 1, j - 1];
						if (semiBottomCell.State == CellStateEnum.Empty)
						{
							semiBottomCell.SetGamePlayObject(cell.GamePlayObject);
							cell.RemoveGamePlayObject();
							semiBottomCell.Centralize();
						}
					}
				}

				// In the bottom row, a moved SpecialDropping piece is removed as rescued, with a
				// sound, when the DroppingLines feature is on.
				Cell bottomLineCell = this[i, 0];
				if (bottomLineCell.State == CellStateEnum.Movable)
				{
					if (bottomLineCell.IsPreviousMove)
					{
						if (_dictionaryParamArray[GameFeatureTypeEnum.DroppingLines]
							&& bottomLineCell.ObjectType == ObjectTypeEnum.SpecialDropping)
						{
							// The rescue happens only when no added-component object sits at (i,
							// -1) below the grid.
							if (_objectStorage.GetGameObjectByPosition(new Point(i, -1), ObjectGroupEnum.AddedComponent) == null)
							{ // No missed dropping add new 
								OnChanged(EventMessages.EventSoundInvokeForPuzzle, SoundPuzzleAreaActionEnum.DroppingResqued);
								_workersManager.ShowScoreAndRemoveSingleObject(bottomLineCell);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Update cells after drop last element
		/// </summary>
		private void CheckIfNoPuzzlesForMoving()
		{
			// Moves made here by MoveBottomNextIfPossibly never set the flag, so only captures and
			// top refills keep the phase open; the first pass without them ends it and raises one
			// fall-down stop.
			if (_isUnderWaitingMovement && !_isExistsTopElementsForMoving)
			{
				Debug.Log("NO MOVE BOTTOM");

				_isUnderWaitingMovement = false;
				OnChanged(EventMessages.EventFallDownEffectsStopInternalUsing, null);
			}
		}

		/// <summary>
		/// Fix objects for movement
		/// </summary>
		private void FixMovementActivity()
		{
			// Outside a waiting phase, moves are not recorded.
			if (_isUnderWaitingMovement)
			{
				_isExistsTopElementsForMoving = true;
			}
		}

		public bool IsExistsTopElementsForMoving
		{
			get { return _isExistsTopElementsForMoving; }
		}

		/// <summary>
		/// Update cell state and changing coordinates and state values before move action
		/// </summary>
		private void UpdateCells()
		{
			// Runs CellUpdate on every cell; a null container skips each step rather than
			// throwing.
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY; j++)
				{
					if (_container == null) continue;
					Cell cell = _container[i, j];
					cell.CellUpdate();
				}
			}
		}

		private void UpdateCellsSelectedState()
		{
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY; j++)
				{
					if (_container == null) continue;
					Cell cell = _container[i, j];
					cell.CellUpdateSelectedState();
				}
			}
		}

		/// <summary>
		/// Capture cell object from top cell after move action
		/// </summary>
		private void CaptureCellTopElement()
		{
			// Lock flags are computed first, because the diagonal capture below reads
			// topCell.IsLocked.
			SetIsLockedFlagsInCenter();
			SetIsLockedFlagsAlongSides();

			// Old known base feature
			CaptureTopElementOnly();

			// Part I - in iteration loop - core behaviour
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY - 1; j++)
				{ // пропуск последней строки

					Cell cell = _container[i, j];
					// Only Empty cells pull pieces in; the top row is left for AddNewTopElements.
					if (cell.State != CellStateEnum.Empty) continue;

					// When the cell above is an obstacle, or is Empty but locked, nothing can fall
					// straight in, so the cell takes a Movable piece from the upper-left and then
					// from the upper-right.
					Cell topCell = _container[i, j + 1];
					// locked state shoud be precomputed before

					if (topCell.State == CellStateEnum.Obstacle || (topCell.State == CellStateEnum.Empty && topCell.IsLocked))
					{
						if (i > 0) // Look left
						{
							Cell nextCell = _container[i - 1, j + 1];

							if (nextCell.State == CellStateEnum.Movable)
							{
								cell.SetGamePlayObject(nextCell.GamePlayObject);
								nextCell.RemoveGamePlayObject();

								cell.Centralize();
								FixMovementActivity();
								continue;
								// Дополнительная ветвь может породить
								// дополнительное перемещение объекта на ячейку, 
								// которая уже сделала перемещение - но так как новый объект
								// связан с перемещающейся ячейкой - FIX with continue
							}
						}

						if (i < _dimension.DimX - 1) // Look right (else side)
						{
							Cell nextCell = _container[i + 1, j + 1];

							if (nextCell.State == CellStateEnum.Movable)
							{
								cell.SetGamePlayObject(nextCell.GamePlayObject);
								nextCell.RemoveGamePlayObject();

								cell.Centralize();
								FixMovementActivity();
								continue;
								// Дополнительная ветвь может породить
								// дополнительное перемещение объекта на ячейку, 
								// которая уже сделала перемещение - но так как новый объект
								// связан с перемещающейся ячейкой - FIX with continue
							}
						}
					}

					// This pass takes only pieces whose IsPreviousMove is set, and only under an
					// obstacle.
					if (topCell.State == CellStateEnum.Obstacle)
					{
						if (i > 0) // Look left
						{
							Cell nextCell = _container[i - 1, j + 1];

							if (nextCell.State == CellStateEnum.Movable && nextCell.IsPreviousMove)
							{
								cell.SetGamePlayObject(nextCell.GamePlayObject);
								nextCell.RemoveGamePlayObject();

								cell.Centralize();
								FixMovementActivity();
								continue;
								// Дополнительная ветвь может породить
								// дополнительное перемещение объекта на ячейку, 
								// которая уже сделала перемещение - но так как новый объект
								// связан с перемещающейся ячейкой - FIX with continue
							}
						}

						if (i < _dimension.DimX - 1) // Look right (else side)
						{
							Cell nextCell = _container[i + 1, j + 1];

							if (nextCell.State == CellStateEnum.Movable && nextCell.IsPreviousMove)
							{
								cell.SetGamePlayObject(nextCell.GamePlayObject);
								nextCell.RemoveGamePlayObject();

								cell.Centralize();
								FixMovementActivity();
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Each Empty cell below the top row takes the Movable piece directly above it, scanning
		/// every column from the bottom row upward.
		/// </summary>
		private void CaptureTopElementOnly()
		{
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY - 1; j++)
				{ // пропуск последней строки

					Cell cell = _container[i, j];
					if (cell.State != CellStateEnum.Empty) continue;

					Cell topCell = _container[i, j + 1];
					// locked state shoud be precomputed before

					if (topCell.State == CellStateEnum.Movable)
					{
						cell.SetGamePlayObject(topCell.GamePlayObject);
						topCell.RemoveGamePlayObject();

						cell.Centralize();
						FixMovementActivity();
					}
				}
			}
		}

		/// <summary>
		/// An Empty inner-column cell is locked when the cell above and both upper diagonals are
		/// each an obstacle or locked, meaning no piece can reach it.
		/// </summary>
		private void SetIsLockedFlagsInCenter()
		{
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY - 1; j++)
				{
					// пропуск последней строки
					Cell cell = _container[i, j];
					if (cell.State != CellStateEnum.Empty) continue;

					Cell topCell = _container[i, j + 1];
					// Rows are scanned upward while each lock depends on row j + 1, so a lock set
					// higher up in this pass is seen by lower rows only on the next pass.
					if (topCell.State == CellStateEnum.Obstacle || topCell.IsLocked)
					{
						// если есть боковые ячейки
						if (i > 0 && i < _dimension.DimX - 1)
						{
							Cell nextCellLeft = _container[i - 1, j + 1];
							Cell nextCellRight = _container[i + 1, j + 1];
							if (nextCellLeft.State == CellStateEnum.Obstacle || nextCellLeft.IsLocked)
							{
								if (nextCellRight.State == CellStateEnum.Obstacle || nextCellRight.IsLocked)
								{
									cell.IsLocked = true;
									_visualCellState.RefreshCellState(cell.Position, CellStateEnum.Locked);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Edge columns have one upper diagonal, so a lock there needs only the cell above and the
		/// one inward; the grid must be at least two columns wide, or index 1 and DimX - 2 fall
		/// outside it.
		/// </summary>
		private void SetIsLockedFlagsAlongSides()
		{
			for (int j = 0; j < _dimension.DimY - 1; j++)
			{
				// пропуск последней строки
				Cell cellAlongSide = _container[0, j];
				Cell above = _container[0, j + 1];
				Cell aboveOffset = _container[1, j + 1];

				if (cellAlongSide.State == CellStateEnum.Empty)
				{
					if (above.State == CellStateEnum.Obstacle || above.IsLocked)
					{
						if (aboveOffset.State == CellStateEnum.Obstacle || aboveOffset.IsLocked)
						{
							cellAlongSide.IsLocked = true;
							_visualCellState.RefreshCellState(cellAlongSide.Position, CellStateEnum.Locked);
						}
					}
				}

				// The right edge repeats the left-edge rule, with DimX - 2 as its inward
				// neighbour.
				cellAlongSide = _container[_dimension.DimX - 1, j];
				above = _container[_dimension.DimX - 1, j + 1];

				// пропуск последней строки
				aboveOffset = _container[_dimension.DimX - 2, j + 1];

				if (cellAlongSide.State == CellStateEnum.Empty)
				{
					if (above.State == CellStateEnum.Obstacle || above.IsLocked)
					{
						if (aboveOffset.State == CellStateEnum.Obstacle || aboveOffset.IsLocked)
						{
							cellAlongSide.IsLocked = true;
							_visualCellState.RefreshCellState(cellAlongSide.Position, CellStateEnum.Locked);
						}
					}
				}
			}
		}

		/// <summary>
		/// Destroy singleton instance
		/// </summary>
		public void DestroyInstance()
		{
			// After this, Instance returns null and the next InitInstance builds a fresh
			// supervisor; the indexer also returns null on this object.
			_container = null;
			_objectStorage = null;
			_visualCellState = null;
			_helper = null;
			_instance = null;
			_isClosedUpdate = true;
		}

		/// <summary>
		/// Initialize cell container - init every cell object
		/// </summary>
		private void InitContainer()
		{
			// heigh is Y & width is X

			_container = new Cell[_dimension.DimX, _dimension.DimY];
			// Each cell gets the storage and its own position; the dictionary receives one Empty
			// entry per point, so filling the same dictionary again would throw on the duplicate
			// key.
			for (int i = 0; i < _dimension.DimX; i++)
			{
				for (int j = 0; j < _dimension.DimY; j++)
				{
					var point = new Point(i, j);
					// Keys are matched by ComparerPoint, set up before this runs.
					_stateCellDictionary.Add(new Point(i, j), CellStateEnum.Empty);
					_container[i, j] = new Cell(_objectStorage, point);
				}
			}
		}

		#endregion

		#region Core

		//Subscription core procedure
		private void OnChangedCallBack(object sender, EventArgsGeneric<object> eventArgsGeneric)
		{
			// Dispatches on the payload type: action area objects are checked first, then puzzle
			// objects, and any other payload is ignored.
			var animatedPlayerGameObject = eventArgsGeneric.SomeObject as ActionAreaGameObject;
			if (animatedPlayerGameObject != null)
			{
				StartEventCallBackForActionAreaGameObject(animatedPlayerGameObject, eventArgsGeneric.Info);
				return;
			}

			var puzzleObject = eventArgsGeneric.SomeObject as PuzzleGameObject;
			if (puzzleObject != null)
			{
				StartEventCallBackForPuzzleGameObject(puzzleObject, eventArgsGeneric.Info);
				return;
			}
		}

		/// <summary>
		/// Action area events end here with no effect.
		/// </summary>
		private void StartEventCallBackForActionAreaGameObject(ActionAreaGameObject animatedPlayerGameObject, string eventInfo)
		{

		}

		private void StartEventCallBackForPuzzleGameObject(PuzzleGameObject puzzleObject, string eventInfo)
		{
			CellStateEnum cellState = Helper.GetCellState(puzzleObject);

			// Add and remove handling applies only to objects outside the AddedComponent group,
			// because Subscribe and AddNewTopElements bind those.
			if (eventInfo == EventMessages.EventAddGameObject && puzzleObject.ObjectGroup != ObjectGroupEnum.AddedComponent)
			{
				SubscribeSingleBaseObjectToCell(puzzleObject);
				puzzleObject.Changed += GameObjectObserver;

				// The state dictionary and the viewer are updated only for coordinates inside the
				// grid.
				if (Helper.CheckPointInsideGrid(puzzleObject.Coordinates, _dimension.DimX, _dimension.DimY))
				{
					_stateCellDictionary[puzzleObject.Coordinates] = cellState;
					_visualCellState.RefreshCellState(puzzleObject.Coordinates, cellState);
				}
			}

			// Removal detaches both observers, marks the point Empty and tells the viewer.
			if (eventInfo == EventMessages.EventRemoveGameObject && puzzleObject.ObjectGroup != ObjectGroupEnum.AddedComponent)
			{
				puzzleObject.Changed -= GameObjectObserver;
				puzzleObject.Changed -= SoundObserver;

				  _stateCellDictionary[puzzleObject.Coordinates] = CellStateEnum.Empty;

				_visualCellState.RefreshCellState(puzzleObject.Coordinates, CellStateEnum.Empty);

				//Invoke sound destruction synchronously - play tip & regenerated scores is dynamic - dont use dynamic
				// Raise destruction event for custom update mode
				if (UpdateMode != UpdateModeEnum.ObjectStorage)
				{
					// The destruction sound is raised synchronously, and only when updates are not
					// in ObjectStorage mode.
					RaiseDestructionSoundEventWithFiltering(puzzleObject);
				}
			} // for update mode - EventAddGameObject && EventRemoveGameObject - sound 

			// Sound relaying starts only when an object asks for it with EventSubscribeSound.
			if (eventInfo == EventMessages.EventSubscribeSound)
			{
				puzzleObject.Changed += SoundObserver;
			}
		}

		/// <summary>
		/// Added sound observer for acceptance control 
		/// - if no sound (running or explosion) play simple destruction effect
		/// </summary>
		/// <param name="puzzle">Prototype can be explosion or particle</param>
		private void RaiseDestructionSoundEventWithFiltering(PuzzleGameObject puzzle)
		{
			// The simple destruction sound plays only when the object has no sound of its own
			// running.
			if (!puzzle.IsSoundActive)
			{
				OnChanged(EventMessages.EventSoundInvokeForPuzzle,
					SoundPuzzleAreaActionEnum.PuzzleDestructionSimple);
			}
		}

		//Other observers - missed core procedures
		private void SoundObserver(object sender, EventArgsGeneric<object> e)
		{
			// Played explosion and particle sounds are relayed with the object as payload.
			var po = (PuzzleGameObject)sender;
			if (e.Info == EventMessages.EventSoundExplosionPlayed || e.Info == EventMessages.EventSoundParticlePlayed)
			{
				OnChanged(e.Info, po);
			}

			// A sound request is turned into a concrete sound type by the helper before it is
			// relayed.
			if (e.Info == EventMessages.EventSoundInvokeForPuzzle)
			{
				SoundPuzzleAreaActionEnum soundType = _helper.GetSoundTypeForPuzzle(po, e.SomeObject);
				OnChanged(e.Info, soundType);
			}
		}

		// Comparisons for subscriptions
		private void SubscribeSingleBaseObjectToCell(PuzzleGameObject puzzleObject)
		{
			if (Helper.CheckGameObjectInsideGrid(puzzleObject, _dimension.DimX, _dimension.DimY))
			{
				Point point = puzzleObject.Coordinates;
				Cell cell = _container[point.X, point.Y];
				cell.SetGamePlayObject(puzzleObject);
			}
		}

		//Core behaviour while object generating events
		private void GameObjectObserver(object sender, EventArgsGeneric<object> args)
		{
			// Every object event updates the visual state. The first start-move event of an act
			// also starts a coroutine that waits for movement to end and then calls
			// StopGameplayActMovements.
			var puzzleObject = (PuzzleGameObject)sender;
			_helper.SetVisualCellState(puzzleObject, args.Info, _visualCellState, _stateCellDictionary);

			// Check animation and background behaviour custom updates waiting
			if (args.Info == EventMessages.EventStartMoveGameObject && !_flagWaitingEndAct)
			{
                // The flag is set right after starting, so further start-move events do not stack
                // coroutines until a reset clears it.
                StartCoroutine(_helper.WaitWhileMovement(StopGameplayActMovements));
                _flagWaitingEndAct = true;
			}
		}

		/// <summary>
		/// For animated player game object events execution process
		/// </summary>
		/// <param name="eventInfo">event name</param>
		/// <param name="someObject">Auxiliary information for be executed during event handling process</param>
		public void OnChanged(string eventInfo, object someObject)
		{
			// With no subscribers nothing is built or raised.
			if (Changed != null)
			{
				var args = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject };
				Changed(this, args);
			}
		}

		private void OnScoreChanged(string eventInfo, object someObject)
		{
			if (ScoreChanged != null)
			{
				var args = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject };
				ScoreChanged(this, args);
			}
		}
		#endregion


		#region Public Commands

		/// <summary>
		/// Init main or enemy role Emergency Account mode
		/// </summary>
		/// <param name="equipmentIdentifierStructs">Equipment account configuration</param>
		public void InitMainRoleFirstTime(List<EquipmentIdentifierStruct> equipmentIdentifierStructs)
		{
			_animatedPlayersAI.InitMainRole(equipmentIdentifierStructs);
		}

		/// <summary>
		/// Init enemy appearance and work mode First Time or et.c.
		/// </summary>
		public void InitEnemyRoleFirstTime()
		{
			// Does nothing when the board holds no enemy objects; otherwise the role comes from
			// the first enemy object's type.
			PuzzleGameObject[] objects = _helper.GetGameObjectsByGroupType(ObjectGroupEnum.Enemy);
			if (objects.Length == 0) return;

			ActionAreaGameObject mainPlayer = _animatedPlayersAI.GetMainRoleObject();
			if (mainPlayer != null && mainPlayer.IsWalking)
			{
				// force interapting walking (otherwise main role will be many times associated with collider)	
				IScenarios scenarios = _animatedPlayersAI.Scenarios;
				scenarios.StopMainRoleWalkingScenario();
			}

			// Only objects[0] decides the role, whatever types the other enemy objects have.
			PlayerRoleEnum role = Helper.ConvertToEnemyRole(objects[0].ObjectType);
			_animatedPlayersAI.SetActiveEnemyRole(role);
			_animatedPlayersAI.InitEnemyRole();
		}

		public void ActivateRunicDoor()
		{
			_helper.ActivateRunicDoorMode();
		}

		public void RefreshObstacleSpaceBordered()
		{
			_helper.RefreshObstacleSpaceBordered();
		}

		/// <summary>
		/// Explicity by out raise update event
		/// </summary>
		public void RaiseUpdateEvent()
		{
			OnUpdateChanged();
		}

		private void OnUpdateChanged()
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// handler list.
			EventHandler handler = UpdateChanged;
			if (handler != null)
			{
				var args = new EventArgs();
				handler(this, args);
			}
		}

		private void OnPreUpdateChanged()
		{
			EventHandler handler = PreUpdateChanged;
			if (handler != null)
			{
                EventArgs args = new EventArgs();
				handler(this, args);
			}
		}

        /// <summary>
        /// Depends on _updateEngine, which only InitInstance creates; an instance made through the
        /// bare constructor has none.
        /// </summary>
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return _updateEngine.StartCoroutine(routine);
        }

        #endregion
    }
}
