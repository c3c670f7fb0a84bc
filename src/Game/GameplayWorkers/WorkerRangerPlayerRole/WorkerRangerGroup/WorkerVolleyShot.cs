/*
 * Runs the Ranger's volley-shot act. PreUpdateManageWorker resets every field and takes the colour
 * from the chain's PowerUpRangerMatch7 object. When the grid holds at least 14 objects passing the
 * volley check, it picks 14 distinct random points, keeps those passing ValidationNonObstacles,
 * and records them with their columns and a digging count. MeetSpecificPoint then launches one
 * particle per column and starts two coroutines: one removes or re-textures the picked points one
 * by one, the other waits on the destroyed points and the digging count. The worker ends only
 * after both the particle pack and that wait have finished, tracked by two flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Data;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Point = Assets.Scripts.Shared.Point;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Vector = Assets.Scripts.Shared.Vector;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup
{
    public class WorkerVolleyShot : BaseWorker
    {
        /// <summary>
        /// Taken from the supervisor and used for the random area and the all-points list; the
        /// contexts use the base _GridDimension instead.
        /// </summary>
        private GridDimension _gridDimension;
        private readonly IDataProvider _dataService;
        /// <summary>
        /// Keyed by the X of each picked point; only the keys are read, giving one particle per
        /// distinct column.
        /// </summary>
        private readonly Dictionary<int, bool> _particleConfugurator;
        /// <summary>
        /// Points picked in PreUpdateManageWorker; when empty, MeetSpecificPoint ends the worker at
        /// once.
        /// </summary>
        private readonly List<Point> _candidatesToRemove;
        /// <summary>
        /// Never changed, so digging cells are always re-textured and counted rather than removed.
        /// </summary>
        private bool isSmartDigging = true;
        private ColorEnum _activeColor;
        /// <summary>
        /// Set once the wait coroutine reports completion through CriteriumEndModeFirst.
        /// </summary>
        private bool _flagRandomObjectsRemoved;
        /// <summary>
        /// Set once the particle pack ends; whichever of the two flag setters runs second ends the
        /// worker.
        /// </summary>
        private bool _flagStopMoveParticles;
        private List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
        private List<Point> _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone;
        /// <summary>
        /// Read through GetDiggingsCount; RemoveNewFormedObjects lowers it for each digging it
        /// re-textures.
        /// </summary>
        private int _diggingsCount;
        /// <summary>
        /// Points handed to the wait coroutine as the ones to be destroyed.
        /// </summary>
        private List<Point> _destroyedObjectsPoints;
        
        
        public WorkerVolleyShot(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _gridDimension = cellSuperVisor.Dimension;
            _dataService = cellSuperVisor.DataProvider;
            kf = cellSuperVisor.PlayHelper;
            _particleConfugurator = new Dictionary<int, bool>();
            _candidatesToRemove = new List<Point>();
            _totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
            _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone = new List<Point>();
            _destroyedObjectsPoints = new List<Point>();

        }
        
        /// <summary>
        /// Valid only for the Ranger role, outside combo mode, and while the current act is the
        /// volley shot.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (PlayerRole != PlayerRoleEnum.MainRoleRanger) return false;
            if (!_CellSuperVisor.IsComboMode && _CellSuperVisor.PlayActUnit == GamePlayActUnit.RangerVolleyShot) return true;
            return false;
        }
        
        protected override void Manage()
        {
        }
        
        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            // Every per-chain field is reset, so a chain that picks nothing leaves no points from
            // the previous one.
            _candidatesToRemove.Clear();
            _flagRandomObjectsRemoved = false;
            _flagStopMoveParticles = false;
            _diggingsCount = 0;
            _destroyedObjectsPoints.Clear();
            _totalListOfDiggingsAreNeighboursForTrackedObjects.Clear();
            _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Clear();
            
            SetDefaultState();
            FlashStartPoint = trackedPoints[trackedPoints.Count - 1];
            var trackedObjects = kf.GetGameObjectsByPoints(trackedPoints);
            var ls = trackedObjects.Find(o => o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch7);
            // The chain must contain a PowerUpRangerMatch7 object, since its colour is read
            // without a check.
            _activeColor = ls.Color;
            var allPoints = Helper.GetAllPointsInGrid(_gridDimension.DimX, _gridDimension.DimY);
            List<PuzzleGameObject> allobjects = kf.GetGameObjectsByPoints(allPoints).FindAll(kf.CheckValidTypeToVolleyShot);
            int amo = allobjects.Count;
            // With fewer than 14 qualifying objects nothing is picked, _candidatesToRemove stays
            // empty and MeetSpecificPoint ends the worker at once.
            if (amo >= 14)
            {
                // The area spans the full grid size, starting at position 1 on both axes.
                var area = new Area() { RangeX = _gridDimension.DimX, RangeY = _gridDimension.DimY, StartPositionX = 1, StartPositionY = 1 };
                // 14 distinct positions; the filter below can leave fewer, e.g. 14 picks with 3
                // obstacle cells leave 11.
                Point[] explosivePoints = RandomProvider.GetExclusiveRandomPositionsWithinArea(14, area);
                
                explosivePoints = Helper.ConvertListToArray(kf.GetPointsByPoints(explosivePoints,
                    ValidationNonObstacles));
                _candidatesToRemove.AddRange(explosivePoints);
                _diggingsCount = 0;
                if (isSmartDigging)
                {
                    var explosivePointsS = Array.FindAll(explosivePoints, o => kf.GetGameObjectByPoint(o).ObjectType == ObjectTypeEnum.ObstacleDigging);
                    // This count is what GetDiggingsCount later reports to the wait coroutine.
                    _diggingsCount = explosivePointsS.Length;
                    _destroyedObjectsPoints = kf.GetPointsByPoints(explosivePoints, kf.ValidationForNonDigging);
                }
                else
                {
                    // Without the digging filter every remaining pick is expected to be destroyed.
                    _destroyedObjectsPoints = Helper.ConvertArrayToList(explosivePoints);
                }
                
                
            }
            
            // Example: picks at (2,5), (2,1) and (7,3) give keys 2 and 7, so two particles fly.
            _particleConfugurator.Clear();
            foreach (Point point in _candidatesToRemove)
            {
                if (!_particleConfugurator.ContainsKey(point.X))
                    _particleConfugurator[point.X] = true;
            }
            
            //DiggingsLikePowerUpHelper
            _totalListOfDiggingsAreNeighboursForTrackedObjects = kf.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);
            // This aliases _candidatesToRemove rather than copying it.
            var candidatesToDestructionByPowerUp = _candidatesToRemove;
            
            // When nothing was picked the off-zone list stays as cleared above; MeetSpecificPoint
            // returns before reading it in that case.
            if (candidatesToDestructionByPowerUp.Count > 0)
            {
                _listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone =
                    _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll(o => !candidatesToDestructionByPowerUp.Contains(o));
            }
        }
        
        /// <summary>
        /// Keeps any object outside the Obstacle group.
        /// </summary>
        private bool ValidationNonObstacles(PuzzleGameObject puzzleGameObject)
        {
            return !(puzzleGameObject.ObjectGroup == ObjectGroupEnum.Obstacle);
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            if (message == EventMessages.EventMeetLastTrackedPointAtVolleyShot && PlayerRole == PlayerRoleEnum.MainRoleRanger && _CellSuperVisor.PlayActUnit == GamePlayActUnit.RangerVolleyShot)
            {
                // Nothing picked: end straight away so the finished flag is released without
                // particles or coroutines.
                if (_candidatesToRemove.Count == 0)
                {
                    NotifyWorkerScoreFinal(); //Means we must release flag Worker Finished
                    return;
                }
                
                if (_listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone.Count > 0)
                {
                    kf.SetTexturesDiggings(_listOfDiggingsAreNeighboursForTrackedObjectsOutOfParticleZone);
                }
                ConfigureAndRunCommands();

                if (_candidatesToRemove.Count == 0)
                {
                    NotifyWorkerScoreFinal(); //Means we must release flag Worker Finished
                }
                // The coroutine spreads removal over frames; isSmartDigging makes it re-texture
                // digging cells instead of removing them.
                _CellSuperVisor.StartCoroutine(RemoveNewFormedObjects(_candidatesToRemove,  _CellSuperVisor.WorkersManager, isSmartDigging)); 
                // GetDiggingsCount is passed as a method rather than a value, so later reads see
                // the decrements made in RemoveNewFormedObjects.
                _CellSuperVisor.StartCoroutine(kf.WaitWhileDestroyOrDiggingTexturesChanged(CriteriumEndModeFirst, _destroyedObjectsPoints, GetDiggingsCount));
            }
        }

        private int GetDiggingsCount()
        {
            return _diggingsCount;
        }
        
        /// <summary>
        /// Handles one point per step and waits 0.04 s after each; e.g. 11 points take about 0.44
        /// s.
        /// </summary>
        private IEnumerator RemoveNewFormedObjects(IEnumerable<Point> candidatesToRemove, WorkersManager workersScore, bool isDiggingFilter = false)
        {
            foreach (var point in candidatesToRemove)
            {
                // The container is read afresh for every point.
                var container = _CellSuperVisor.Container;
                var cell =  container[point.X, point.Y];
                if (!isDiggingFilter)
                {
                    workersScore.ShowScoreAndRemoveSingleObject(cell);
                }
                else
                {
                    var cellObject = cell.GamePlayObject;
                    // An empty cell is skipped without scoring but still costs one wait step.
                    if (cellObject != null)
                    {
                        var isDiggingInPoint = cellObject.ObjectType == ObjectTypeEnum.ObstacleDigging;
                        if (isDiggingInPoint)
                        {
                            kf.SetTexturesDigging(point);
                            // Each re-textured digging lowers the count read through
                            // GetDiggingsCount.
                            _diggingsCount--;
                        }
                        else
                        {
                            workersScore.ShowScoreAndRemoveSingleObject(cell);
                        }
                    }
                }
                yield return new UnityEngine.WaitForSeconds(0.04f);
            }
        }
        
        /// <summary>
        /// Builds one particle per distinct column, each starting at row DimY - 1 and moving along
        /// (0, -1).
        /// </summary>
        private void ConfigureAndRunCommands()
        {
            var baseContext = new BaseContext(_GridDimension, ColorEnum.Empty, false, false);
            IFlashCommandPack flashCommandPack = new FlashCommandParallelPack(_CellSuperVisor, baseContext);
            // The particle uses the power-up's colour, and ValidationPointFunction accepts every
            // point.
            var particleContext = new ParticleContext(_GridDimension, new Vector(0, -1), _activeColor, ValidationPointFunction,
                FlashAreaEnum.InitialRayDirection, ParticleMode.Precise, false);

            foreach (int key in _particleConfugurator.Keys)
            {
                var point = new Point(key, _GridDimension.DimY - 1);
                IFlashCommand command1 = new CommandParticle(particleContext, point, _CellSuperVisor, FlashMode.GamePlayAct,
                    ParticleCollectorMode.Grid);
                flashCommandPack.AddCommand(command1);
            }
            flashCommandPack.Execute();
            flashCommandPack.EndCommandEvent += CriteriumEndModeSecond;
        }
        
        /// <summary>
        /// Called when the wait coroutine completes; ends the worker only if the particles have
        /// already stopped.
        /// </summary>
        private void CriteriumEndModeFirst()
        {
            _flagRandomObjectsRemoved = true;
            UnityEngine.Debug.Log("CriteriumEndModeFirst has been called");
            if (_flagStopMoveParticles) NotifyWorkerScoreFinal();
        }
        
        /// <summary>
        /// Called when the particle pack ends; ends the worker only if the wait coroutine has
        /// already completed.
        /// </summary>
        private void CriteriumEndModeSecond(object sender, EventArgsGeneric<object> e)
        {
            _flagStopMoveParticles = true;
            if (_flagRandomObjectsRemoved) NotifyWorkerScoreFinal();
        }
        
        private bool ValidationPointFunction(Point point)
        {
            return true;
        }
        
        /// <summary>
        /// Clears IsInWork and IsActive, then raises the ending event with the volley-shot message.
        /// </summary>
        private void NotifyWorkerScoreFinal()
        {
            UnityEngine.Debug.Log("VolleyShot, Notify about end of Cycle");
            IsInWork = false;
            IsActive = false;
            OnWorkerEnding(EventMessages.EventRequireOpenUpdateAtVolleyShot, null);
        }
        
    }
}
