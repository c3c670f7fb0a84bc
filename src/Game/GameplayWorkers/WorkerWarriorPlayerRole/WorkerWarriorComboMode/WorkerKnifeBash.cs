/*
 * Runs a warrior combo when the tracked chain validates as WarriorComboKnifedBash.
 * PreUpdateManageWorker marks the Match5/Match7 power-ups and uses the first one's cell as the
 * flash start. It also collects the diggings next to the tracked objects, works out the cells a
 * three-wide cross of rays from that start could remove, and drops any digging those rays already
 * cover. When the last tracked point is reached, MeetSpecificPoint calls Manage, which textures
 * the remaining diggings, adds score and starts a command chain. That chain is a single explosion
 * on the marked cells followed by parallel particle sweeps, and CallBackFinishCommand ends the
 * play unit once the chain reports completion.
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

	public class WorkerKnifeBash : BasePowerUpWorker
	{
		#region Fields

		/// <summary>
		/// Colour of the first marked power-up, set in PreUpdateManageWorker and passed into the
		/// particle template context in ConfigureAndRunCommands.
		/// </summary>
		private ColorEnum _activeColor;
		/// <summary>
		/// Diggings next to the tracked objects that the ray cross does not cover; Manage textures
		/// only these, so a digging is not handled twice.
		/// </summary>
		private List<Point> _listOfNeighboursDiggings = new List<Point>();

		#endregion

		#region Constructors and Destructors

		public WorkerKnifeBash(ICellSuperVisor cellSuperVisor)
			: base(cellSuperVisor)
		{
			_MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtKnifeBash;
			_RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtKnifeBash;
			PlayUnit = GamePlayActUnit.WarriorComboKnifedBash;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Accepts the worker only for the MainRoleWarrior role, and only when the shared warrior
		/// power-up check on the tracked objects both passes and reports this combo's play unit;
		/// any other reported unit returns false.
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

			if (valid && gamePlayActUnit == GamePlayActUnit.WarriorComboKnifedBash)
			{
				return true;
			}

			return false;
		}

		protected override void Manage()
		{
			// An empty list skips the texture call entirely.
			if (_listOfNeighboursDiggings.Count > 0)
			{
				_CellSuperVisor.SetTexturesDiggings(_listOfNeighboursDiggings);
			}

			IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch5);

			Point[] merged;

			// The points of every currently marked object become the key points of the effect
			// chain; ConfigureAndRunCommands indexes merged[0], so at least one marked object must
			// remain at this point.
			_CellSuperVisor.GetGameObjectsByRule(o => o.IsMarked == true, out merged);
			ConfigureAndRunCommands(merged);
		}

		protected override void PreUpdateManageWorker(List<Point> trackedPoints)
		{
			base.PreUpdateManageWorker(trackedPoints);

			// Stops when the base pass did not make this worker the active one; the fields below
			// keep their earlier values in that case.
			if (!_IsActual)
			{
				return;
			}

			_CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorComboKnifedBash);

			// Both power-up types are marked, and element 0 of the returned list decides the
			// colour and the flash start, so the call relies on at least one matching object.
			List<PuzzleGameObject> powerUps = SetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5 || o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
			_activeColor = powerUps[0].Color;
			this.FlashStartPoint = powerUps[0].Coordinates;
			// The final tracked point is where MeetSpecificPoint expects the matching message
			// before it fires the combo.
			this.LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];

			_listOfNeighboursDiggings = _CellSuperVisor.GetNeighboursByTrackedObjects(
				trackedPoints,
				ObjectTypeEnum.ObstacleDigging);

			// Must run after FlashStartPoint is set, because every ray starts from it or from one
			// of its neighbours.
			_candidatesToDestructionByPowerUp = GetCandidatesToDestructionByPowerUp();

			// Removes from the digging list every point the rays may destroy. For example,
			// neighbours {(2,3),(5,5)} with (2,3) among the candidates leave only (5,5) to be
			// textured in Manage.
			if (_candidatesToDestructionByPowerUp.Count > 0)
			{
				_listOfNeighboursDiggings = _listOfNeighboursDiggings.FindAll(
					o => !_candidatesToDestructionByPowerUp.Contains(o));
			}
		}

		/// <summary>
		/// Builds a cross three cells wide. It casts vertical rays from the flash start and from
		/// the columns beside it, then horizontal rays from the start and from the rows above and
		/// below it. For a start of (3,4) on an 8x8 grid, the vertical rays run through columns 2,
		/// 3 and 4, and the horizontal rays run through rows 3, 4 and 5. Each ray appends to the
		/// same buffer, filtered by Helper.IsValidToRemoveByPowerUp. The end point reported by each
		/// ray is ignored.
		/// </summary>
		private List<Point> GetCandidatesToDestructionByPowerUp()
		{
			List<Point> candidatesToDestructionByPowerUp = new List<Point>();

			Vector vUp = new Vector(0, 1);
			Vector vDown = new Vector(0, -1);
			Point outPoint;
			_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
				candidatesToDestructionByPowerUp,
				ColorEnum.White,
				this.FlashStartPoint,
				vUp.ToVector3(),
				Helper.IsValidToRemoveByPowerUp,
				out outPoint);
			_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
				candidatesToDestructionByPowerUp,
				ColorEnum.White,
				this.FlashStartPoint,
				vDown.ToVector3(),
				Helper.IsValidToRemoveByPowerUp,
				out outPoint);

			// ---------------------------------------

			Point leftNeighbor = new Point(this.FlashStartPoint.X - 1, this.FlashStartPoint.Y);

			// Skips the left column when the start sits on column 0, so no ray starts outside the
			// grid.
			if (leftNeighbor.X > -1)
			{
				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					leftNeighbor,
					vUp.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);

				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					leftNeighbor,
					vDown.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);
			}

			// ---------------------------------------

			Point rightNeighbor = new Point(this.FlashStartPoint.X + 1, this.FlashStartPoint.Y);

			// Likewise skips the right column when the start is on the last column (DimX - 1).
			if (rightNeighbor.X < this._GridDimension.DimX)
			{
				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					rightNeighbor,
					vUp.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);

				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					rightNeighbor,
					vDown.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);
			}

			// ---------------------------------------

			Vector vLeft = new Vector(1, 0);
			// The two horizontal vectors are (1,0) and (-1,0), so together they cover both
			// directions along the row whatever their names suggest.
			Vector vRight = new Vector(-1, 0);
			_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
				candidatesToDestructionByPowerUp,
				ColorEnum.White,
				this.FlashStartPoint,
				vLeft.ToVector3(),
				Helper.IsValidToRemoveByPowerUp,
				out outPoint);
			_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
				candidatesToDestructionByPowerUp,
				ColorEnum.White,
				this.FlashStartPoint,
				vRight.ToVector3(),
				Helper.IsValidToRemoveByPowerUp,
				out outPoint);

			// ---------------------------------------

			Point upperNeighbor = new Point(this.FlashStartPoint.X, this.FlashStartPoint.Y + 1);

			// Skips the row above when the start is on the top row (DimY - 1).
			if (upperNeighbor.Y < this._GridDimension.DimY)
			{
				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					upperNeighbor,
					vLeft.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);

				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					upperNeighbor,
					vRight.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);
			}

			// ---------------------------------------

			Point bottomNeighbor = new Point(this.FlashStartPoint.X, this.FlashStartPoint.Y - 1);

			// Skips the row below when the start is on row 0.
			if (bottomNeighbor.Y > -1)
			{
				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					bottomNeighbor,
					vLeft.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);

				_CellSuperVisor.AddOneDirectionRayPointsToBuffer(
					candidatesToDestructionByPowerUp,
					ColorEnum.White,
					bottomNeighbor,
					vRight.ToVector3(),
					Helper.IsValidToRemoveByPowerUp,
					out outPoint);
			}

			// ---------------------------------------

			return candidatesToDestructionByPowerUp;
		}

		/// <summary>
		/// Until this worker is active, the call goes to the base handling. Once active, only this
		/// worker's own message triggers the combo, and SetWorkerStatus runs before Manage.
		/// </summary>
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

		private void RemovePowerUps()
		{
			List<Point> outPoints;
			List<PuzzleGameObject> powerUps = _CellSuperVisor.GetGameObjectsByRule(o => o.IsMarked == true, out outPoints);

			foreach (PuzzleGameObject powerUp in powerUps)
			{
				Cell cellForDestroy = _CellSuperVisor.Container[powerUp.CoordinateX, powerUp.CoordinateY];
				_CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cellForDestroy);
			}
		}

		/// <summary>
		/// Builds a continued pack that first runs the single explosion over all key points and
		/// then a parallel pack of particle sweeps. The parallel pack sweeps four ways from
		/// keyPoints[0] and, through AddCommands, along the neighbouring rows and columns.
		/// </summary>
		private void ConfigureAndRunCommands(Point[] keyPoints)
		{
			// #1

			var effectsProvider = _CellSuperVisor.WorkersManager.EffectsProvider;

			IFlashCommand singleExplosionCommand = effectsProvider.GetSingleExplosionEffect(keyPoints, FlashAreaEnum.Grid);

			BaseContext flashCommandMainPackContext = new BaseContext(_GridDimension, ColorEnum.White);

			IFlashCommandPack flashCommandMainPack = new FlashCommandContinuedPack(flashCommandMainPackContext);

			flashCommandMainPack.AddCommand(singleExplosionCommand);

			// #2
			ParticleContext templateContext = new ParticleContext(
				_GridDimension,
				Vector.Default,
				this._activeColor,
				CommonParticleValidationForKnifeBash,
				FlashAreaEnum.Grid,
				ParticleMode.ParticleOutwardsOnlyDestroyables,
				true);

			// Left & Right commands
			ParticleContext leftContext = templateContext.Clone();
			leftContext.Direction = new Vector(-1, 0);
			ParticleContext rightContext = leftContext.Clone();
			rightContext.Direction = new Vector(1, 0);

			IFlashCommand leftCommand = new CommandParticleDestroy(leftContext, keyPoints[0], _CellSuperVisor);
			IFlashCommand rightCommand = new CommandParticleDestroy(rightContext, keyPoints[0], _CellSuperVisor);

			// Bottom & Top commands
			ParticleContext bottomContext = templateContext.Clone();
			bottomContext.Direction = new Vector(0, 1);
			ParticleContext topContext = bottomContext.Clone();
			topContext.Direction = new Vector(0, -1);

			IFlashCommand bottomCommand = new CommandParticleDestroy(bottomContext, keyPoints[0], _CellSuperVisor);
			IFlashCommand topCommand = new CommandParticleDestroy(topContext, keyPoints[0], _CellSuperVisor);

			// Particle Pack

			BaseContext baseContext = new BaseContext(_GridDimension, ColorEnum.White); // Dummy
			IFlashCommandPack particleDestroyParallelPack = new FlashCommandParallelPack(this._CellSuperVisor, baseContext);

			particleDestroyParallelPack.AddCommand(leftCommand);
			particleDestroyParallelPack.AddCommand(rightCommand);
			particleDestroyParallelPack.AddCommand(bottomCommand);
			particleDestroyParallelPack.AddCommand(topCommand);

			// #3

			AddCommands(particleDestroyParallelPack, templateContext, keyPoints[0]); // divided for each neighbour

			// ---

			flashCommandMainPack.AddCommand(particleDestroyParallelPack);
			// The handler is attached before Execute so it is already in place when the whole
			// pack, parallel sweeps included, reports its end.
			flashCommandMainPack.EndCommandEvent += this.CallBackFinishCommand;
			flashCommandMainPack.Execute();
		}

		/// <summary>
		/// Adds horizontal sweeps from the cells above and below keyPoint and vertical sweeps from
		/// the cells left and right of it. On a corner cell such as (0,0), only the upper and right
		/// neighbours qualify, giving four commands. Both row neighbours share one left and one
		/// right context, and both column neighbours share one vertical pair.
		/// </summary>
		private void AddCommands(IFlashCommandPack flashCommandMainPack, ParticleContext templateContext, Point keyPoint)
		{
			ParticleContext leftContext = templateContext.Clone();
			leftContext.Direction = new Vector(-1, 0);
			ParticleContext rightContext = leftContext.Clone();
			rightContext.Direction = new Vector(1, 0);

			// ---

			if (keyPoint.Y + 1 < this._GridDimension.DimY)
			{
				Point neighbor = new Point(keyPoint.X, keyPoint.Y + 1);
				IFlashCommand leftCommand = new CommandParticleDestroy(leftContext, neighbor, _CellSuperVisor);
				IFlashCommand rightCommand = new CommandParticleDestroy(rightContext, neighbor, _CellSuperVisor);

				flashCommandMainPack.AddCommand(leftCommand);
				flashCommandMainPack.AddCommand(rightCommand);
			}

			if (keyPoint.Y - 1 > -1)
			{
				Point neighbor = new Point(keyPoint.X, keyPoint.Y - 1);
				IFlashCommand leftCommand = new CommandParticleDestroy(leftContext, neighbor, _CellSuperVisor);
				IFlashCommand rightCommand = new CommandParticleDestroy(rightContext, neighbor, _CellSuperVisor);

				flashCommandMainPack.AddCommand(leftCommand);
				flashCommandMainPack.AddCommand(rightCommand);
			}

			// ---

			ParticleContext bottomContext = templateContext.Clone();
			bottomContext.Direction = new Vector(0, 1);
			ParticleContext topContext = bottomContext.Clone();
			topContext.Direction = new Vector(0, -1);

			if (keyPoint.X + 1 < this._GridDimension.DimX)
			{
				Point neighbor = new Point(keyPoint.X + 1, keyPoint.Y);
				IFlashCommand bottomCommand = new CommandParticleDestroy(bottomContext, neighbor, _CellSuperVisor);
				IFlashCommand topCommand = new CommandParticleDestroy(topContext, neighbor, _CellSuperVisor);

				flashCommandMainPack.AddCommand(bottomCommand);
				flashCommandMainPack.AddCommand(topCommand);
			}

			if (keyPoint.X - 1 > -1)
			{
				Point neighbor = new Point(keyPoint.X - 1, keyPoint.Y);
				IFlashCommand bottomCommand = new CommandParticleDestroy(bottomContext, neighbor, _CellSuperVisor);
				IFlashCommand topCommand = new CommandParticleDestroy(topContext, neighbor, _CellSuperVisor);

				flashCommandMainPack.AddCommand(bottomCommand);
				flashCommandMainPack.AddCommand(topCommand);
			}
		}

		/// <summary>
		/// Ignores the colour argument; whether a particle may remove an object depends only on its
		/// ObjectGroup.
		/// </summary>
		private bool CommonParticleValidationForKnifeBash(PuzzleGameObject puzzleObject, ColorEnum color)
		{
			return Helper.IsValidToRemoveByPowerUp(puzzleObject.ObjectGroup);
		}

		/// <summary>
		/// Ends the play unit only after the whole command chain has finished.
		/// </summary>
		private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
		{
			OutOfPlayUnit();
		}

		#endregion
	}
}
