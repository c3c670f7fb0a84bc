/*
 * Runs the turn after the player releases a traced chain of cells. PreUpdate forms and starts the
 * worker queue from the supervisor's tracked points, counts the act and the rune scores, then
 * starts a coroutine in WorkersManagerHelper that shows scores and removes the traced objects.
 * When the queue reports it has finished, or when nothing was traced, objective progress goes to
 * analytics and the gameplay screen, and the board is checked for a possible move. If there is no
 * move, objects are reshuffled until one appears, or the level is lost when nothing can be
 * reshuffled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Data;
using Assets.Scripts.Game.Effects;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.Managers
{
	/// <summary>
	/// here all workers work.
	/// </summary>
	public class WorkersManager
	{
		/// <summary>
		/// Shared with the supervisor; it collects the per-act counters and the objective progress
		/// that RefreshCurrentProgressRelations reads back.
		/// </summary>
		private readonly IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;

		private readonly IGamePlayHelper<PuzzleGameObject> _helper;

		private WorkersManagerHelper _workersManagerHelper;


		private readonly ICellSuperVisor _cellSuperVisor;

		private GridDimension _dimension;

		private IObjectStorage<PuzzleGameObject> _objectsStorage;


		/// <summary>
		/// Fired through RaiseEvent; WorkersManagerHelper uses it to announce that the last tracked
		/// point was reached, passing the point as SomeObject.
		/// </summary>
		public event EventHandler<EventArgsGeneric<object>> Changed;

		/// <summary>
		/// methods queue.
		/// </summary>
		private IWorkersQueue _workersQueue;

		public ICellSuperVisor CellSuperVisor
		{
			get { return _cellSuperVisor; }
		}

		/// <summary>
		/// flash side effects.
		/// </summary>
		private FlashEffectsProvider _flashEffectsManager;

		public FlashEffectsProvider EffectsProvider
		{
			get { return _flashEffectsManager; }
		}

		/// <summary>
		/// Cleared at the start of every act by StopTooltipHelper.
		/// </summary>
		private List<PuzzleGameObject> _tooltipObjects;


		public WorkersManager(ICellSuperVisor cellSuperVisor)
		{
			_cellSuperVisor = cellSuperVisor;
			_objectsStorage = _cellSuperVisor.ObjectsStorage;

			_dimension = _cellSuperVisor.Dimension;
			_tooltipObjects = new List<PuzzleGameObject>();
			_scorer = _cellSuperVisor.Scorer;
			_helper = _cellSuperVisor.PlayHelper;

			_flashEffectsManager = new FlashEffectsProvider(_cellSuperVisor);

			// Built after the supervisor field is set, because the helper's constructor reads
			// CellSuperVisor and its scorer back from this manager.
			_workersManagerHelper = new WorkersManagerHelper(this);

			_workersQueue = new WorkersQueue(this);
			// For a non-empty act, the queue's finish event is what leads to CloseUpdateFlag.
			_workersQueue.WorkersQueueFinish += FinishQueueCallBack;
		}

		private void FinishQueueCallBack(object sender, EventArgsGeneric<object> e)
		{
			// Other messages on this event are ignored; only the finish message closes the act.
			if (e.Info == EventMessages.EventWorkersQueueFinish)
			{
				CloseUpdateFlag();
			}
		}

		public void RefreshScores(Cell cell)
		{
			_workersManagerHelper.RefreshScores(cell);
		}

		public void ShowScoreAndRemoveSingleObject(Cell cell)
		{
			_workersManagerHelper.ShowScoreAndRemoveSingleObject(cell);
		}

		public void PreUpdate()
		{
			// The queue is formed and started from the same tracked list before the scoring and
			// removal coroutine begins.
			_workersQueue.FormWorkersQueue(_cellSuperVisor.TrackedPoints);
			_workersQueue.Start();

			PreUpdateManageWorkers(_cellSuperVisor.TrackedPoints);
		}

		/// <summary>
		/// this method initialize workers and call engine started.
		/// </summary>
		/// <param name="trackedPoints"></param>
		private void PreUpdateManageWorkers(List<Point> trackedPoints)
		{
			StopTooltipHelper();

			// With nothing traced, no removal coroutine runs, so the progress refresh and move
			// check happen at once.
			if (trackedPoints.Count == 0)
			{
				CloseUpdateFlag();

				return;
			}

			// Stored before the coroutine starts, because the helper compares each removed point
			// against it to raise the last-point event; for a trace A, B, C it holds C.
			LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];

			// Counting must run before the coroutine, because the rune score reads the objects
			// still standing at the tracked points and the coroutine destroys them.
			PreUpdateRefreshTrackedActs(trackedPoints);

			_cellSuperVisor.StartCoroutine(
				_workersManagerHelper.ShowScoresAndRemoveTrackedObjectsIEnumerator(trackedPoints));
		}

		private void StopTooltipHelper()
		{
			_tooltipObjects.Clear();
		}

		/// <summary>
		/// Runs the scoring and removal for the given list without forming or starting the worker
		/// queue.
		/// </summary>
		public void IndependentStart(List<Point> trackedPoints)
		{
			PreUpdateManageWorkers(trackedPoints);
		}


		public Point LastTrackedPoint { get; private set; }


		/// <summary>
		/// close flag of work manager, opening updater for interaction.
		/// </summary>
		private void CloseUpdateFlag()
		{
			// Progress is shown first; the move check that follows may finalize the act or raise
			// the lose event.
			RefreshCurrentProgressRelations();
			CheckMatchAvailable();
		}

		/// <summary>
		/// fill current progress.
		/// </summary>
		public void RefreshCurrentProgressRelations()
		{
			// Only the primary objective is read.
			ISingleLevelObjective<PuzzleGameObject, ActionAreaGameObject> primeObjective =
				_cellSuperVisor.LevelGamePlayInfo.ObjectivesPack.PrimaryObjective;

			object progress = _scorer.GetObjectiveCriterium(primeObjective.PrimaryObjectiveType);
			object condition = primeObjective.Condition;

			var progresses = progress as IDictionary<LevelObjectiveIdentifier, int>;

			// Both progress and condition must be dictionaries of int counts keyed by objective
			// identifier; any other shape throws.
			if (progresses == null)
			{
				throw new UnityException(ErrorMessages.ErrorNoCompatibleObjectiveCriterium);
			}

			var conditions = condition as IDictionary<LevelObjectiveIdentifier, int>;

			if (conditions == null)
			{
				throw new UnityException(ErrorMessages.ErrorNoCompatibleObjectiveCriterium);
			}

			KeyValuePair<LevelObjectiveIdentifier, int> actualCriterium = progresses.GetPrimaryKeyValuePair();
			KeyValuePair<LevelObjectiveIdentifier, int> demandedCriterium = conditions.GetPrimaryKeyValuePair();


			// Pieces left is demanded minus actual: with 30 demanded and 12 collected, 18 is
			// reported, and the difference turns negative once actual exceeds demanded.
			AnalyticsServices.Instance.RegisterObjectivePiecesLeftChanged(this,
				new EventArgsGeneric<int>
				{
					SomeObject = demandedCriterium.Value - actualCriterium.Value
				});

			var gamePlayScreen = UIManager.Instance.GetUiElement<EQUIGameplay>();
			gamePlayScreen.UpdateLevelProgressText(actualCriterium.Value, demandedCriterium.Value);
		}

		/// <summary>
		/// check on available matches.
		/// </summary>
		private void CheckMatchAvailable()
		{
			List<PuzzleGameObject> objectsForSort;

			// Each pass rescans the whole board, so a reshuffle that still leaves no move leads to
			// another reshuffle around a newly chosen random object.
			while (!IsMatchAvailable(out objectsForSort))
			{
				// No move and no candidate to reshuffle: the act is finalized and the special-case
				// lose event is raised.
				if (objectsForSort.Count == 0)
				{
					FinalizePlayAct();
					ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> levelInfo =
						CellSuperVisor.LevelGamePlayInfo;

					Debug.Log("LOSE - SPECIAL CASE");
					levelInfo.RaiseSpecialEvent(EventMessages.EventLevelObjectivesAreLostBySpecialCase, null);

					return;
				}
				Debug.Log("No available matches");
				SortGameObjects(objectsForSort);
			}
			// Reached only once a move exists, either at the first check or after reshuffles.
			FinalizePlayAct();
		}

		/// <summary>
		/// Helper detects possible mana stream.
		/// </summary>
		private void StartTooltipHelper()
		{
			List<Point> oneStepSearchingPointsList = Helper.GetOneStepSearchingPointsList();

			List<Point> points;
			List<PuzzleGameObject> puzzleGameObjects =
				_helper.GetGameObjectsByRule(o => o.IsTracked && o.Color != ColorEnum.None
				                                  && o.MoveEffect != null, out points);

			List<PuzzleGameObject> randomizedObjectsList =
				RandomProvider.GetRandomExclusiveSequenceByArray(puzzleGameObjects);
			List<Point> allPoints = _helper.GetPointsByGameObjects(randomizedObjectsList);

			if (randomizedObjectsList.Count == 0)
			{
				return;
			}

			var candidates = new List<Point>();

			for (int i = 0; i < randomizedObjectsList.Count; i++)
			{
				candidates.Clear();

				var candidate = new Point(randomizedObjectsList[i].CoordinateX, randomizedObjectsList[i].CoordinateY);
				PuzzleGameObject currentGameObject = _helper.GetGameObjectByPoint(candidate);
				candidates.Add(candidate);

				int j = 0;

				while (j < 7)
				{
					Debug.Log("COUNTER: " + j);

					Point currentPoint = candidate + oneStepSearchingPointsList[j];

					if (allPoints.Contains(currentPoint))
					{
						PuzzleGameObject searchedGameObject = _helper.GetGameObjectByPoint(currentPoint);

						if (searchedGameObject.Color == currentGameObject.Color)
						{
							candidates.Add(currentPoint);
							oneStepSearchingPointsList = Helper.GetOneStepSearchingPointsList();
							oneStepSearchingPointsList.Remove(candidate);
							candidate = currentPoint;
							j = 1;
						}
						else
						{
							j++;
						}
					}
					else
					{
						j++;
					}
				}
				int count = candidates.Count;
				if (count > 2)
				{
					break;
				}
			}
			Debug.Log("COUNT: " + candidates.Count);
		}

		private void SelectTooltip(IEnumerable<PuzzleGameObject> tooltipObjects)
		{
			foreach (PuzzleGameObject cell in tooltipObjects)
			{
				cell.MoveEffect.StartSelectedState();

				_cellSuperVisor.UnBlockMouse();
			}
		}

		private void UnSelectTooltip(IEnumerable<PuzzleGameObject> tooltipObjects)
		{
			foreach (PuzzleGameObject cell in _tooltipObjects)
			{
				cell.MoveEffect.StopSelectedState();
			}
		}

		private void FinalizePlayAct()
		{
			_cellSuperVisor.FinalizeGamePlayUnit();
		}

		/// <summary>
		/// if no possible match, refresh current gameObjectsIdentifiers.
		/// </summary>
		/// <param name="objectsForSort"></param>
		private void SortGameObjects(List<PuzzleGameObject> objectsForSort)
		{
			// Picks one candidate at random and replaces each rune or non-MageMatch7 power-up
			// around it with a new object of the picked object's type, without flash; a picked
			// rune with three such neighbours leaves four objects of one type together.
			PuzzleGameObject randomizedGameObject = RandomProvider.GetRandomInArray(objectsForSort);

			List<PuzzleGameObject> neighboursAroundForRandomizedGameObject =
				_helper.GetSquareNeighboursAroundPoint(randomizedGameObject.Coordinates)
					.FindAll(neighbor => neighbor.ObjectGroup == ObjectGroupEnum.Rune
					                     || (neighbor.ObjectGroup == ObjectGroupEnum.PowerUps
					                         && neighbor.ObjectType != ObjectTypeEnum.PowerUpMageMatch7));


			foreach (PuzzleGameObject neighbor in neighboursAroundForRandomizedGameObject)
			{
				Cell currentCell = CellSuperVisor.Container[neighbor.CoordinateX, neighbor.CoordinateY];
				PuzzleGameObject currentGameObject = currentCell.GamePlayObject;
				// The previous object is destroyed before a new one is added at its coordinates;
				// the out argument then only receives the new object.
				currentCell.DestroyGamePlayObject();

				var gameObjectIdentifier = new ObjectTypeIdentifier(randomizedGameObject.ObjectType,
					randomizedGameObject.Color);

				_objectsStorage.AddGameObject(gameObjectIdentifier.ObjectType,
					currentGameObject.Coordinates, out currentGameObject, FlashAreaEnum.NoFlash, true);
			}
		}

		/// <summary>
		/// check if match are available.
		/// </summary>
		/// <param name="objectsForSort"></param>
		/// <returns></returns>
		private bool IsMatchAvailable([NotNull] out List<PuzzleGameObject> objectsForSort)
		{
			// Scans every tracked object on the grid and returns true at the first one that allows
			// a move; otherwise it gathers reshuffle candidates. objectsForSort is set on every
			// path and stays empty when nothing qualifies.
			Point[] pointsInGrid = Helper.GetAllPointsInGrid(_dimension);

			List<PuzzleGameObject> availableObjects = _helper.GetGameObjectsByPoints(pointsInGrid,
				o => o.IsTracked == true);

			objectsForSort = new List<PuzzleGameObject>();

			foreach (PuzzleGameObject puzzleObject in availableObjects)
			{
				List<PuzzleGameObject> availableNeighbours =
					_helper.GetSquareNeighboursAroundPoint(puzzleObject.Coordinates)
						.FindAll(neighbor => neighbor.IsTracked);

				List<PuzzleGameObject> matchedNeighbours = availableNeighbours.FindAll(neighbor =>
					neighbor.Color == puzzleObject.Color || neighbor.ObjectType == ObjectTypeEnum.PowerUpMageMatch7);

				// More than one matching neighbour makes a chain of three: a rune with two
				// same-colored neighbours, or with one same-colored neighbour and one MageMatch7,
				// returns true.
				if (matchedNeighbours.Count > 1)
				{
					return true;
				}

				List<PuzzleGameObject> powerUpGameObjects =
					availableNeighbours.FindAll(neighbor => neighbor.ObjectGroup == ObjectGroupEnum.PowerUps);

				// Two adjacent power-ups also count as a move, whatever their colors.
				if ((powerUpGameObjects.Count > 0) && (puzzleObject.ObjectGroup == ObjectGroupEnum.PowerUps))
				{
					return true;
				}

				// An object with at least two tracked neighbours but no move becomes a reshuffle
				// candidate if it is a rune or a power-up other than MageMatch7.
				if (availableNeighbours.Count > 1)
				{
					// если не подходят по условиям к матчу, то это те, которые можно перемешать определённым
					// образом.
					if (puzzleObject.ObjectGroup == ObjectGroupEnum.Rune
					    || (puzzleObject.ObjectGroup == ObjectGroupEnum.PowerUps
					        && puzzleObject.ObjectType != ObjectTypeEnum.PowerUpMageMatch7))
					{
						objectsForSort.Add(puzzleObject);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// refresh objectsStorage par count and tracked from current.
		/// </summary>
		/// <param name="trackedPoints"></param>
		private void PreUpdateRefreshTrackedActs(List<Point> trackedPoints)
		{
			IncreaseTotalTrackerActs();

			IncreaseIndividualRuneScore(trackedPoints);
		}

		private void IncreaseTotalTrackerActs()
		{
			_scorer.IncreaseTotalTrackerActs();
		}


		public void RaiseEvent(string eventInfo, object someObject)
		{
			OnChanged(eventInfo, someObject);
		}

		/// <summary>
		/// refresh score tracked by runes.
		/// </summary>
		/// <param name="trackedPoints"></param>
		private void IncreaseIndividualRuneScore(List<Point> trackedPoints)
		{
			// Reads the objects still at the tracked points, which is why it runs before their
			// removal.
			List<PuzzleGameObject> puzzleGameObjects = _helper.GetGameObjectsByPoints(trackedPoints);
			_scorer.IncreaseIndividualScore(puzzleGameObjects);
		}

		private void OnChanged(string eventInfo, object someObject)
		{
			// Copying to a local keeps the null check and the call on the same delegate, even if a
			// handler unsubscribes in between.
			EventHandler<EventArgsGeneric<object>> handler = Changed;

			if (handler != null)
			{
				var e = new EventArgsGeneric<object>
				{
					Info = eventInfo,
					SomeObject = someObject
				};

				handler(this, e);
			}
		}
	}
}
