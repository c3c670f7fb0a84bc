/*
 * Runs the warrior knife throw. When the tracked chain qualifies with a Match5 power-up, it marks
 * that power-up and casts horizontal rays left and right from it to collect destruction
 * candidates. On the trigger message it plays a puff effect and then two particle-destroy commands
 * in opposite directions. PreUpdateManageWorker must run before Manage, because
 * ConfigureAndRunCommands finds the key point by the IsMarked flag and uses the colour, both set
 * there. When the pack ends, the worker either sends its open-update message or opens the engine,
 * depending on its mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Data;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.Effects;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup
{
	public class WorkerKnifeThrow : BasePowerUpWorker
	{
		/// <summary>
		/// Colour of the Match5 power-up, given to both particle contexts.
		/// </summary>
		private ColorEnum _activeColor;
		List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
		/// <summary>
		/// Neighbour diggings of the tracked chain that are not among the ray candidates.
		/// </summary>
		List<Point> _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone;
		public WorkerKnifeThrow(ICellSuperVisor cellSuperVisor): base(cellSuperVisor)
		{
			this._totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point> ();
			this._listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point> ();
			this._MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtKnifeThrow;
			this._RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtKnifeThrow;
			this.PlayUnit = GamePlayActUnit.WarriorKnifeThrow;
		}
        /// <summary>
        /// Valid only for the main warrior role, and only when the tracked objects resolve to the
        /// knife throw unit.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
           if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior)
            {
                return false;
            }
            List<PuzzleGameObject> temp = kf.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);

            GamePlayActUnit varUnit;
            bool result = kf.IsValidWarriorPowerUpWorker(temp, out varUnit);
            if (result && varUnit == GamePlayActUnit.WarriorKnifeThrow)
            {
                return true;
            }
            return false;
        }
		/// <summary>
		/// Exits early when the base pre-update leaves the worker not actual.
		/// </summary>
		protected override void PreUpdateManageWorker (List<Point> trackedPoints)
		{
			base.PreUpdateManageWorker( trackedPoints );
			if (!this._IsActual)
			{
				return;
			}
			_CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorKnifeThrow);		
			LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
			// Expects a Match5 object among the tracked points; Find yields null when none is
			// present.
			var temp = kf.GetGameObjectsByPoints(trackedPoints).Find(o=>o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5);
			_activeColor = temp.Color;
			// This mark is how ConfigureAndRunCommands finds the key point later.
			temp.IsMarked = true;

			this._totalListOfDiggingsAreNeighboursForTrackedObjects.Clear ();
			this._listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Clear ();
			this._totalListOfDiggingsAreNeighboursForTrackedObjects = kf.GetNeighboursByTrackedObjects (trackedPoints, ObjectTypeEnum.ObstacleDigging);

			// Clears the old candidate instance before the field is replaced with the ray result.
			this._candidatesToDestructionByPowerUp.Clear();
			_candidatesToDestructionByPowerUp = GetCandidatesToDestructionByPowerUp (temp.Coordinates);		
			// With no candidates there is nothing to exclude, so the whole neighbour list is
			// copied.
			if (_candidatesToDestructionByPowerUp.Count > 0) 
			{
				this._listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll (o => !_candidatesToDestructionByPowerUp.Contains (o));
			}
			else
			{
				this._listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point> (_totalListOfDiggingsAreNeighboursForTrackedObjects);
			}

		}
		/// <summary>
		/// Casts one ray toward (-1,0) and one toward (1,0) from keyPoint, each into its own
		/// buffer, and runs CheckAndFillPostWorkers on each buffer. The left buffer comes first in
		/// the result. Repeats between the two buffers are not removed.
		/// </summary>
		private List<Point> GetCandidatesToDestructionByPowerUp (Point keyPoint)
		{
			List<Point> result = new List<Point> ();
			Vector leftward = new Vector (-1, 0);
			Vector rightward = new Vector (1, 0);
			Point lastValidPoint;

			List<Point> leftwardRunCandidates = new List<Point> ();
			kf.AddOneDirectionRayPointsToBuffer (leftwardRunCandidates, ColorEnum.Undefined, keyPoint, Vector.ToVector3(leftward), kf.CommonValidationRuleWithoutRestriction, out lastValidPoint);
			kf.CheckAndFillPostWorkers (leftwardRunCandidates, Vector.ToVector3(leftward));
			
			List<Point> rightwardRunCandidates = new List<Point> ();
			// The second call overwrites lastValidPoint, and its value is never read.
			kf.AddOneDirectionRayPointsToBuffer (rightwardRunCandidates, ColorEnum.Undefined, keyPoint, Vector.ToVector3(rightward), kf.CommonValidationRuleWithoutRestriction, out lastValidPoint);
			kf.CheckAndFillPostWorkers (rightwardRunCandidates, Vector.ToVector3(rightward));
			
			result.AddRange (leftwardRunCandidates);
			result.AddRange (rightwardRunCandidates);
			return result;
		}



        #region EVENT HANDLERS
        /// <summary>
        /// While not actual, handling falls through to the base class. Otherwise only the worker's
        /// own message sets the status and runs Manage.
        /// </summary>
        public override void MeetSpecificPoint(string message, Point point)
        {
            if (!this._IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }

        #endregion

        /// <summary>
        /// Scores the Match5 power-up, then builds and starts the commands.
        /// </summary>
        protected override void Manage()
	    {
            IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch5);
			ConfigureAndRunCommands ();
	    }
		private void ConfigureAndRunCommands()
		{
					
			List<PuzzleGameObject> ojc = GetMarkedObjects (o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5);
			// Expects at least one marked Match5 object; the first one's coordinates serve as the
			// origin of both particles.
			Point keyPoint = ojc [0].Coordinates;
			ParticleContext varContext = new ParticleContext (_GridDimension,Vector.Default, ColorEnum.Undefined, CommonParticleValidationForKnifeThrow, FlashAreaEnum.Undefined, ParticleMode.DestroyMode,false);
            var varPointContextTemp = varContext.Clone();
            // The first clone goes toward (-1,0). The clone named varPointContextLeftwards is
            // copied from it and then set to (1,0), so the two commands travel in opposite
            // directions with the same colour.
            varPointContextTemp.Direction = new Vector(-1, 0);
            varPointContextTemp.Color = this._activeColor;
            var varPointContextLeftwards = varPointContextTemp.Clone();
            varPointContextLeftwards.Direction = new Vector(1, 0);
			IFlashCommand temp0 = new CommandParticleDestroy (varPointContextTemp,keyPoint,this._CellSuperVisor);
			IFlashCommand temp1 = new CommandParticleDestroy (varPointContextLeftwards,keyPoint,this._CellSuperVisor);
			BaseContext varEffectContext = new BaseContext(base._GridDimension, ColorEnum.Undefined, false, false);
			FlashEffectsProvider provider = this._CellSuperVisor.WorkersManager.EffectsProvider;
			// A single explosion effect at the key point, taken from the shared effects provider.
			IFlashCommand varEffectPuff = provider.GetSingleExplosionEffect (new Point[]{ keyPoint }, FlashAreaEnum.Grid);
			IFlashCommandPack varPack = new FlashCommandContinuedPack(varEffectContext);
			varPack.AddCommand (varEffectPuff);
            IFlashCommandPack varPack1= new FlashCommandParallelPack(this._CellSuperVisor, varEffectContext);
            varPack1.AddCommand(temp0);
            varPack1.AddCommand(temp1);
		    // The outer pack holds the puff first and the parallel pack of both particles second.
		    // Only the outer pack raises the finish callback.
		    varPack.AddCommand( varPack1);
            varPack.EndCommandEvent += this.CallBackFinishCommand;
			varPack.Execute();
		}
		/// <summary>
		/// The colour argument is ignored; only the object's group decides whether a particle may
		/// remove it.
		/// </summary>
		private bool CommonParticleValidationForKnifeThrow(PuzzleGameObject puzzleObject,ColorEnum color)
		{
			return Helper.IsValidToRemoveByPowerUp (puzzleObject.ObjectGroup);
		}

		/// <summary>
		/// In Short mode it notifies the finish with the open-update message; any other mode calls
		/// OpenEngineFinally.
		/// </summary>
		private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
		{
              Helper.DebugPrint("WorkerKnifeThrow finished");
            if (ModeWorker == WorkerModeEnum.Short)
			{		
				NotifyWorkerFinish(this._RequireOpeningUpdateMessage, this);
			}
			else
			{
				OpenEngineFinally();
			}
		
			
		}


	}
}
