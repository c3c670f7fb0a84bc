/*
 * A worker for the SpecialCollect1Match objects in a traced chain. Validation marks each such
 * tracked object and passes only if one exists. When this worker's last-point message arrives
 * while it is active, it removes the marked objects through WorkersManager, 0.04 seconds apart and
 * with score shown, then leaves its play unit. Its last tracked point is recorded only when the
 * worker stays active for the act.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers
{
	/// <summary>
	/// collect elements of match with commands.
	/// </summary>
	public class WorkerCollectMatch : BaseWorker
	{
		private readonly IGamePlayHelper<PuzzleGameObject> _helper;

		public WorkerCollectMatch(ICellSuperVisor cellSuperVisor)
			: base(cellSuperVisor)
		{
			_helper = cellSuperVisor.PlayHelper;
			_MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtCollectMatch;
			_RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtCollectMatch;
			PlayUnit = GamePlayActUnit.CollectMatch;
		}

		protected override bool CheckWorkerValidation()
		{
			List<PuzzleGameObject> trackedObjects =
				_helper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);

			List<PuzzleGameObject> collectMatchObjects = trackedObjects.FindAll(o =>
				o.ObjectType == ObjectTypeEnum.SpecialCollect1Match);

			if (collectMatchObjects.Count == 0)
			{
				return false;
			}

			// Marking is what RemoveCollectMatchObjects selects by, so only these objects are
			// later removed.
			Helper.SelectPuzzleObjectsAsMarked(collectMatchObjects);
			return true;
		}

		private bool IsMarkedKeys(PuzzleGameObject puzzleObject)
		{
			// A null object fails the first check; only marked collect objects pass.
			return
				puzzleObject &&
				(puzzleObject.IsMarked &&
				 puzzleObject.ObjectType == ObjectTypeEnum.SpecialCollect1Match);
		}

		protected override void Manage()
		{
			_CellSuperVisor.StartCoroutine(ManageCoroutine());
		}

		private IEnumerator ManageCoroutine()
		{
			yield return _CellSuperVisor.StartCoroutine(RemoveCollectMatchObjects());

			// Leaving the play unit waits until every removal has been issued.
			yield return _CellSuperVisor.StartCoroutine(OutOfPlayUnitCoroutine());
		}

		private IEnumerator OutOfPlayUnitCoroutine()
		{
			OutOfPlayUnit();
			yield return null;
		}

		private IEnumerator RemoveCollectMatchObjects()
		{
			List<Point> trackedCollectMatchesPositions;

			List<PuzzleGameObject> trackedCollectMatches =
				_helper.GetGameObjectsByRule(IsMarkedKeys, out trackedCollectMatchesPositions);

			// Marks are cleared before removal, so the next act starts with no marked objects.
			Helper.SelectPuzzleObjectsAsNonMarked(trackedCollectMatches);

			foreach (PuzzleGameObject collectMatch in trackedCollectMatches)
			{
				Cell cell = _CellSuperVisor.Container[collectMatch.CoordinateX,
					collectMatch.CoordinateY];

				_CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);

				yield return new WaitForSeconds(0.04f);
			}
		}

		protected override void PreUpdateManageWorker(List<Point> trackedPoints)
		{
			base.PreUpdateManageWorker(trackedPoints);

			// если воркер был проигнорирован, то выходим.
			if (!_IsActual)
			{
				return;
			}

			// Set only when the base left this worker active; for a trace A, B, C it is C.
			LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
		}

		public override void MeetSpecificPoint(string message, Point point)
		{
			// An inactive worker hands the message to the base handling.
			if (!_IsActual)
			{
				base.MeetSpecificPoint(message, point);
				return;
			}

			// While active, any other message is ignored.
			if (message == _MessageMeetSpecificPoint)
			{
				SetWorkerStatus();

				Manage();
			}
		}
	}
}
