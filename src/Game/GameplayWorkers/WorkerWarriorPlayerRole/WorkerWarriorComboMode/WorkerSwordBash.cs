/*
 * Runs a warrior combo centred on a Match7 tracked power-up when the chain validates as
 * WarriorComboSwordBash. PreUpdateManageWorker splits the diggings into three disjoint groups:
 * neighbours of the tracked objects outside the blast, diggings only in the blast, and diggings in
 * both. When the last tracked point is reached, Manage textures the first group, adds score,
 * removes the power-ups and starts a timed explosion at the prism. Once that explosion ends,
 * StopPostExplosion textures the other two groups and ends the play unit.
 */
namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode
{
	#region Using Directives

	using System.Collections.Generic;
	using Assets.Scripts.Game.Commands.ConcreteCommands;
	using Assets.Scripts.Game.Commands.Contexts;
	using Assets.Scripts.Game.Commands.Infrastructure;
	using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
	using Assets.Scripts.GamePlay;
	using Assets.Scripts.GameObjects.BaseGameObjects;
	using Assets.Scripts.Shared;

	#endregion

	public class WorkerSwordBash : BasePowerUpWorker
	{
		#region Fields

		private List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
		private List<Point> _totalListOfDiggingsAtExplosionZone = new List<Point>();
		private List<Point> _listOfDiggingsOnlyFromExplosion = new List<Point>();
		/// <summary>
		/// Starts as an off-grid point until PreUpdateManageWorker finds the Match7 object.
		/// </summary>
		private Point _prismPosition;
		private List<Point> _listOfDiggingsAreNeighboursForTrackedObjectsOutOfExplosionZone = new List<Point>();
		private List<Point> _listOfDiggingsWithDoubleOccurrence = new List<Point>();

		#endregion

		#region Constructors and Destructors

		public WorkerSwordBash(ICellSuperVisor cellSuperVisor)
			: base(cellSuperVisor)
		{
			_prismPosition = Point.OutOfGrid(cellSuperVisor.Dimension);
			_MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtSwordBash;
			_RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtSwordBash;
			PlayUnit = GamePlayActUnit.WarriorComboSwordBash;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Passes only for MainRoleWarrior and only when the shared warrior check reports this
		/// combo's play unit.
		/// </summary>
		protected override bool CheckWorkerValidation()
		{
			if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior)
			{
				return false;
			}

			List<PuzzleGameObject> list = _CellSuperVisor.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
			GamePlayActUnit gamePlayActUnit;
			bool valid = _CellSuperVisor.IsValidWarriorPowerUpWorker(list, out gamePlayActUnit);

			if (valid && gamePlayActUnit == GamePlayActUnit.WarriorComboSwordBash)
			{
				return true;
			}

			return false;
		}

		protected override void Manage()
		{
			if (_listOfDiggingsAreNeighboursForTrackedObjectsOutOfExplosionZone.Count > 0)
			{
				_CellSuperVisor.SetTexturesDiggings(_listOfDiggingsAreNeighboursForTrackedObjectsOutOfExplosionZone);
			}

			IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch6);

			RemovePowerUps();

			// установка таймера
			ConfigureAndRunCommands(_prismPosition);
		}

		protected override void PreUpdateManageWorker(List<Point> trackedPoints)
		{
			base.PreUpdateManageWorker(trackedPoints);

			if (!_IsActual)
			{
				return;
			}

			_CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorComboSwordBash);

			// The lists are cleared so a new activation does not keep points from an earlier one.
			_totalListOfDiggingsAtExplosionZone.Clear();
			_candidatesToDestructionByPowerUp.Clear();
			_listOfDiggingsOnlyFromExplosion.Clear();
			_listOfDiggingsAreNeighboursForTrackedObjectsOutOfExplosionZone.Clear();
			_listOfDiggingsWithDoubleOccurrence.Clear();

			// The chain must contain a Match7 object; its colour drives the square search and its
			// cell becomes the explosion centre.
			PuzzleGameObject prism = _CellSuperVisor.GetGameObjectsByPoints(trackedPoints).Find(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
			ColorEnum prismColor = prism.Color;
			_prismPosition = prism.Coordinates;

			_totalListOfDiggingsAreNeighboursForTrackedObjects = _CellSuperVisor.GetNeighboursByTrackedObjects(
				trackedPoints, ObjectTypeEnum.ObstacleDigging);

			var outerPoints = new List<Point>();
			List<Point> outPoints;
			// Only the points returned through outPoints are kept as destruction candidates.
			_CellSuperVisor.AddBigSquarePointsToTrack(outerPoints, prismColor, this._prismPosition, Helper.IsValidToRemoveByPowerUp, out outPoints);
			this._candidatesToDestructionByPowerUp = outPoints;

			// Looks up each candidate's object again to pick out the diggings inside the blast
			// square.
			_totalListOfDiggingsAtExplosionZone = this._candidatesToDestructionByPowerUp.FindAll(
				o => _CellSuperVisor.GetGameObjectByPoint(o).ObjectType == ObjectTypeEnum.ObstacleDigging);

			// The three FindAll calls split the diggings by membership. For example, neighbours
			// {A,B} and blast diggings {B,C} give only-explosion {C}, double {B} and outside-blast
			// {A}.
			_listOfDiggingsOnlyFromExplosion = _totalListOfDiggingsAtExplosionZone.FindAll(
				o => !_totalListOfDiggingsAreNeighboursForTrackedObjects.Contains(o));

			_listOfDiggingsWithDoubleOccurrence = _totalListOfDiggingsAtExplosionZone.FindAll(
				o => _totalListOfDiggingsAreNeighboursForTrackedObjects.Contains(o) == true);

			_listOfDiggingsAreNeighboursForTrackedObjectsOutOfExplosionZone = _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll(
				o => !_totalListOfDiggingsAtExplosionZone.Contains(o));

			this.LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
		}

		public override void MeetSpecificPoint(string message, Point point)
		{
			if (!_IsActual)
			{
				base.MeetSpecificPoint(message, point);
				return;
			}

			if (message == this._MessageMeetSpecificPoint)
			{
				SetWorkerStatus();
				Manage();
			}
		}

		/// <summary>
		/// Reads TrackedPoints from the supervisor at call time and removes every Match6 or Match7
		/// object found there, showing score for each.
		/// </summary>
		private void RemovePowerUps()
		{
			List<PuzzleGameObject> gameObjects = _CellSuperVisor.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);

			List<PuzzleGameObject> powerUps = gameObjects.FindAll(
				o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6 ||
				o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);

			foreach (PuzzleGameObject powerUp in powerUps)
			{
				Cell cellForDestroy = _CellSuperVisor.Container[powerUp.CoordinateX, powerUp.CoordinateY];
				_CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cellForDestroy);
			}
		}

		private void ConfigureAndRunCommands(Point keyPoint)
		{
			// #1
			ExplosionContext context = new ExplosionContext(_GridDimension, ColorEnum.Undefined,
				this.CollectorFunction, FlashAreaEnum.Grid, ExplosionMode.ExplosionOutside, false);

			// The explosion gets its targets from CollectorFunction and calls StopPostExplosion
			// when it ends.
			IFlashCommand timerCommand = new CommandExplosionDestroyTimed(context, keyPoint, 8, 
				_CellSuperVisor, FlashMode.Undefined);

			timerCommand.EndCommandEvent += this.StopPostExplosion;
			timerCommand.Execute();
		}

		private void StopPostExplosion(object sender, EventArgsGeneric<object> e)
		{
			// Diggings reached only by the blast get a single texture step.
			_CellSuperVisor.SetTexturesDiggings(_listOfDiggingsOnlyFromExplosion);
			for (int i = 0; i < 2; i++) // each element will be decreased twice = dismantled
			{
				_CellSuperVisor.SetTexturesDiggings(_listOfDiggingsWithDoubleOccurrence);
			}

			OutOfPlayUnit();
		}

		/// <summary>
		/// Removes the blast-zone diggings from the candidate field and returns what is left, so
		/// the explosion skips diggings, which StopPostExplosion handles instead. Both arguments
		/// are ignored, and repeated calls return the same list.
		/// </summary>
		private List<Point> CollectorFunction(Point keyPoint, int amount = 0)
		{
			foreach (Point pointForRemove in _totalListOfDiggingsAtExplosionZone)
			{
				if (_candidatesToDestructionByPowerUp.Contains(pointForRemove))
				{
					_candidatesToDestructionByPowerUp.Remove(pointForRemove);
				}
			}

			return _candidatesToDestructionByPowerUp;
		}

		#endregion
	}
}
