/*
 * Runs the warrior wild swing combo. Once the tracked chain qualifies, it asks RandomProvider for
 * a sequence of 2 rune points as blast centres, gathers validated neighbours around each one, and
 * explodes them with timed commands in a parallel pack. PreUpdateManageWorker builds every point
 * list in advance. CollectorFunction reads those shared lists during the explosion, and
 * CallBackFinishCommand reads them afterwards. Control comes back through MeetSpecificPoint when
 * the matching message arrives, and Manage then scores, removes the marked power-ups and starts
 * the commands. Digging obstacles are taken out of the destruction list and get texture updates
 * instead when the pack ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode
{
	/// <summary>
	/// PreUpdateManageWorker must run before Manage, because Manage and its callbacks only read the
	/// lists it fills.
	/// </summary>
	public class WorkerWildSwing : BasePowerUpWorker
	{
		#region PRIVATE FIELDS

		/// <summary>
		/// Diggings next to any tracked object, as returned for the whole tracked chain.
		/// </summary>
		private List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
		/// <summary>
		/// Blast centres plus their gathered neighbours, without repeats. Diggings are later
		/// removed from this same instance in place.
		/// </summary>
		private List<Point> _nonFilteredCandidatesToDestructionByPowerUp;
		/// <summary>
		/// Members of the non-filtered list that hold a digging. They are captured before that list
		/// is filtered.
		/// </summary>
		private List<Point> _totalListOfDiggingsAtExplosionZone;
		private List<Point> _listOfDiggingsDirectlyUnderBomb;
		/// <summary>
		/// Neighbour diggings of the tracked chain, minus those already in the under-bomb list.
		/// </summary>
		private List<Point> _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb;
		/// <summary>
		/// Zone diggings that are not in the under-bomb list.
		/// </summary>
		private List<Point> _listOfDiggingsDiagonalForBomb;
		/// <summary>
		/// Blast centres. It is rebuilt as a new list on every pre-update.
		/// </summary>
		private List<Point> _pointsExplosionsList;
		private ColorEnum _activeColor;

		#endregion

		#region CONSTRUCTORS

		public WorkerWildSwing(ICellSuperVisor cellSuperVisor): base(cellSuperVisor)
		{
		    this._totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
			_nonFilteredCandidatesToDestructionByPowerUp = new List<Point>();
			_listOfDiggingsDirectlyUnderBomb = new List<Point>();
			 _totalListOfDiggingsAtExplosionZone = new List<Point>();
			_listTrackedObjectsNeighboursDiggingsExcludedUnderBomb= new List<Point>();
			_listOfDiggingsDiagonalForBomb= new List<Point>();
			_pointsExplosionsList = new List<Point>();

		    // MeetSpecificPoint compares incoming messages against this value to decide when to
		    // fire.
		    this._MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtWildSwing;
		    this._RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtWildSwing;
            this.PlayUnit = GamePlayActUnit.WarriorComboWildSwing;
		}
		#endregion
    
		#region PRIVATE METHODS

		/// <summary>
		/// Takes every grid point, keeps those whose object is in the Rune group, and draws 2 of
		/// them. The field gets a fresh list, so the Clear call before this only empties the old
		/// instance.
		/// </summary>
		private void InitPointsSequence()
		{
			var gridPoints = Helper.GetAllPointsInGrid(this._CellSuperVisor.Dimension);
			var rulePoints = kf.GetPointsByPoints(gridPoints, pointsValidationRule);

			var listPoints = RandomProvider.GetRandomExclusiveSequenceByArray(2, rulePoints);
			this._pointsExplosionsList = new List<Point>(listPoints);
		}
   		#endregion

		#region PROTECTED METHODS
		 /// <summary>
		 /// Valid only for the main warrior role, and only when the tracked objects resolve to the
		 /// wild swing unit.
		 /// </summary>
		 protected override bool CheckWorkerValidation()
		 {
			if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior)
			{
				return false;
			}
			List<PuzzleGameObject> temp = kf.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);

			GamePlayActUnit varUnit;
			bool result = kf.IsValidWarriorPowerUpWorker(temp,out varUnit);
			if (result && varUnit == GamePlayActUnit.WarriorComboWildSwing)
			{
				return true;
			}
			return false;
		 }
		/// <summary>
		/// Scoring runs first, then the marked power-ups are removed, and only then do the
		/// explosions start.
		/// </summary>
		protected override void Manage()
		{
			IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch6);
			RemovePowerUps();
			ConfigureAndRunCommands();
		}

		private void IncreaseScoreByPowerUp()
		{
			IScorer<PuzzleGameObject,ActionAreaGameObject> varScorer = this._CellSuperVisor.Scorer;
			List<PuzzleGameObject> temp = kf.GetGameObjectsByPoints (_candidatesToDestructionByPowerUp);
			varScorer.IncreaseBoostBonuses (ObjectTypeEnum.PowerUpWarriorMatch6, temp);
		}
	    /// <summary>
	    /// Exits early when the base pre-update leaves the worker not actual, so none of the lists
	    /// are touched in that case.
	    /// </summary>
	    protected override void PreUpdateManageWorker (List<Point> trackedPoints)
	    {
	        base.PreUpdateManageWorker( trackedPoints );
	        if (!this._IsActual)
	        {
	            return;
	        }
		    _CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorComboWildSwing);

			_pointsExplosionsList.Clear();
			InitPointsSequence();

			_totalListOfDiggingsAreNeighboursForTrackedObjects.Clear();
			_nonFilteredCandidatesToDestructionByPowerUp.Clear();
			_totalListOfDiggingsAtExplosionZone.Clear ();
			_listOfDiggingsDirectlyUnderBomb.Clear();
		    _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb.Clear();
			_listOfDiggingsDiagonalForBomb.Clear ();

			// Expects a non-empty tracked chain; the last tracked point becomes the trigger point.
			LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];

			// Only Match6 power-ups are marked. RemovePowerUps later removes whatever carries that
			// mark.
			List<PuzzleGameObject> temp = kf.GetGameObjectsByPoints(trackedPoints).FindAll(p => p.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6);

		    Helper.SelectPuzzleObjectsAsMarked(temp);
			// Expects at least one Match6 object in the chain; its colour and point come from the
			// first one.
			this._activeColor = temp[0].Color;

			List<Point> temp1 = kf.GetPointsByGameObjects(temp);
			FlashStartPoint = temp1[0];

 

			this._totalListOfDiggingsAreNeighboursForTrackedObjects = kf.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);
		    // The blast centres themselves are included in the result, ahead of their neighbours.
		    this._nonFilteredCandidatesToDestructionByPowerUp = GetTotalListObjectsForDestruction(_pointsExplosionsList);
			_totalListOfDiggingsAtExplosionZone = _nonFilteredCandidatesToDestructionByPowerUp.FindAll (o => kf.GetGameObjectByPoint(o).ObjectType == ObjectTypeEnum.ObstacleDigging);
		    // The under-bomb set is taken around FlashStartPoint only, not around the random blast
		    // centres.
		    this._listOfDiggingsDirectlyUnderBomb = GetDiggingsDirectlyUnderBomb(new Point[]{FlashStartPoint});

			_listOfDiggingsDiagonalForBomb = _totalListOfDiggingsAtExplosionZone.FindAll (o => !_listOfDiggingsDirectlyUnderBomb.Contains (o));
		    _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb = _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll(o => !_listOfDiggingsDirectlyUnderBomb.Contains(o));
		    // Returns the same instance as the non-filtered list after its diggings are removed,
		    // so both fields refer to one list.
		    this._candidatesToDestructionByPowerUp = GetFilteredCandidatesToDestructionByPowerUp();

	    }
		/// <summary>
		/// For each bomb point, checks the one-step cross points and keeps those holding a digging.
		/// A point shared by two bomb points is added once.
		/// </summary>
		private List<Point> GetDiggingsDirectlyUnderBomb(IEnumerable<Point> bombPoints)
		{
			List<Point> varList = new List<Point> ();
			foreach (var item in bombPoints)
			{
				var temp = kf.GetOneStepCrossPointsForPoint(item);
				foreach (var point in temp)
				{
					var obj = kf.GetGameObjectByPoint(point);
					if (obj != null && obj.ObjectType ==ObjectTypeEnum.ObstacleDigging && !varList.Contains(point))
					{
						varList.Add(point);											
					}
				}
			}
			return varList;

		}
		
        /// <summary>
        /// Each centre is added first, then its validated random neighbours, with 8 passed as the
        /// amount. For example, with centres A and B that share a neighbour N, the result is A, A's
        /// neighbours including N, then B and B's remaining neighbours.
        /// </summary>
        private List<Point> GetTotalListObjectsForDestruction(IEnumerable<Point> points)
	    {
	        var varList = new List<Point>();

	        foreach (var point in points)
            {
                if(!varList.Contains(point))
                {
                    varList.Add(point);
                }
	            var temp = kf.GetRandomNeighboursAroundPointWithValidation(point, 8, Helper.IsValidToRemoveByPowerUp);
                foreach (var point1 in temp)
                {
                    if (!varList.Contains(point1))
                    {
                        varList.Add(point1);
                    }
                }
	        }


	        return varList;

	    }

        /// <summary>
        /// While not actual, handling falls through to the base class. Otherwise only the worker's
        /// own message sets the status and runs Manage.
        /// </summary>
        public override void MeetSpecificPoint(string message, Point point)
	    {
	        if (!this._IsActual)
	        {
	            base.MeetSpecificPoint( message, point );
	            return;
	        }

	        if (message == _MessageMeetSpecificPoint) 
			{
	            SetWorkerStatus();
	            Manage();
	        }
        }
	    /// <summary>
	    /// Removes every object whose IsMarked is true, cell by cell, through the workers manager.
	    /// The out list of points is not used.
	    /// </summary>
	    private void RemovePowerUps()
	    {
	        List<Point> temp;
	        List<PuzzleGameObject> varList = kf.GetGameObjectsByRule(o => o.IsMarked==true,out temp);
	        foreach (var item in varList)
	        {
	            var cell = this._CellSuperVisor.Container[item.CoordinateX, item.CoordinateY];
	            _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
	        }
	    }

		private bool pointsValidationRule (PuzzleGameObject puzzleObject)
		{
			return puzzleObject.ObjectGroup == ObjectGroupEnum.Rune;
		}
		/// <summary>
		/// Builds one timed explosion per blast centre, passing 8 and a shared flash mode. All of
		/// them collect targets through CollectorFunction.
		/// </summary>
		private void ConfigureAndRunCommands()
		{
			BaseContext varEffectContext = new BaseContext(base._GridDimension, ColorEnum.Undefined, true, false);
			IFlashCommandPack varPack = new FlashCommandParallelPack(this._CellSuperVisor, varEffectContext);
			ExplosionContext context = new ExplosionContext (base._GridDimension, ColorEnum.Undefined, CollectorFunction, FlashAreaEnum.Grid, ExplosionMode.ExplosionInside,false);

			foreach (Point gamePoint in _pointsExplosionsList) {
			
				IFlashCommand temp = new CommandExplosionDestroyTimed (context, gamePoint, 8, this._CellSuperVisor, FlashMode.Shared);
                varPack.AddCommand( temp );
			
			}	
            // The handler is subscribed before Execute, so it is in place before any command can
            // finish.
            varPack.EndCommandEvent += this.CallBackFinishCommand;
			varPack.Execute();
		}
	    /// <summary>
	    /// Both arguments are ignored. Every explosion receives the one list prepared in
	    /// PreUpdateManageWorker.
	    /// </summary>
	    private List<Point> CollectorFunction(Point keyPoint, int amount)
	    {
	        return GetFilteredCandidatesToDestructionByPowerUp();
	    }

        /// <summary>
        /// Removes zone diggings from the non-filtered list in place. Repeat calls find nothing
        /// left to remove and return the same list. For example, [A, D, B] with D a digging becomes
        /// [A, B].
        /// </summary>
        private List<Point> GetFilteredCandidatesToDestructionByPowerUp()
	    {
			foreach (var item in _totalListOfDiggingsAtExplosionZone) 
			{
				if (_nonFilteredCandidatesToDestructionByPowerUp.Contains (item)) 
				{
					_nonFilteredCandidatesToDestructionByPowerUp.Remove (item);
				}
		    }
            return _nonFilteredCandidatesToDestructionByPowerUp;
	    }
        
        #endregion



        #region EVENT HANDLERS

        /// <summary>
        /// Updates digging textures once the pack ends. The under-bomb list gets two calls. The
        /// neighbour list and the diagonal list get one call each, and a point in both of those
        /// gets two. OutOfPlayUnit runs last, whatever the list sizes.
        /// </summary>
        private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
        {
			 if (_listOfDiggingsDirectlyUnderBomb.Count > 0) 
			 {
			     for (int i = 0; i < 2; i++)
			     {
			         kf.SetTexturesDiggings(_listOfDiggingsDirectlyUnderBomb);
			     }
				
			 }
            if (_listTrackedObjectsNeighboursDiggingsExcludedUnderBomb.Count > 0)
            {
                kf.SetTexturesDiggings(_listTrackedObjectsNeighboursDiggingsExcludedUnderBomb);
            }
			
			if (_listOfDiggingsDiagonalForBomb.Count > 0)
			{
				kf.SetTexturesDiggings (_listOfDiggingsDiagonalForBomb);
			}
				OutOfPlayUnit();
			
			
		}
		#endregion
	}
}
