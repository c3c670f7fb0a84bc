/*
 * Carries out the visible part of an act for WorkersManager. The removal coroutine visits the
 * tracked points 0.04 seconds apart and raises the manager's last-point event at the final traced
 * point. At each rune it shows the score, updates the scorer's counters and destroys the rune, and
 * it hides the scores afterwards. All coroutines run on the supervisor, and the scorer and
 * supervisor are read through the manager that creates this helper.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.WorkerMagePlayerRole.WorkerMageGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerComboMode;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.Managers
{
	/// <summary>
	/// initialize workers and refresh scores.
	/// </summary>
	public class WorkersManagerHelper
	{
		private readonly IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;

		private readonly ICellSuperVisor _cellSuperVisor;

		private readonly BaseWorker _workerRangerParentCombo;

		private readonly BaseWorker _workerWarriorParentCombo;

		private readonly BaseWorker _workerRangerParent;

		private readonly BaseWorker _workerWarriorParent;

		private readonly BaseWorker _workerMageParent;

		private WorkersManager _manager;

		/// <summary>
		/// helper.
		/// </summary>
		/// <param name="manager"></param>
		public WorkersManagerHelper(WorkersManager manager)
		{
			// The manager's CellSuperVisor must already be set when this constructor runs.
			_manager = manager;
			_cellSuperVisor = manager.CellSuperVisor;
			_scorer = _cellSuperVisor.Scorer;


			_workerRangerParent = _cellSuperVisor.GetWorkerByType(typeof (WorkerRangerParent));
			_workerWarriorParent = _cellSuperVisor.GetWorkerByType(typeof (WorkerWarriorParent));
			_workerMageParent = _cellSuperVisor.GetWorkerByType(typeof (WorkerMageParent));
			_workerRangerParentCombo = _cellSuperVisor.GetWorkerByType(typeof (WorkerRangerParentCombo));
			_workerWarriorParentCombo = _cellSuperVisor.GetWorkerByType(typeof (WorkerWarriorParentCombo));
		}

		public IEnumerator ShowScoresAndRemoveTrackedObjectsIEnumerator(List<Point> trackedPoints)
		{
			// An empty list is rejected; WorkersManager returns before starting this coroutine
			// when nothing is traced.
			if (trackedPoints.Count == 0)
			{
				throw new UnityException("TRACKED POINTS EMPTY");
			}

			// Yielding the started coroutine waits for it to finish, so clearing scores begins
			// only after every point has been visited.
			yield return
				_cellSuperVisor.StartCoroutine(ShowScoreAndDestroyObjectsByPoints(trackedPoints));


			yield return
				_cellSuperVisor.StartCoroutine(ClearScores(trackedPoints));
		}

		private IEnumerator ShowScoreAndDestroyObjectsByPoints(IEnumerable<Point> trackedPoints)
		{
			foreach (Point point in trackedPoints)
			{
				Cell cell = _cellSuperVisor.Container[point.X, point.Y];

				NotifyWorkersAboutDestroyObjectInKeyPoint(_cellSuperVisor.PlayActUnit, point);

				PuzzleGameObject cellGameObject = cell.GamePlayObject;

				// показываем очки для обычных рун.
				if (cellGameObject != null && cellGameObject.ObjectGroup == ObjectGroupEnum.Rune)
				{
					ShowScoreAndRemoveSingleObject(cell);
				}

				yield return new WaitForSeconds(0.04f);
			}
		}

		/// <summary>
		/// if we destroy last tracked element, notify worker about that.
		/// </summary>
		/// <param name="playActUnit"></param>
		/// <param name="point"></param>
		private void NotifyWorkersAboutDestroyObjectInKeyPoint(GamePlayActUnit playActUnit, Point point)
		{
			// Comparison is by point value, so in a trace A, B, C with LastTrackedPoint C the
			// event fires when C is reached.
			if (_manager.LastTrackedPoint == point)
			{
				_manager.RaiseEvent(EventMessages.EventMeetLastTrackedPoint, point);
			}
		}

		public void RefreshScores(Cell cell)
		{
			// The cell score is added even when the cell is empty; the per-type counters below
			// need an object and use the cell's type, texture and color.
			_scorer.IncreaseTotalScoreExternally(cell.Score);

			if (cell.GamePlayObject != null)
			{
				_scorer.IncreaseDroppingByType(cell.ObjectType, cell.GamePlayObject.BackgroundTexture,
					cell.Color);

				_scorer.IncreaseDropping(cell.ObjectType);
			}

			if (cell.ObjectType == ObjectTypeEnum.Prison && cell.GamePlayObject != null)
			{
				_scorer.IncreaseFreeFromPrison(cell.GamePlayObject.BackgroundTexture);
			}

			if (cell.ObjectType == ObjectTypeEnum.RunicDoor && cell.GamePlayObject != null)
			{
				_scorer.IncreaseOpenDoor();
			}

			if (cell.ObjectType == ObjectTypeEnum.ObstacleSlime && cell.GamePlayObject != null)
			{
				_scorer.IncreaseSlime();
			}

			if (cell.ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable && cell.GamePlayObject != null)
			{
				_scorer.IncreaseThreePartsBreakable();
			}
		}

		private IEnumerator ClearScores(IEnumerable<Point> trackedPoints)
		{
			foreach (Point point in trackedPoints)
			{
				// Yielding the enumerator nests it, so each clear waits its own 0.4 seconds, and
				// three points take about 1.2 seconds in total.
				yield return ClearScore(point);
			}
		}

		public void ShowScoreAndRemoveSingleObject(Cell cell)
		{
			cell.ShowScore();
			RefreshScores(cell);
			// Counting comes before destruction because RefreshScores reads the cell's object.
			cell.DestroyGamePlayObject();

			// The score is hidden about 0.4 seconds later by a separate coroutine, found again by
			// position.
			_cellSuperVisor.StartCoroutine(ClearScore(cell.Position));
		}

		private IEnumerator ClearScore(Point point)
		{
			yield return new WaitForSeconds(0.39999998f);

			// The cell is looked up again after the wait, not held from before it.
			Cell cell = _cellSuperVisor.Container[point.X, point.Y];
			cell.CloseScore();
		}
	}
}
