/*
 * Answers grid queries and makes gameplay decisions for a match-puzzle board owned by an
 * ICellSuperVisor. It reads objects from the supervisor's Cell container or its object storage,
 * picks the play act that a tracked path triggers, grows point lists for power-ups, rays and
 * flashes, and keeps cell visual state in step with movement events. Most queries scan the
 * container inside the grid dimension captured at construction, while a few ask the object
 * storage, which can also hold objects outside the visible rows. Many methods append to
 * caller-owned point lists, the supervisor's TrackedPoints or its PostContexts in place, skipping
 * points already present. The WaitWhile methods are Unity coroutines that poll once per frame
 * until a board condition clears, then run their callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Audio;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Data;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup;
using Assets.Scripts.Game.PostGamePlayActs;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using UnityEngine;

namespace Assets.Scripts.GamePlay.Helpers
{
    /// <summary>
    /// Generic over the puzzle object type so that results come back typed; every container lookup
    /// casts with as T, so a cell whose occupant is not a T is treated as empty.
    /// </summary>
    public class GamePlayHelper<T> : IGamePlayHelper<T> where T : PuzzleGameObject
    {

        /// <summary>
        /// Source of the cell container, tracked points, post contexts, player role and flash
        /// quality that the methods below read and mutate.
        /// </summary>
        private readonly ICellSuperVisor _cellSuperVisor;

        /// <summary>
        /// Read once in the constructor; every grid scan and bounds check below uses this stored
        /// value instead of re-reading cellSuperVisor.Dimension.
        /// </summary>
        private GridDimension _gridDimension;

        /// <summary>
        /// Obtained with an as cast, so it is null when the supervisor's storage is not an
        /// IObjectStorage&lt;T&gt;, and every storage-based method then fails on first use.
        /// </summary>
        private readonly IObjectStorage<T> _objectsStorage;

        public GamePlayHelper(ICellSuperVisor cellSuperVisor)
        {
            _cellSuperVisor = cellSuperVisor;
            _gridDimension = cellSuperVisor.Dimension;
            _objectsStorage = cellSuperVisor.ObjectsStorage as IObjectStorage<T>;
        }

        /// <summary>
        /// Builds the filter input from a set of puzzles: the total count covers every puzzle,
        /// configuration IDs come from the enemies only, and power-up counts follow the
        /// supervisor's current player role.
        /// </summary>
        public FilteringSet GetFilteringSet(List<PuzzleGameObject> puzzles)
        {
            List<PuzzleGameObject> enemies = puzzles.FindAll(o=>o.ObjectGroup == ObjectGroupEnum.Enemy);

            int amountObjects = puzzles.Count;

            List<Guid> configurationIDs = Helper.GetManagementConfigurationsID(enemies);

            // Throws through GetPowerUpsInList when the supervisor's role is not Warrior, Ranger
            // or Mage.
            PowerUpsInTrack powerUpInTrack = GetPowerUpsInList(_cellSuperVisor.PlayerRole, puzzles);

            return new FilteringSet(powerUpInTrack, amountObjects, configurationIDs);
        }

        /// <summary>
        /// Counts stacked AddedComponent objects below the grid by probing column 0 at Y = -1, -2,
        /// and so on, stopping at the first gap.
        /// </summary>
        public int GetOutOfGridRowsAtBottom()
        {
            int outRowsAmount = 0;

            bool flagRowsContinue = true;

            while (flagRowsContinue)
            {
                // Example: with objects at (0,-1) and (0,-2) but none at (0,-3), the probes find
                // two hits and then a miss, so the method returns 2.
                Point pointOutGrid = new Point(0,-(outRowsAmount+1));
                
                PuzzleGameObject outGridObject = _objectsStorage.GetGameObjectByPosition(pointOutGrid, ObjectGroupEnum.AddedComponent);
                
                if (outGridObject != null)
                {
                    outRowsAmount++;
                }
                else
                { 
                    flagRowsContinue = false; 
                }
            }

            return outRowsAmount;
        }	

        /// <summary>
        /// Checks the runic door setup in storage and sizes the door's key capacity to the number
        /// of keys actually placed.
        /// </summary>
        public void ActivateRunicDoorMode()
        {
            T[] runicDoor = GetGameObjectsByTypeInStorage(o=>o.ObjectType == ObjectTypeEnum.RunicDoor);

            // A level without a runic door needs no setup, so zero doors is not an error.
            if (runicDoor.Length == 0) { return; }

            if (runicDoor.Length > 1)
            { throw new UnityException(ErrorMessages.ErrorRunicDoorAmountIsMoreThanOne); }
                
            T[] keysRunicDoor = GetGameObjectsByTypeInStorage(o=>o.ObjectType == ObjectTypeEnum.RunicDoorKey);

            // The accepted key count is 1 to 3 inclusive; zero keys or four or more keys throw.
            if (keysRunicDoor.Length < 1 || keysRunicDoor.Length > 3)
            { throw new UnityException(ErrorMessages.ErrorRunicDoorKeyAmountIsMoreThanThreeOrZero); }

            T runicDoorObject = runicDoor[0];

            // Example: one door and two keys set MaxKeys to 2.
            runicDoorObject.Configuration.Keyable.MaxKeys = keysRunicDoor.Length;
        }		
 		
        /// <summary>
        /// Counts distinct rows that hold a digging obstacle in the object storage. Example:
        /// diggings at (0,2), (3,2) and (1,5) give rows 2 and 5, so the result is 2.
        /// </summary>
        public int GetDiggingsRowsInStorage()
        {
            List<Point> diggingPoints = _objectsStorage.GetListOfPositionsByType(ObjectTypeEnum.ObstacleDigging);

            if (diggingPoints.Count == 0)
            { return 0; }
			
            return diggingPoints.Select(o => o.Y).Distinct().ToArray().Length;	
        }

        /// <summary>
        /// Same count as GetDiggingsRowsInStorage, but it reads positions from the grid container,
        /// so only diggings inside the visible grid count.
        /// </summary>
        public int GetDiggingsRowsInGrid()
        {
            Point[] diggingPoints = GetArrayOfPositionsByType(ObjectTypeEnum.ObstacleDigging);

            if (diggingPoints.Length == 0)
            { return 0; }
			
            return diggingPoints.Select(o => o.Y).Distinct().ToArray().Length;	
        }

        /// <summary>
        /// Removes from storage every object whose row is at or above DimY, which is outside the
        /// visible grid at the top.
        /// </summary>
        public void ClearExtraTopElements()
        {            
            List<T> extraElements = _objectsStorage.GetGameObjectsByPredicate(o=>o != null && o.CoordinateY >= _gridDimension.DimY);

            // Removing from the front of the snapshot list until it is empty takes out each
            // matched object exactly once, while the storage itself changes during the loop.
            while (extraElements.Count > 0)
            {
                _objectsStorage.RemoveGameObject(extraElements[0]);
                extraElements.RemoveAt(0);
            }
        }

        /// <summary>
        /// Creates one flash particle object at the start point, marks its orientation and color,
        /// and records it in both the per-flash list and the global list the caller passes in.
        /// </summary>
        public void StoreParticle(FlashDirectionEnum flashDirection, 
                Point flashStartPoint, 
                ColorEnum activeColor, 
                List<T> localStorageParticlesList, 
                List<T> globalStorageParticleslist)
        {
            T baseObject;

            FlashQualityMode flashQualityMode = _cellSuperVisor.FlashQualityMode;

            // Rich quality uses the AddGameObject overload that also takes the supervisor's
            // current play act unit; any other quality uses the plain BaseFlash overload.
            if (flashQualityMode == FlashQualityMode.Rich)
            { _objectsStorage.AddGameObject(_cellSuperVisor.PlayActUnit, ObjectTypeEnum.BaseFlashRich, flashStartPoint, out baseObject); }
            else
            {
                _objectsStorage.AddGameObject(ObjectTypeEnum.BaseFlash, flashStartPoint, out baseObject);
            }
            if (flashDirection == FlashDirectionEnum.ParticleLeftRight)
            { baseObject.IsHorizontalFlash = true; }

            // ParticleTopBottom sets only the vertical flag. Every other direction,
            // ParticleLeftRight included, also stores the direction, so a left-right flash carries
            // both the horizontal flag and FlashDirection.
            if (flashDirection == FlashDirectionEnum.ParticleTopBottom)
            {
                baseObject.IsVerticalFlash = true;
            }
            else { baseObject.FlashDirection = flashDirection; }

            // The first-quadrant diagonal is forced to yellow; every other direction takes the
            // active color.
            baseObject.Color = 
                flashDirection == FlashDirectionEnum.ParticleQuadrantFirst ? ColorEnum.Yellow : activeColor;

            localStorageParticlesList.Add(baseObject);
            globalStorageParticleslist.Add(baseObject);
        }
		
        /// <summary>
        /// Returns those square neighbours of keyPoint, as Helper computes them within the grid,
        /// whose cell holds a T; empty cells are dropped.
        /// </summary>
        public List<Point> GetSquarePointsNeighboursAroundPoint(Point keyPoint)
        {
            List<Point> resultList = new List<Point>();	

            List<Point> points = Helper.GetSquareNeighboursAroundPoint(keyPoint, _gridDimension);
			
            foreach (Point point in points)
            {
                Cell[,] container = _cellSuperVisor.Container;
									
                T baseObject = container[point.X, point.Y].GamePlayObject as T;

                if (baseObject != null)
                {
                    resultList.Add(point);
                }
            }
			
            return resultList;		
        }    	

        /// <summary>
        /// Same walk as GetSquarePointsNeighboursAroundPoint, but it returns the occupying objects
        /// instead of their points, in the same order.
        /// </summary>
        public List<T> GetSquareNeighboursAroundPoint(Point keyPoint)
        {
            List<T> resultList = new List<T>();	

            List<Point> points = Helper.GetSquareNeighboursAroundPoint(keyPoint, _gridDimension);
			
            foreach (Point point in points)
            {
                Cell[,] container = _cellSuperVisor.Container;
									
                T baseObject = container[point.X, point.Y].GamePlayObject as T;

                if (baseObject != null)
                {
                    resultList.Add(baseObject);
                }
            }
			
            return resultList;		
        }

        /// <summary>
        /// Filters occupied square neighbours through the caller's rule. Because only occupied
        /// points reach the rule, it never receives null from this path.
        /// </summary>
        public List<Point> GetSquareNeighboursAroundPointWithoutObstacles(Point keyPoint, Func<T,bool> validationFunction)
        {
            return GetSquarePointsNeighboursAroundPoint(keyPoint).Where(o => validationFunction(GetGameObjectByPoint(o))).ToList();		
        }

        /// <summary>
        /// Parameterless form that drops every obstacle, diggings included, unlike
        /// CommonValidationRule, which keeps diggings.
        /// </summary>
        private List<Point> GetSquareNeighboursAroundPointWithoutObstacles(Point keyPoint)
        {
            return GetSquarePointsNeighboursAroundPoint(keyPoint).Where(o => GetGameObjectByPoint(o).ObjectGroup != ObjectGroupEnum.Obstacle).ToList();		
        }

        /// <summary>
        /// Picks up to amount distinct random neighbours that pass the rule, then discards any
        /// already in the supervisor's TrackedPoints.
        /// </summary>
        public List<Point> GetRandomNeighboursAroundPointWithValidation(Point keyPoint, int amount, Func<T,bool> validationFunction)
        {
            List<Point> candidatePoints = GetSquareNeighboursAroundPointWithoutObstacles(keyPoint, validationFunction);

            Point[] randomPoints;

            // The amount is clamped to the candidate count before sampling. Example: amount 3 with
            // 5 candidates samples 3 points; if one of them is already tracked, only 2 come back.
            if (candidatePoints.Count >= amount)
            { randomPoints = RandomProvider.GetRandomExclusiveSequenceByArray(amount, candidatePoints); }
            else { randomPoints = RandomProvider.GetRandomExclusiveSequenceByArray(candidatePoints.Count, candidatePoints); }

            List<Point> result = Helper.ConvertArrayToList(randomPoints);				

            result = result.FindAll(o => !_cellSuperVisor.TrackedPoints.Contains(o));				

            return result;
        }
		


        /// <summary>
        /// Applies one kick to each digging point and reports whether at least one of them broke.
        /// </summary>
        public bool SetTexturesDiggings(List<Point> diggingPoints)
        {
            bool[] bridgeFlags = new bool[diggingPoints.Count];

            for (int index = 0; index < diggingPoints.Count; index++) 
            {
                bridgeFlags[index] = SetTexturesDigging(diggingPoints[index]);
            }

            // Array.Find returns the first true element, or default(bool), which is false, when
            // none matches, so the result is true exactly when any digging was destroyed.
            return Array.Find(bridgeFlags, o => o == true);        
        }

        /// <summary>
        /// Advances the kick counter of the object at the point; the fourth kick destroys it.
        /// Returns true only when the object was destroyed on this call.
        /// </summary>
        public bool SetTexturesDigging(Point diggingPoint)
        {
            Cell cell = _cellSuperVisor[diggingPoint.X, diggingPoint.Y];

            PuzzleGameObject baseObject = cell.GamePlayObject;

            // An empty cell counts as no destruction and leaves nothing to update.
            if (baseObject == null) { return false; }
		
            int kickCounter = baseObject.KickCounter + 1;
		
            // Example: KickCounter 2 becomes 3, which is stored, and the method returns false. At
            // 3, the next kick makes 4, which plays the destruction sound, destroys the object and
            // returns true without storing the counter.
            if (kickCounter== 4)
            { 
                // The sound event goes out before DestroyGamePlayObject while baseObject is still
                // the cell's live occupant.
                baseObject.OnChanged(EventMessages.EventSoundInvokeForPuzzle, SoundPuzzleAreaActionEnum.DiggingDestructed);
                cell.DestroyGamePlayObject();
                return true;
            }
		
            baseObject.KickCounter = kickCounter;
            return false;
        }	


        /// <summary>
        /// Coroutine with three waiting modes chosen by the inputs. It runs action once when the
        /// chosen condition clears, and it yields null between checks so that each check happens on
        /// a new frame.
        /// </summary>
        public IEnumerator WaitWhileDestroyOrDiggingTexturesChanged(Action action, List<Point> pointsWhereDestruction, DiggingsCountDelegate getDiggingsCount)
        {
            // With destruction points, the wait ends only when the digging count from the delegate
            // is zero and every one of those points is empty.
            if (pointsWhereDestruction.Count > 0)
            {
                while (true)
                {		
                    bool flagIsWaiting = IsWaitingDestroyed(pointsWhereDestruction);

                    if (getDiggingsCount() == 0 && !flagIsWaiting)
                    { 
                        action();
                        break;
                    }				
                    yield return null;
                }					
                yield break;
            }
            else
            {
                // With no destruction points but diggings still counted, the wait ends only when
                // the digging count reaches zero.
                if (getDiggingsCount() > 0)
                {
                    while (true)
                    {	
                        if (getDiggingsCount() == 0)
                        {
                            action();
                            break;
                        }			

                        yield return null;
                    }					
                    yield break;
                }
                
                // With no points and no diggings, IsWaitingDestroyed on the empty list returns
                // false at once, so action runs in the same frame on which the coroutine is
                // started.
                while (true)
                {		
                    bool flagIsWaitingDefault = IsWaitingDestroyed(pointsWhereDestruction);
			
                    if (!flagIsWaitingDefault)
                    { 
                        action();
                        break;
                    }				

                    yield return null;
                }				
            }			
        }

        /// <summary>
        /// Maps a single power-up type to the worker that carries out its follow-up act and reports
        /// that act through playActUnit. Warrior types are resolved under WorkerWarriorParent and
        /// Ranger types under WorkerRangerParent.
        /// </summary>
        public BaseWorker GetPostWorker(ObjectTypeEnum powerUpType, out GamePlayActUnit playActUnit)
        {
            BaseWorker parentWorker = _cellSuperVisor.GetWorkerByType<WorkerWarriorParent>();
            BaseWorker parentWorkerRanger = _cellSuperVisor.GetWorkerByType<WorkerRangerParent>();

            switch (powerUpType)
            {
                case ObjectTypeEnum.PowerUpWarriorMatch5:
                    playActUnit = GamePlayActUnit.WarriorKnifeThrow;
                    return parentWorker.GetWorkerByType<WorkerKnifeThrow>();
                case ObjectTypeEnum.PowerUpWarriorMatch6:
                    playActUnit = GamePlayActUnit.WarriorSwipe;
                    return parentWorker.GetWorkerByType<WorkerSwipe>();
                case ObjectTypeEnum.PowerUpWarriorMatch7:
                    playActUnit = GamePlayActUnit.WarriorShieldBash;
                    return parentWorker.GetWorkerByType<WorkerShieldBash>();
                case ObjectTypeEnum.PowerUpRangerMatch5:
                    playActUnit = GamePlayActUnit.RangerPreciseShot;
                    return parentWorkerRanger.GetWorkerByType<WorkerPreciseShot>();
                case ObjectTypeEnum.PowerUpRangerMatch6:
                    playActUnit = GamePlayActUnit.RangerExplosiveArrow;
                    return parentWorkerRanger.GetWorkerByType<WorkerExplosiveArrow>();
                case ObjectTypeEnum.PowerUpRangerMatch7:
                    playActUnit = GamePlayActUnit.RangerVolleyShot;
                    return parentWorkerRanger.GetWorkerByType<WorkerVolleyShot>();
                // Any other type, including every Mage power-up, sets playActUnit to Undefined and
                // then throws.
                default:
                    playActUnit = GamePlayActUnit.Undefined;
                    throw new UnityException(ErrorMessages.ErrorCanNotDetectPostWorker);
            }
        }

        /// <summary>
        /// The grid dimension captured at construction.
        /// </summary>
        public GridDimension Dimension
        {
            get { return _gridDimension; }
        }

        /// <summary>
        /// Accepts everything; the object and color are ignored. It fits places that expect a
        /// (PuzzleGameObject, ColorEnum) validation rule.
        /// </summary>
        public bool CommonValidationRuleWithoutRestriction(PuzzleGameObject puzzleObject, ColorEnum color)
        {    
            return true;
        }

        /// <summary>
        /// Recomputes the border of every space-bordered obstacle so that, together, they draw an
        /// outline around each connected group.
        /// </summary>
        public void RefreshObstacleSpaceBordered()
        {
            Point[] borderedObstaclesPositions = GetArrayOfPositionsByType(ObjectTypeEnum.ObstacleSpaceBordered);
            // Borders are reset to Default before recomputing, so a side that no longer faces the
            // outside loses its border. With no such obstacles the reset does nothing and the
            // method returns.
            ClearBorders(borderedObstaclesPositions);
            if (borderedObstaclesPositions.Length == 0) { return; }
            foreach (Point borderedObstaclePosition in borderedObstaclesPositions)
            {
                BorderStructure borderStructure = new BorderStructure();
                T borderedObstacle = GetGameObjectByPoint(borderedObstaclePosition);

                // A side gets a border when the obstacle touches that grid edge, when the
                // neighbour cell on that side is empty, or when that neighbour is a different
                // type. Example: bordered obstacles at (2,3) and (3,3) in the middle of the grid
                // give the left one Left, Top and Bottom, and the right one Right, Top and Bottom;
                // the shared side stays open.
                if (borderedObstacle.CoordinateX == 0) { borderStructure.Left = true; }
                if (borderedObstacle.CoordinateX > 0)
                {
                    Point leftPoint = new Point(borderedObstacle.CoordinateX - 1 , borderedObstacle.CoordinateY);
                    T leftNeighbour = GetGameObjectByPoint(leftPoint);
                    if (leftNeighbour != null)
                    {
                        if (leftNeighbour.ObjectType != ObjectTypeEnum.ObstacleSpaceBordered) { borderStructure.Left = true; }
                    }
                    else { borderStructure.Left = true; }
                }
                if (borderedObstacle.CoordinateX == _gridDimension.DimX - 1) { borderStructure.Right = true; }
                if (borderedObstacle.CoordinateX < _gridDimension.DimX - 1)
                {
                    Point rightPoint = new Point(borderedObstacle.CoordinateX + 1, borderedObstacle.CoordinateY);
                    T rightNeighbour = GetGameObjectByPoint(rightPoint);
                    if (rightNeighbour != null)
                    {
                        if (rightNeighbour.ObjectType != ObjectTypeEnum.ObstacleSpaceBordered) { borderStructure.Right = true; }
                    }
                    else { borderStructure.Right = true; }
                }
                if (borderedObstacle.CoordinateY == 0) { borderStructure.Bottom = true; }
                if (borderedObstacle.CoordinateY > 0)
                {
                    Point bottomPoint = new Point(borderedObstacle.CoordinateX, borderedObstacle.CoordinateY - 1);
                    T bottomNeighbour = GetGameObjectByPoint(bottomPoint);
                    if (bottomNeighbour != null)
                    {
                        if (bottomNeighbour.ObjectType != ObjectTypeEnum.ObstacleSpaceBordered) { borderStructure.Bottom = true; }
                    }
                    else { borderStructure.Bottom = true; }
                }
                if (borderedObstacle.CoordinateY == _gridDimension.DimY - 1) { borderStructure.Top = true; }
                if (borderedObstacle.CoordinateY < _gridDimension.DimY - 1)
                {
                    Point topPoint = new Point(borderedObstacle.CoordinateX, borderedObstacle.CoordinateY + 1);
                    T topNeighbour = GetGameObjectByPoint(topPoint);
                    if (topNeighbour != null)
                    {
                        if (topNeighbour.ObjectType != ObjectTypeEnum.ObstacleSpaceBordered) { borderStructure.Top = true; }
                    }
                    else { borderStructure.Top = true; }
                }
                borderedObstacle.Border = borderStructure;
            }
        }

        /// <summary>
        /// Resets each obstacle at the given positions to BorderStructure.Default. Every position
        /// must hold a T, because the result of GetGameObjectByPoint is used without a null check.
        /// </summary>
        public void ClearBorders(Point[] borderedObstaclesPositions)
        {
            foreach (Point borderedObstaclePosition in borderedObstaclesPositions)
            {
                T borderedObstacle = GetGameObjectByPoint(borderedObstaclePosition);
                borderedObstacle.Border = BorderStructure.Default;
            }
        }

        /// <summary>
        /// Passes every non-obstacle and, among obstacles, only diggings; any other obstacle is
        /// rejected. The color is ignored.
        /// </summary>
        public bool CommonValidationRule(PuzzleGameObject puzzleObject, ColorEnum color)
        {
            ObjectTypeEnum objectType = puzzleObject.ObjectType;
            ObjectGroupEnum objectGroup = puzzleObject.ObjectGroup;

            if (objectGroup == ObjectGroupEnum.Obstacle && 
                objectType == ObjectTypeEnum.ObstacleDigging) { return true; }
	    
            if (objectGroup != ObjectGroupEnum.Obstacle) { return true; }

            return false;		
        }

        /// <summary>
        /// Color-free form with the same rule, usable where a Func&lt;T,bool&gt; is needed, for
        /// example GetRandomNeighboursAroundPointWithoutObstacles.
        /// </summary>
        public bool CommonValidationRule(PuzzleGameObject puzzleObject)
        {
            ObjectTypeEnum objectType = puzzleObject.ObjectType;
            ObjectGroupEnum objectGroup = puzzleObject.ObjectGroup;

            if (objectGroup == ObjectGroupEnum.Obstacle && 
                objectType == ObjectTypeEnum.ObstacleDigging) { return true; }
	    
            if (objectGroup != ObjectGroupEnum.Obstacle) { return true; }

            return false;		
        }
				
        /// <summary>
        /// Returns the orthogonal neighbours that lie inside the grid, in the order right, up,
        /// left, down. Example: at corner (0,0) only (1,0) and (0,1) remain.
        /// </summary>
        public IEnumerable<Point> GetOneStepCrossPointsForPoint(Point point)
        {
            List<Point> result = new List<Point>();

            Point[] steps = new []{new Point(1,0), new Point(0,1), new Point(-1, 0), new Point(0, -1)};

            foreach (Point step in steps)
            {
                Point crossPoint = new Point(point.X + step.X, point.Y + step.Y);

                bool rightBounds = Helper.CheckPointInsideGrid(crossPoint, 
                    _gridDimension.DimX, _gridDimension.DimY);

                if (!rightBounds) { continue; }

                if (!result.Contains(crossPoint))
                { result.Add(crossPoint); }
            }

            return result;		
        }

        /// <summary>
        /// Like GetRandomNeighboursAroundPointWithValidation with CommonValidationRule, so diggings
        /// may be picked but other obstacles may not, and points already tracked are removed after
        /// sampling.
        /// </summary>
        public List<Point> GetRandomNeighboursAroundPointWithoutObstacles(Point keyPoint, int amount)
        {
            List<Point> candidatePoints = GetSquareNeighboursAroundPointWithoutObstacles(keyPoint, CommonValidationRule);

            Point[] randomPoints;

            if (candidatePoints.Count >= amount)
            { randomPoints = RandomProvider.GetRandomExclusiveSequenceByArray(amount, candidatePoints); }
            else { randomPoints = RandomProvider.GetRandomExclusiveSequenceByArray(candidatePoints.Count, candidatePoints); }

            List<Point> result = Helper.ConvertArrayToList(randomPoints);				

            result = result.FindAll(o => !_cellSuperVisor.TrackedPoints.Contains(o));				

            return result;
        }

        /// <summary>
        /// Returns every occupied non-obstacle neighbour in random order. There is no amount limit
        /// and no tracked-point filter here.
        /// </summary>
        public List<Point> GetRandomNeighboursAroundPointWithoutObstacles(Point keyPoint)
        {
            List<Point> candidatePoints = GetSquareNeighboursAroundPointWithoutObstacles(keyPoint);

            Point[] randomPoints = RandomProvider.GetRandomExclusiveSequenceByArray(candidatePoints.Count, candidatePoints);

            List<Point> result = Helper.ConvertArrayToList(randomPoints);				
		
            return result;
        }

        /// <summary>
        /// Projects the cells found by GetCellsNeighboursByTrackedObjects onto their positions,
        /// keeping their order.
        /// </summary>
        public List<Point> GetNeighboursByTrackedObjects(List<Point> trackedPoints, ObjectTypeEnum typeOfInterest)
        {
            List< Cell> cells = GetCellsNeighboursByTrackedObjects(trackedPoints, typeOfInterest);
            List<Point> resultPoints = new List<Point>();
            foreach (Cell cell in cells)
            { resultPoints.Add(cell.Position); }
            return resultPoints;
        }

        /// <summary>
        /// Gathers orthogonal neighbour cells of the tracked points whose type matches
        /// typeOfInterest, in the order up, down, left, right for each point, with duplicates
        /// dropped.
        /// </summary>
        public List<Cell> GetCellsNeighboursByTrackedObjects(IEnumerable<Point> trackedPoints, ObjectTypeEnum typeOfInterest)
        {
            List<Cell> result = new List<Cell>();
			
			
            foreach (Point trackedPoint in trackedPoints)
            {
                Point up = new Point(trackedPoint.X, trackedPoint.Y + 1);
                Point down = new Point(trackedPoint.X, trackedPoint.Y - 1);
                Point left = new Point(trackedPoint.X - 1, trackedPoint.Y);
                Point right = new Point(trackedPoint.X + 1, trackedPoint.Y);

                // Each bounds check covers only the axis that moves, so every tracked point must
                // itself lie inside the grid or the container index throws.
                if (up.Y < _gridDimension.DimY) 
                {
                    Cell cellUp = _cellSuperVisor.Container[up.X, up.Y];
                    if (cellUp.GamePlayObject != null && cellUp.ObjectType == typeOfInterest && !result.Contains(cellUp))
                    { result.Add(cellUp);}
                }

                if (down.Y > -1) 
                {
                    Cell cellDown = _cellSuperVisor.Container[down.X, down.Y];
                    if (cellDown.GamePlayObject !=null && cellDown.ObjectType == typeOfInterest && !result.Contains(cellDown))
                    result.Add(_cellSuperVisor.Container[down.X, down.Y]);
                }
                if (left.X > - 1) 
                {
                    Cell cellLeft = _cellSuperVisor.Container[left.X, left.Y];
                    if (cellLeft.GamePlayObject != null && cellLeft.ObjectType == typeOfInterest && !result.Contains(cellLeft))
                    { result.Add(_cellSuperVisor.Container[left.X, left.Y]);}
                }

                if (right.X < _gridDimension.DimX) 
                {
                    Cell cellRight = _cellSuperVisor.Container[right.X, right.Y];

                    // For the right neighbour the match rests on the cell's ObjectType alone,
                    // while the other three sides also require an occupant.
                    if (cellRight != null)
                    {
                        if (cellRight.ObjectType == typeOfInterest && !result.Contains(cellRight))
                        { result.Add(cellRight); }
                    }
                }

            }
			
            return result;
        }


        /// <summary>
        /// Coroutine that polls each frame until every tracked point is empty, runs action once,
        /// and then yields one more frame before it ends.
        /// </summary>
        public IEnumerator WaitWhileDestroy(Action action, List<Point> trackedPoints)
        {
            bool flagIsWaiting = true;

            while (flagIsWaiting)
            {		
                flagIsWaiting = IsWaitingDestroyed(trackedPoints);

                if (!flagIsWaiting)
                { action();}
				
                yield return null;
            }
        }

        /// <summary>
        /// True for any object that is not a digging obstacle. A null argument throws.
        /// </summary>
        public bool ValidationForNonDigging(T baseObject)
        {
            return baseObject.ObjectType != ObjectTypeEnum.ObstacleDigging;
        }
		
        /// <summary>
        /// For each tracked object of the given type, records its position in pointsWithPowerUp and
        /// appends to trackedPoints those square neighbours that pass the predicate.
        /// </summary>
        public void AddNeighboursDataForPowerUp(List<Point> trackedPoints, ObjectTypeEnum objectType, Predicate<T> validationPredicate, out List<Point> pointsWithPowerUp)
        {			
            List<Point> pointsForAdd = new List<Point>();
            pointsWithPowerUp = new List<Point>();

            List<T> baseObjects = GetGameObjectsByPoints(trackedPoints).FindAll(o => o.ObjectType == objectType);

            foreach (T baseObject in baseObjects)
            {
                pointsWithPowerUp.Add(baseObject.Coordinates);

                IEnumerable<Point> supposeForAdd = Helper.GetSquareNeighboursAroundPoint(baseObject.Coordinates, 
                    _gridDimension.DimX, _gridDimension.DimY);
				
                foreach (Point point in supposeForAdd)
                {
                    T neighboringGamePlayObject = _cellSuperVisor.Container[point.X,point.Y].GamePlayObject as T;
					
                    // The predicate receives null for empty neighbour cells, so it must handle
                    // null.
                    if (validationPredicate(neighboringGamePlayObject)) 
                    { pointsForAdd.Add(point); }
                }
            }
			
            // New points are appended only after all power-ups are scanned, and a point is skipped
            // if already tracked, so the list grows without duplicates.
            foreach (Point point in pointsForAdd) 
            {				
                if (!trackedPoints.Contains(point))
                { trackedPoints.Add(point); }
            }			
        }

        /// <summary>
        /// Adds the big square around startPoint to the track for objects that pass
        /// validationFunction with the active color.
        /// </summary>
        public void AddBigSquarePointsToTrack(List<Point> trackedPoints, ColorEnum activeColor, 
            Point startPoint, 
            Func<T,ColorEnum,bool> validationFunction, 
            out List<Point> bigSquarePoints)
        {
            IEnumerable<Point> squarePoints = Helper.GetBigSquareNeighboursAroundPoint(startPoint, 
                _gridDimension.DimX, _gridDimension.DimY);

            bigSquarePoints = new List<Point>();

            foreach (Point squarePoint in squarePoints) 
            {
                T baseObject = _cellSuperVisor.Container[squarePoint.X, squarePoint.Y].GamePlayObject as T;

                if (baseObject != null && validationFunction(baseObject, activeColor)) 
                {
                    if (!trackedPoints.Contains(squarePoint))
                        trackedPoints.Add(squarePoint);

                    // bigSquarePoints also lists matches that were already tracked, so it can
                    // contain more points than were actually appended to trackedPoints.
                    bigSquarePoints.Add(squarePoint);
                }	
            }			
        }

        public IEnumerator WaitWhileMovement(Action action)
        {
            bool flagAtMoving = true; // look at least once: the movement may have ended already

            while (flagAtMoving) 
            {
                flagAtMoving = IsActiveMovement();

                if (!flagAtMoving)
                { action();}
				
                yield return null;
            }	
        }

        public IEnumerator WaitWhileFallDown(Action action)
        {
            bool flagFallDown = true; // look at least once: the fall-down may have ended already

            while (flagFallDown) 
            {
                flagFallDown = IsActiveFallDown();

                if (!flagFallDown)
                { action(); }

                yield return null;
            }	
        }

        /// <summary>
        /// True while any grid cell is still playing its fall-down effect; a full scan runs on
        /// every poll.
        /// </summary>
        private bool IsActiveFallDown()
        {
            for (int x = 0; x < _gridDimension.DimX; x++)
            {
                for (int y = 0; y < _gridDimension.DimY; y++)
                {
                    Cell cell = _cellSuperVisor.Container[x, y];

                    if (cell.IsAtFallDownEffect) { return true; }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Like WaitWhileMovement, but it polls the object storage, so objects outside the visible
        /// grid also keep it waiting.
        /// </summary>
        public IEnumerator WaitWhileMovementByObjectsStorage(Action action)
        {
            bool flagAtMoving = true; // look at least once: the movement may have ended already

            while (flagAtMoving) 
            {
                flagAtMoving = IsActiveMovementByObjectsStorage();

                if (!flagAtMoving)
                { action();}
				
                yield return null;
            }	
        }
				
        /// <summary>
        /// Waits for both conditions: every destroy point empty and no grid cell moving.
        /// pointsWhereMovement is not read.
        /// </summary>
        public IEnumerator WaitWhileDestroyAndMovement(Action action, List<Point> pointsWhereDestroy, List<Point> pointsWhereMovement)
        {
            // Starting at true makes the loop body run at least once, whatever the first
            // IsActiveMovement result.
            bool flagIsWaiting = true;
            bool flagIsAtMoving = IsActiveMovement();

            while (flagIsWaiting || flagIsAtMoving)
            {		
                flagIsWaiting = IsWaitingDestroyed(pointsWhereDestroy);
                flagIsAtMoving = IsActiveMovement();

                if (!flagIsWaiting && !flagIsAtMoving) { action();}
				
                yield return null;
            }
        }
		
        public IEnumerator WaitWhileScalingDown(Action action)
        {
            bool flagAtMoving = true; // look at least once: the scaling may have ended already

            while (flagAtMoving) 
            {
                flagAtMoving = IsActiveScaleDown();

                if (!flagAtMoving)
                { action();}
				
                yield return null;
            }	
        }

        public IEnumerator WaitWhileScalingGrow(Action action)
        {
            bool flagAtMoving = true; // look at least once: the scaling may have ended already

            while (flagAtMoving) 
            {
                flagAtMoving = IsActiveScaleGrow();

                if (!flagAtMoving)
                { action();}
				
                yield return null;
            }	
        }

        /// <summary>
        /// True while at least one of the points still holds a T. An empty sequence gives false,
        /// and a point outside the grid throws through GetGameObjectByPoint.
        /// </summary>
        public bool IsWaitingDestroyed(IEnumerable<Point> pointsWhereDestroy)
        {
            foreach (Point point in pointsWhereDestroy) 
            {
                T baseObject = GetGameObjectByPoint(point);
				
                if (baseObject != null) { return true; }
            }

            return false;
        }
		
        /// <summary>
        /// True while any grid cell reports IsAtMoving; it stops at the first one found.
        /// </summary>
        private bool IsActiveMovement()
        {
            for (int x = 0; x < _gridDimension.DimX; x++)
            {
                for (int y = 0; y < _gridDimension.DimY; y++)
                {
                    Cell cell = _cellSuperVisor.Container[x, y];

                    if (cell.IsAtMoving) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Scans every object the storage holds by index, which can include objects outside the
        /// grid.
        /// </summary>
        private bool IsActiveMovementByObjectsStorage()
        {

            for (int i = 0; i < _objectsStorage.Count; i++)
            {
                if (_objectsStorage[i].IsAtMoving)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True while any grid cell is still scaling down.
        /// </summary>
        private bool IsActiveScaleDown()
        {
            for (int x = 0; x < _gridDimension.DimX; x++)
            {
                for (int y = 0; y < _gridDimension.DimY; y++)
                {
                    Cell cell = _cellSuperVisor.Container[x, y];

                    if (cell.IsAtScaleDown) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// True while any grid cell is still scaling up.
        /// </summary>
        private bool IsActiveScaleGrow()
        {
            for (int x = 0; x < _gridDimension.DimX; x++)
            {
                for (int y = 0; y < _gridDimension.DimY; y++)
                {
                    Cell cell = _cellSuperVisor.Container[x, y];

                    if (cell.IsAtScaleGrow) { return true; }
                }
            }
            return false;
        }

				
        /// <summary>
        /// Target rule shared by the ranged power-ups: every plain humanoid qualifies, an iced
        /// humanoid only when its color equals the power-up color, and null or anything else does
        /// not.
        /// </summary>
        public bool CheckValidTypeToExplosiveArrow(T baseObject, ColorEnum explosiveArrowColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == explosiveArrowColor) { return true; }

            return false;
        }

        /// <summary>
        /// Same rule as CheckValidTypeToExplosiveArrow, applied to the firecracker combo color.
        /// </summary>
        public bool CheckValidTypeToRangerComboFirecrackerShot(T baseObject, ColorEnum rangerComboFirecrackerShotColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == rangerComboFirecrackerShotColor) { return true; }

            return false;
        }

        /// <summary>
        /// Same humanoid and iced-color rule, applied to the rocket color.
        /// </summary>
        public bool CheckValidTypeToRocket(T baseObject, ColorEnum rocketColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == rocketColor) { return true; }

            return false;
        }

        /// <summary>
        /// Same humanoid and iced-color rule, applied to the prism color.
        /// </summary>
        public bool CheckValidTypeToPrism(T baseObject, ColorEnum prismColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == prismColor) { return true; }

            return false;
        }

        /// <summary>
        /// Same humanoid and iced-color rule, applied to the power-up color.
        /// </summary>
        public bool CheckValidTypeToPreciseShot(T baseObject, ColorEnum powerUpColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == powerUpColor) { return true; }

            return false;
        }

        /// <summary>
        /// Static form of the same rule, callable without a helper instance.
        /// </summary>
        public static bool CheckValidTypeToMagicStrike(T baseObject, ColorEnum powerUpColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == powerUpColor) { return true; }

            return false;
        }

        /// <summary>
        /// Same humanoid and iced-color rule, applied to the power-up color.
        /// </summary>
        public bool CheckValidTypeToFireCrackerShot(T baseObject, ColorEnum powerUpColor)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Humanoid) { return true; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced && 
                baseObject.Color == powerUpColor) { return true; }

            return false;
        }

        /// <summary>
        /// Decides whether a bomb takes the object. It has a side effect: an iced humanoid or a
        /// digging is switched to FreeFromTexture and then excluded, other obstacles are excluded,
        /// and everything else is taken.
        /// </summary>
        public bool CheckValidTypeToBomb(T baseObject)
        {
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced || 
                baseObject.ObjectType == ObjectTypeEnum.ObstacleDigging) 
            { 
                baseObject.SetStateTexturing(StateTextureEnum.FreeFromTexture);
                return false;			
            }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Obstacle) { return false; }

            return true;
        }

        /// <summary>
        /// Point form of CheckValidTypeToBomb with the same rule and side effect. It throws for
        /// points outside the grid.
        /// </summary>
        public bool CheckValidTypeToBomb(Point point)
        {
            T baseObject = GetGameObjectByPoint(point);
	    
            if (baseObject == null) { return false; }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.HumanoidIced || 
                baseObject.ObjectType == ObjectTypeEnum.ObstacleDigging) 
            { 
                baseObject.SetStateTexturing(StateTextureEnum.FreeFromTexture);
                return false;			
            }
			
            if (baseObject.ObjectGroup == ObjectGroupEnum.Obstacle) { return false; }

            return true;
        }

        /// <summary>
        /// Chooses the play act for a tracked path by checking rules in a fixed priority and
        /// returning at the first match. Enemies come first, then a runic door with a key, creation
        /// of a power-up, iced humanoids, slime anywhere on the grid, role-specific power-up
        /// combos, diggings, all-rune tracks, and finally Undefined.
        /// </summary>
        public GamePlayActUnit GetGamePlayMode(List<Point> trackedPoints, PlayerRoleEnum playerRole)
        {
            List<T> baseObjectsInTrack = GetGameObjectsByPoints(trackedPoints);

            List<T> runeObjectsInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectGroup == ObjectGroupEnum.Rune);

            List<T> enemiesInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectGroup == ObjectGroupEnum.Enemy);

            Point[] allPointsInGrid = Helper.GetAllPointsInGrid(_gridDimension);

            // Slime is searched over the whole grid, not only the track, so any slime on the board
            // takes priority over power-up combos.
            List<T> slimeObjectsInGrid = GetGameObjectsByPoints(allPointsInGrid, o=>o.ObjectType == ObjectTypeEnum.ObstacleSlime);

            List<T> icedObjectsInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.HumanoidIced);

            List<Point> diggingNeighbours = GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);

            List<T> notInPlayMode = baseObjectsInTrack.FindAll(o=>o.ObjectGroup != ObjectGroupEnum.PowerUps && 
                o.ObjectGroup != ObjectGroupEnum.Enemy);

            T runicDoor = baseObjectsInTrack.Find(o => o.ObjectType == ObjectTypeEnum.RunicDoor);

            List<T> runicDoorsKeys = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.RunicDoorKey);
            List<T> diggingObjectsInStorage = _objectsStorage.GetListOfObjectsByType(ObjectTypeEnum.ObstacleDigging);

            List<T> powerUpsWarriorComboWildSwingInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6);
            List<T> powerUpsWarriorComboWildSwordThrowInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5);
            List<T> powerUpsWarriorComboWildSwordBashInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);

            List<T> powerUpsRangerComboExpertShotInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch5);
            List<T> powerUpsRangerComboFirecrackerShotInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch6);
            List<T> powerUpsRangerComboScatterShotInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch7);

            List<T> powerUpsMageComboMagicStrikeInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpMageMatch5);
            List<T> powerUpsMageComboFireTrailInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpMageMatch6);
            List<T> powerUpsMageComboVanishInTrack = baseObjectsInTrack.FindAll(o=>o.ObjectType == ObjectTypeEnum.PowerUpMageMatch7);

            int wildSwingsAmount = powerUpsWarriorComboWildSwingInTrack.Count;
            int knifeThrowsAmount = powerUpsWarriorComboWildSwordThrowInTrack.Count;
            int bashesAmount = powerUpsWarriorComboWildSwordBashInTrack.Count;
            int expertShots = powerUpsRangerComboExpertShotInTrack.Count;
            int firecrackerShots = powerUpsRangerComboFirecrackerShotInTrack.Count;
            int scatterShots= powerUpsRangerComboScatterShotInTrack.Count;

            int mageMagicStrikes = powerUpsMageComboMagicStrikeInTrack.Count;
            int mageFireTrails = powerUpsMageComboFireTrailInTrack.Count;
            int mageVanishes = powerUpsMageComboVanishInTrack.Count;

            if (enemiesInTrack.Count > 0)
            { return GamePlayActUnit.Players; }

            if (runicDoor != null && runicDoorsKeys.Count > 0)
            { return GamePlayActUnit.RunicDoor; }

            // Enemies already returned above, so this holds when no tracked object is a power-up.
            // Then the first divisor in CreatorPowerUpArray that divides the object count evenly
            // selects power-up creation.
            if (notInPlayMode.Count != 0 && notInPlayMode.Count == baseObjectsInTrack.Count)
            {
                foreach (int creatorNumber in GamePlayConstants.CreatorPowerUpArray)
                {
                    int array = notInPlayMode.Count;
                    if (array % creatorNumber == 0) { return GamePlayActUnit.CreationPowerUp; }
                }
            }

            if (icedObjectsInTrack.Count > 0)
            { return GamePlayActUnit.IcedHumanoid; }

            if (slimeObjectsInGrid.Count > 0)
            { return GamePlayActUnit.Slime; }

            if (playerRole == PlayerRoleEnum.MainRoleWarrior)
            {
                // Any positive even number of Match6 power-ups is the wild swing combo. Example: 3
                // Match6 and nothing else match no warrior rule and fall through to the later
                // checks.
                if (wildSwingsAmount > 0 && wildSwingsAmount % 2 == 0) { return GamePlayActUnit.WarriorComboWildSwing; }

                if (wildSwingsAmount == 1 && knifeThrowsAmount == 1) { return GamePlayActUnit.WarriorComboSwordThrow; }

                if (knifeThrowsAmount == 2) { return GamePlayActUnit.WarriorComboDoubleThrow; }

                if (knifeThrowsAmount == 1 && bashesAmount == 1) { return GamePlayActUnit.WarriorComboKnifedBash; }

                if (wildSwingsAmount == 1 && bashesAmount == 1) { return GamePlayActUnit.WarriorComboSwordBash; }

                if (bashesAmount == 2) { return GamePlayActUnit.WarriorComboDoubleBash; }

                if (wildSwingsAmount == 1) { return GamePlayActUnit.WarriorSwipe; }

                if (knifeThrowsAmount == 1) { return GamePlayActUnit.WarriorKnifeThrow; }

                if (bashesAmount == 1) { return GamePlayActUnit.WarriorShieldBash; }			
            }


            if (playerRole == PlayerRoleEnum.MainRoleRanger)
            {
                // Pair rules are tested before the triple rule. Example: 3 Match5 and no other
                // ranger power-ups fail every pair test and then reach
                // RangerComboTriplePreciseShot.
                if (expertShots == 2) 
                { return GamePlayActUnit.RangerComboExpertShot; }

                if (expertShots == 1 && firecrackerShots == 1) 
                { return GamePlayActUnit.RangerComboFirecrackerShot; }

                if (expertShots == 1 && scatterShots == 1) 
                { return GamePlayActUnit.RangerComboScatterShot; }

                if (firecrackerShots == 2) 
                { return GamePlayActUnit.RangerComboFireShot; }

                if (firecrackerShots == 1 && scatterShots == 1) 
                { return GamePlayActUnit.RangerComboRainOfFire; }

                if (scatterShots == 2) 
                { return GamePlayActUnit.RangerComboBarrage; }

                if (expertShots == 3) 
                { return GamePlayActUnit.RangerComboTriplePreciseShot; }

                if (expertShots == 1) 
                { return GamePlayActUnit.RangerPreciseShot; }

                if (firecrackerShots == 1) 
                { return GamePlayActUnit.RangerExplosiveArrow; }

                if (scatterShots == 1) 
                { return GamePlayActUnit.RangerVolleyShot; }
            }

            if (playerRole == PlayerRoleEnum.MainRoleMage)
            {
                // The mage branch reacts only to exactly one of a kind, so two of the same mage
                // power-up fall through.
                if (mageMagicStrikes == 1) 
                { return GamePlayActUnit.MageMagicStrike; }

                if (mageFireTrails == 1) 
                { return GamePlayActUnit.MageFireTrail; }

                if (mageVanishes == 1) 
                { return GamePlayActUnit.MageVanish; }                	
            }

            // Diggings apply when a digging touches the track orthogonally or when any digging
            // exists in storage.
            if (diggingNeighbours.Count != 0 || diggingObjectsInStorage.Count > 0)
            { return GamePlayActUnit.Diggings; }


            // Compares against the tracked point count, not the object count, so an empty tracked
            // point prevents Standard. An empty track gives 0 == 0 and is Standard.
            if (runeObjectsInTrack.Count == trackedPoints.Count)
            { return GamePlayActUnit.Standard; }
            
            
            return GamePlayActUnit.Undefined;
        }

        /// <summary>
        /// Applies the warrior combo rules of GetGamePlayMode to a given object list, using the
        /// supervisor's role. It returns false with Undefined for other roles or when no rule
        /// matches.
        /// </summary>
        public bool IsValidWarriorPowerUpWorker(List<T> listOfObjectsInTrack, out GamePlayActUnit playActUnit)
        {
            if (_cellSuperVisor.PlayerRole == PlayerRoleEnum.MainRoleWarrior)
            {
                List<T> powerUpsWarriorComboWildSwingInTrack = listOfObjectsInTrack.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6);
                List<T> powerUpsWarriorComboWildSwordThrowInTrack = listOfObjectsInTrack.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5);
                List<T> powerUpsWarriorComboWildSwordBashInTrack = listOfObjectsInTrack.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);

                int wildSwingsAmount = powerUpsWarriorComboWildSwingInTrack.Count;
                int knifeThrowsAmount = powerUpsWarriorComboWildSwordThrowInTrack.Count;
                int bashesAmount = powerUpsWarriorComboWildSwordBashInTrack.Count;

                if (wildSwingsAmount > 0 && wildSwingsAmount % 2 == 0) 
                { playActUnit = GamePlayActUnit.WarriorComboWildSwing; return true; }

                if (wildSwingsAmount == 1 && knifeThrowsAmount == 1) 
                { playActUnit = GamePlayActUnit.WarriorComboSwordThrow; return true; }

                if (knifeThrowsAmount == 2) 
                { playActUnit = GamePlayActUnit.WarriorComboDoubleThrow; return true; }

                if (knifeThrowsAmount == 1 && bashesAmount == 1) 
                { playActUnit = GamePlayActUnit.WarriorComboKnifedBash; return true; }

                if (wildSwingsAmount == 1 && bashesAmount == 1) 
                { playActUnit = GamePlayActUnit.WarriorComboSwordBash; return true; }

                if (bashesAmount == 2) 
                { playActUnit = GamePlayActUnit.WarriorComboDoubleBash; return true; }

                if (wildSwingsAmount == 1) 
                { playActUnit = GamePlayActUnit.WarriorSwipe; return true; }

                if (knifeThrowsAmount == 1) 
                { playActUnit = GamePlayActUnit.WarriorKnifeThrow; return true; }

                if (bashesAmount == 1) 
                { playActUnit = GamePlayActUnit.WarriorShieldBash; return true; }			
            }

            playActUnit = GamePlayActUnit.Undefined;
            return false;

        }
        /// <summary>
        /// Scans the grid column by column (x outer, y inner) and returns matching objects, with
        /// their positions at the same indices in the positions list. A null container yields two
        /// empty lists.
        /// </summary>
        public List<T> GetGameObjectsByRule(Func<PuzzleGameObject,bool> validationRule, out List<Point> positions)
        {
            positions = new List<Point>();
            List<T> result = new List<T>() ;
            Cell[,] container = _cellSuperVisor.Container;
			
            if (container != null)
            {                
                for (int x = 0; x < _gridDimension.DimX; x++)
                {
                    for (int y = 0; y < _gridDimension.DimY; y++)
                    {
                        T baseObject = container[x, y].GamePlayObject as T;

                        if (baseObject != null && validationRule(baseObject) )
                        {
                            positions.Add(new Point(x, y));
                            result.Add(baseObject);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Array form of the positions output; same scan and order.
        /// </summary>
        public List<T> GetGameObjectsByRule(Func<PuzzleGameObject,bool> validationRule, out Point[] positions)
        {
            List<Point> pointsList;

            List<T> result = GetGameObjectsByRule(validationRule, out pointsList);
			
            positions = Helper.ConvertListToArray(pointsList);
			
            return result;
        }
		
        /// <summary>
        /// Returns the T occupants of the given points in input order, skipping empty cells. The
        /// container null check runs for each point, so a null container yields an empty list.
        /// </summary>
        public List<T> GetGameObjectsByPoints(List<Point> points)
        {
            List<T> result = new List<T>() ;
			
            foreach (Point point in points)
            {
                if (_cellSuperVisor.Container != null)
                {
                    T baseObject = _cellSuperVisor.Container[point.X, point.Y].GamePlayObject as T;

                    if (baseObject != null) { result.Add(baseObject); }
                }
            }
			
            return result;
        }

        /// <summary>
        /// Array wrapper over the list overload, with the same order and skipping.
        /// </summary>
        public T[] GetGameObjectsByPoints(Point[] points)
        {
            List<T> listOfObjects = GetGameObjectsByPoints(Helper.ConvertArrayToList(points));

            return Helper.ConvertListToArray(listOfObjects);
        }
        		
        /// <summary>
        /// Returns occupants whose type differs from restrictionType. Points are not
        /// bounds-checked.
        /// </summary>
        public List<T> GetGameObjectsByPoints(IEnumerable<Point> points, ObjectTypeEnum restrictionType)
        {
            List<T> result = new List<T>() ;
			
            foreach (Point point in points)
            {
                T baseObject = _cellSuperVisor.Container[point.X, point.Y].GamePlayObject as T;

                if (baseObject != null && baseObject.ObjectType != restrictionType) { result.Add(baseObject); }
            }
			
            return result;
        }

        /// <summary>
        /// Returns occupants that pass validationRule, in input order.
        /// </summary>
        public List<T> GetGameObjectsByPoints(IEnumerable<Point> points, Func<T, bool> validationRule)
        {
            List<T> result = new List<T>() ;
			
            foreach (Point point in points)
            {
                T baseObject = _cellSuperVisor.Container[point.X, point.Y].GamePlayObject as T;

                if (baseObject != null && validationRule(baseObject))
                { result.Add(baseObject); }
            }
			
            return result;
        }

        /// <summary>
        /// Like the rule-based GetGameObjectsByPoints, but it returns each match's own Coordinates
        /// rather than the input point.
        /// </summary>
        public List<Point> GetPointsByPoints(IEnumerable<Point> points, Func<T, bool> validationRule)
        {
            List<Point> result = new List<Point>() ;
			
            foreach (Point point in points)
            {
                T baseObject = _cellSuperVisor.Container[point.X, point.Y].GamePlayObject as T;

                if (baseObject != null && validationRule(baseObject))
                { result.Add(baseObject.Coordinates); }
            }
			
            return result;
        }

        /// <summary>
        /// Checked single-cell read: it throws outside the grid or on a missing Cell, and returns
        /// null for an empty cell or a non-T occupant.
        /// </summary>
        public T GetGameObjectByPoint(Point point)
        {
            bool rightBounds = Helper.CheckPointInsideGrid(point, _gridDimension.DimX, _gridDimension.DimY);
			
            if (!rightBounds)
            { throw new UnityException(ErrorMessages.ErrorPointOutOfGrid); }
			
            if (_cellSuperVisor.Container[point.X, point.Y] == null)
            { throw new UnityException("No Cell in Point"); }
			
            PuzzleGameObject baseObject = _cellSuperVisor.Container[point.X, point.Y].GamePlayObject;

            return baseObject as T;			
        }

        /// <summary>
        /// Inclusive lower bound 0 and exclusive upper bounds DimX and DimY. Example: in an 8 by 8
        /// grid, (7,7) is inside and (8,0) is not.
        /// </summary>
        public bool CheckPointInsideGrid(Point point)
        {		
            if (point.X > -1 && point.X < _gridDimension.DimX  && point.Y > -1 && point.Y < _gridDimension.DimY) { return true; }
			
            return false;
        }

        /// <summary>
        /// Tests only for the border rows and columns, not for being inside the grid. Example: in
        /// an 8 by 8 grid, (7,3) and (3,0) are on the border.
        /// </summary>
        public bool CheckPointOnGridBorder(Point point)
        {		
            if (point.X == _gridDimension.DimX -1 || point.X == 0  || point.Y == _gridDimension.DimY - 1 || point.Y == 0) 
            { return true; }
			
            return false;
        }

        /// <summary>
        /// Appends the points from Helper.GetCrossPoints directly to the supervisor's TrackedPoints
        /// list, skipping ones already present.
        /// </summary>
        public void AddCrossPointsToTrack(Point point)
        {			
            IEnumerable<Point> crossPoints = Helper.GetCrossPoints(point, _gridDimension.DimX, _gridDimension.DimY);
			
            List<Point> trackedPoints = _cellSuperVisor.TrackedPoints;
			
            foreach (Point crossPoint in crossPoints) 
            {				
                if (!trackedPoints.Contains(crossPoint))
                    trackedPoints.Add(crossPoint);
            }			
        }

        /// <summary>
        /// For each special point, takes the grid row from Helper.GetRowPoints and collects objects
        /// that pass validationFunction with the given color. It then appends them to trackedPoints
        /// without duplicates. With no special points, nothing changes.
        /// </summary>
        public void AddRowPointsToTrack(List<Point> trackedPoints, ColorEnum specificColor, List<Point> specialPoints, 
            Func<T,ColorEnum,bool> validationFunction )
        {
            List<Point> complies = new List<Point>();

            if (specialPoints.Count > 0)
            {
                foreach (Point point in specialPoints)
                {
                    IEnumerable<Point> rowPoints = Helper.GetRowPoints(point, _gridDimension.DimX);

                    foreach (Point rowPoint in rowPoints) 
                    {
                        T baseObject = _cellSuperVisor.Container[rowPoint.X, rowPoint.Y].GamePlayObject as T;

                        if (baseObject != null && validationFunction(baseObject, specificColor)) 
                        { complies.Add(baseObject.Coordinates); }
                    }
					
                }
            }
            
            // complies may hold the same point more than once when special points share a row; the
            // Contains check keeps trackedPoints free of repeats.
            foreach (Point point in complies) 
            {
                if (!trackedPoints.Contains(point))
                {
                    trackedPoints.Add(point);
                }
            }			
        }

        /// <summary>
        /// Walks a ray inside workDimension and appends each point that passes the rule and is not
        /// yet buffered. endPointOfRay ends as the last point appended, or the out-of-grid marker
        /// for _gridDimension when none is appended.
        /// </summary>
        public void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer,
            GridDimension workDimension,
            Point startPoint, 
            Vector3 directionVector, 
            Func<Point,bool> validationFunction,
            out Point endPointOfRay)
        {
            List<Point> rawRayPoints = Helper.GetArbitraryRowPointsList(startPoint,
                workDimension.DimX, workDimension.DimY, 
                directionVector,
                0, 0);

            if (rawRayPoints.Count == 0)
            {
                endPointOfRay = Point.OutOfGrid(_gridDimension);
                return;
            }

            endPointOfRay = Point.OutOfGrid(_gridDimension);
            foreach (Point point in rawRayPoints)
            {
                // A point that is already buffered neither is added again nor moves the end point.
                if (pointsBuffer.Contains(point)) { continue; }
                if (validationFunction(point))
                {
                    pointsBuffer.Add(point);
                    endPointOfRay = point;
                }
            }
        }
        	
        /// <summary>
        /// Area form of the ray walk. The upper limits are start plus range plus 1, and the start
        /// positions are passed as offsets. Example: start (2,1) with range (3,4) passes 6 and 6 as
        /// limits and 2 and 1 as offsets.
        /// </summary>
        public void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer, 
            Area area,
            Point startPoint, 
            Vector3 directionVector, 
            Func<Point,bool> validationFunction,
            out Point endPointOfRay)
        {
            List<Point> rawRayPoints = Helper.GetArbitraryRowPointsList(startPoint,
                area.StartPositionX + area.RangeX + 1, area.StartPositionY + area.RangeY + 1, 
                directionVector,
                area.StartPositionX, area.StartPositionY);

            if (rawRayPoints.Count == 0)
            {
                endPointOfRay = Point.OutOfGrid(_gridDimension);
                return;
            }

            endPointOfRay = Point.OutOfGrid(_gridDimension);
            foreach (Point point in rawRayPoints)
            {
                if (pointsBuffer.Contains(point)) { continue; }
                if (validationFunction(point))
                {
                    pointsBuffer.Add(point);
                    endPointOfRay = point;
                }
            }
        }
        
        /// <summary>
        /// Walks a ray over occupied cells, stops before the first obstacle that is not a digging,
        /// and buffers objects that pass the color rule and are neither buffered nor already
        /// tracked by the supervisor.
        /// </summary>
        public void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer, 
            ColorEnum specificColor,
            Point startPoint,
            Vector3 directionVector, 
            Func<T, ColorEnum, bool> validationFunction,
            out Point endPointOfRay)
        {
            List<Point> complies = new List<Point>();

            List<Point> rawRayPoints = Helper.GetArbitraryRowPointsList(startPoint, _gridDimension.DimX, _gridDimension.DimY, 
                directionVector, 
                0, 0);

            List<T> result = GetGameObjectsByPoints(rawRayPoints);

            int amount = result.Count;

            // With no occupant on the ray, the end is the out-of-grid marker and nothing is added.
            // Otherwise the end starts as the last occupant.
            if (amount > 0) { endPointOfRay = result[result.Count - 1].Coordinates; }
            else
            {
                endPointOfRay = Point.OutOfGrid(_gridDimension);
                return;
            }

            T gamePlayObject = result.Find(o => o.ObjectGroup == ObjectGroupEnum.Obstacle && 
                o.ObjectType != ObjectTypeEnum.ObstacleDigging);

            if (gamePlayObject != null)
            {
                // On an obstacle at index i, only the occupants before it are kept. The end
                // becomes the occupant just before the obstacle, unless that occupant is
                // startPoint, in which case the end stays on the obstacle. Example: start (2,2),
                // occupants (3,2), (4,2) and obstacle (5,2) give i = 2, points (3,2) and (4,2),
                // and end (4,2).
                int indexOf = result.IndexOf(gamePlayObject);
                rawRayPoints = GetPointsByGameObjects(result);
                endPointOfRay = gamePlayObject.Coordinates;
                rawRayPoints = rawRayPoints.GetRange(0, indexOf);
                // When the obstacle is the first occupant (i = 0), the end is startPoint and
                // nothing is buffered.
                if (rawRayPoints.Count >= 1)
                {
                    T previousObject = result[indexOf - 1];
                    if (previousObject.Coordinates != startPoint)
                    { endPointOfRay = previousObject.Coordinates; }
                }
                else { endPointOfRay = startPoint; return; }
            }

            // Without an obstacle this still iterates the raw ray points, so empty cells are
            // skipped here.
            foreach (Point point in rawRayPoints)
            {
                T baseObject = _cellSuperVisor.Container[point.X, point.Y].GamePlayObject as T;

                if (baseObject != null) 
                {
                    bool validationResult = validationFunction(baseObject, specificColor);
                    
                    if (validationResult) 
                        complies.Add(baseObject.Coordinates); 
                }
            }

            foreach (Point point in complies)
            {
                if (!pointsBuffer.Contains(point) && !_cellSuperVisor.TrackedPoints.Contains(point))
                {
                    pointsBuffer.Add(point);
                }                
            }

        }	
		
        /// <summary>
        /// Handles the first power-up found among the filtering points. If that power-up has no
        /// post context yet, one is added with the reversed direction; in either case its position
        /// is removed from the list so that it is not processed again.
        /// </summary>
        public void CheckAndFillPostWorkers(List<Point> filteringPoints, Vector3 directionVector)
        {
            if (filteringPoints.Count == 0)
            { return; }			
			
            T powerUpObject = GetGameObjectsByPoints(filteringPoints).Find(o => o.ObjectGroup == ObjectGroupEnum.PowerUps);

            if (powerUpObject == null)
            { return; }

            // A power-up that already has a context at its coordinates is dropped from the list
            // without a second context.
            if (!IsValidPowerUpForPostCommand(powerUpObject))
            {
                filteringPoints.Remove(powerUpObject.Coordinates);
                return;
            }
            
            PostWorkerContext postWorkerContext = new PostWorkerContext((IGamePlayHelper<PuzzleGameObject>)this) { PowerUpObject = powerUpObject};

            // The context direction points back along the incoming direction vector.
            Vector3 vector3 = Helper.GetReverseVector(directionVector);

            postWorkerContext.Direction = Helper.GetVectorByVector3(vector3);

            _cellSuperVisor.PostContexts.Add(postWorkerContext);			

            filteringPoints.Remove(powerUpObject.Coordinates);
        }

        /// <summary>
        /// True when no existing post context sits at the same coordinates as this power-up;
        /// contexts are matched by position, not by object identity.
        /// </summary>
        private bool IsValidPowerUpForPostCommand(T powerUpObject)		
        {
            List<PostWorkerContext> listOfPostWorkers = _cellSuperVisor.PostContexts;
			
            if (listOfPostWorkers.Count > 0)
            {
                PostWorkerContext workerContext = listOfPostWorkers.Find(o=>o.PowerUpObject.Coordinates == powerUpObject.Coordinates);
				
                return workerContext == null;
            }
	        
            return true;
        }

        /// <summary>
        /// Coordinates of each object, in list order.
        /// </summary>
        public List<Point> GetPointsByGameObjects(List<T> listOfGameObjects)
        {
            List<Point> result = new List<Point>() ;
			
            foreach (T baseObject in listOfGameObjects)
            { result.Add(baseObject.Coordinates); }
			
            return result;
        }

        /// <summary>
        /// Array form of GetPointsByGameObjects, with index-for-index order.
        /// </summary>
        public Point[] GetPointsArrayByGameObjects(List<T> listOfGameObjects)
        {
            Point[] result = new Point[listOfGameObjects.Count];

            for (int index = 0; index < listOfGameObjects.Count; index++)
            {
                T baseObject = listOfGameObjects[index];
                result[index] = baseObject.Coordinates;
            }
            
            return result;
        }

        /// <summary>
        /// Dispatches power-up counting by role. Each role's counts are passed to PowerUpsInTrack
        /// in the order Match5, Match6, Match7. A role outside the three throws.
        /// </summary>
        public PowerUpsInTrack GetPowerUpsInList(PlayerRoleEnum playerRole, List<PuzzleGameObject> puzzles)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return GetWarriorPowerUpsInTrack(puzzles);
                case PlayerRoleEnum.MainRoleRanger:
                    return GetRangerPowerUpsInTrack(puzzles);
                case PlayerRoleEnum.MainRoleMage:
                    return GetMagePowerUpsInTrack(puzzles);
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        private PowerUpsInTrack GetRangerPowerUpsInTrack(List<PuzzleGameObject> puzzles)
        {
            int amountExpertShot = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch5).Count;
            int amountFirecrackerShot = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch6).Count;
            int amountScatterShot = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch7).Count;
            return new PowerUpsInTrack(amountExpertShot, amountFirecrackerShot, amountScatterShot);
        }

        private PowerUpsInTrack GetMagePowerUpsInTrack(List<PuzzleGameObject> puzzles)
        {
            int amountMagicStrike = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpMageMatch5).Count;
            int amountFireTrail = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpMageMatch6).Count;
            int amountVanish = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpMageMatch7).Count;
            return new PowerUpsInTrack(amountMagicStrike, amountFireTrail, amountVanish);
        }

        private PowerUpsInTrack GetWarriorPowerUpsInTrack(List<PuzzleGameObject> puzzles)
        {
            int amountWildSwing = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch5).Count;
            int amountSwordThrow = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6).Count;
            int amountSwordBash = puzzles.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7).Count;
            return new PowerUpsInTrack(amountWildSwing, amountSwordThrow, amountSwordBash);
        }

        /// <summary>
        /// Steps backward from keyPoint against the direction, amount times counting keyPoint
        /// itself, and keeps occupied points. resultPoint is one step beyond the last kept point.
        /// Example: direction (1,0), keyPoint (5,3) and amount 3 check (5,3), (4,3) and (3,3); if
        /// all are occupied, resultPoint is (2,3).
        /// </summary>
        public List<Point> GetBackPointsAlongVectorNearPoint(Vector directionVector, Point keyPoint, int amount, out Point resultPoint)
        {
            List<Point> result = new List<Point>();

            int xScalar = directionVector.X;
            int yScalar = directionVector.Y;

            for (int i = 0; i < amount; i++)
            {
                Point candidatePoint = new Point(keyPoint.X - (xScalar) * i, keyPoint.Y - (yScalar) * i);
                PuzzleGameObject gamePlayObject = _cellSuperVisor.Container[candidatePoint.X, candidatePoint.Y].GamePlayObject;

                if (gamePlayObject != null)
                {
                    result.Add(candidatePoint);
                }
            }

            if (result.Count != 0)
            {
                Point pointOfLastElement = result[result.Count - 1];

                resultPoint = new Point(pointOfLastElement.X - (xScalar), pointOfLastElement.Y - (yScalar));
            }
            else
            {
                // With nothing found, resultPoint is the out-of-grid marker.
                resultPoint = Point.OutOfGrid(_gridDimension);
            }

            return result;
        }

        /// <summary>
        /// Accepts every object, null included.
        /// </summary>
        public bool CheckValidTypeToVolleyShot(T baseObject)
        {
            return true;
        }

        /// <summary>
        /// Array form of the type-based position scan.
        /// </summary>
        public Point[] GetArrayOfPositionsByType(ObjectTypeEnum objectType)
        {
            List<Point> tempList = GetPositionsByType(objectType);
            return Helper.ConvertListToArray(tempList);
        }

        /// <summary>
        /// Array form of the group-based position scan.
        /// </summary>
        public Point[] GetArrayOfPositionsByType(ObjectGroupEnum objectType)
        {
            List<Point> tempList = GetPositionsByType(objectType);
            return Helper.ConvertListToArray(tempList);
        }

        /// <summary>
        /// Scans the grid column by column and returns positions whose T occupant has the given
        /// type.
        /// </summary>
        public List<Point> GetPositionsByType(ObjectTypeEnum objectType)
        {
            List<Point> result = new List<Point>();
            Cell[,] container = _cellSuperVisor.Container;

            for (int x = 0; x < _gridDimension.DimX; x++)
            {
                for (int y = 0; y < _gridDimension.DimY; y++)
                {                                            
                    T baseObject = container[x, y].GamePlayObject as T;

                    if (baseObject != null && baseObject.ObjectType == objectType)
                    {
                        result.Add(new Point(x, y));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same column-by-column scan, matching on object group instead of type.
        /// </summary>
        public List<Point> GetPositionsByType(ObjectGroupEnum objectType)
        {
            List<Point> result = new List<Point>();
            Cell[,] container = _cellSuperVisor.Container;

            for (int x = 0; x < _gridDimension.DimX; x++)
            {
                for (int y = 0; y < _gridDimension.DimY; y++)
                {                                            
                    T baseObject = container[x, y].GamePlayObject as T;

                    if (baseObject != null && baseObject.ObjectGroup == objectType)
                    {
                        result.Add(new Point(x, y));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the cell one step back toward the ray's origin from its end point, chosen by
        /// direction. Example: ParticleHorizontLeft ending at (2,4) gives (3,4). A direction not
        /// listed returns the out-of-grid marker, and Undefined throws.
        /// </summary>
        public Point GetPrePointInRay(Point flashEndPoint, FlashDirectionEnum flashDirection)
        {
            Point preEndPointOfFlash = Point.OutOfGrid(_gridDimension);

            switch (flashDirection)
            {
                case FlashDirectionEnum.ParticleHorizontLeft:
                    preEndPointOfFlash = new Point(flashEndPoint.X + 1, flashEndPoint.Y);
                    break;
                case FlashDirectionEnum.ParticleHorizontRight:
                    preEndPointOfFlash = new Point(flashEndPoint.X - 1, flashEndPoint.Y);
                    break;
                case FlashDirectionEnum.ParticleQuadrantFirst:
                    preEndPointOfFlash = new Point(flashEndPoint.X - 1, flashEndPoint.Y - 1);
                    break;
                case FlashDirectionEnum.ParticleQuadrantFourth:
                    preEndPointOfFlash = new Point(flashEndPoint.X - 1, flashEndPoint.Y + 1);
                    break;
                case FlashDirectionEnum.ParticleQuadrantSecond:
                    preEndPointOfFlash = new Point(flashEndPoint.X + 1, flashEndPoint.Y - 1);
                    break;
                case FlashDirectionEnum.ParticleQuadrantThird:
                    preEndPointOfFlash = new Point(flashEndPoint.X + 1, flashEndPoint.Y + 1);
                    break;
                case FlashDirectionEnum.ParticleVerticalBottom:
                    preEndPointOfFlash = new Point(flashEndPoint.X, flashEndPoint.Y + 1);
                    break;
                case FlashDirectionEnum.ParticleVerticalTop:
                    preEndPointOfFlash = new Point(flashEndPoint.X, flashEndPoint.Y - 1);
                    break;
                case FlashDirectionEnum.Undefined:
                    throw new UnityException(ErrorMessages.ErrorPreEndPointNotDefined);
            }

            return preEndPointOfFlash;
        }

        /// <summary>
        /// Lists the flash directions available from a point: one per square neighbour that is
        /// empty or holds a non-obstacle, whose ray passes the out-of-grid check, and whose
        /// direction differs from the negated last-tracked vector.
        /// </summary>
        public FlashDirectionEnum[] GetFilteredFlashDirections(Point specificPoint, Vector3 lastPointsTracked)
        {
            // Example: a last-tracked vector of (1,0,0) negates to (-1,0,0), so the direction
            // toward the left neighbour is excluded from the result.
            Vector3 currentVector3 = new Vector3(-lastPointsTracked.x, -lastPointsTracked.y, -lastPointsTracked.z);
            FlashDirectionEnum currentFlashDirection = Helper.GetFlashDirectionType(currentVector3);

            List<Point> neighbours = Helper.GetSquareNeighboursAroundPoint(specificPoint,
                _gridDimension.DimX, _gridDimension.DimY);

            List<FlashDirectionEnum> resultFlashDirections = new List<FlashDirectionEnum>();
            
            foreach (Point neighbour in neighbours)
            {
                T baseObject = GetGameObjectByPoint(neighbour);

                if (baseObject != null && baseObject.ObjectGroup == ObjectGroupEnum.Obstacle)
                    continue;

                Vector3 candidateVector3 = new Vector3(neighbour.X - specificPoint.X, neighbour.Y - specificPoint.Y, 0);

                FlashDirectionEnum candidateFlashDirection = Helper.GetFlashDirectionType(candidateVector3);

                bool flagInvolved = Helper.CheckIsValidRayParticlesByOutOfGrid(specificPoint, candidateFlashDirection,
                    _gridDimension);

                if (!flagInvolved) { continue; }

                if (currentFlashDirection != candidateFlashDirection)
                {
                    resultFlashDirections.Add(candidateFlashDirection);
                }
            }
			
            return Helper.ConvertListToArray(resultFlashDirections);
        }

        /// <summary>
        /// Maps the direction vector to a flash direction, or returns Undefined when a ray that way
        /// fails the out-of-grid check.
        /// </summary>
        public FlashDirectionEnum GetFilteredFlashDirection(Point specificPoint, Vector3 direction)
        {
            FlashDirectionEnum result = Helper.GetFlashDirectionType(direction);

            bool flagInvolved = Helper.CheckIsValidRayParticlesByOutOfGrid(specificPoint, result,
                _gridDimension);

            if (!flagInvolved)
            {
                return FlashDirectionEnum.Undefined;
            }

            return result;
        }

        /// <summary>
        /// Keeps the visual cell states and the caller's state dictionary in step with object
        /// movement events. Rows at or above DimY are never written, and the dictionary indexer
        /// adds or overwrites entries.
        /// </summary>
        public void SetVisualCellState(PuzzleGameObject puzzleObject, string eventMessages, IVisualCellState visualCellState, Dictionary<Point, CellStateEnum> stateCellDictionary)
        {
            // At the start of a normal move, the destination is marked Busy, the source Empty, and
            // the supervisor is notified only when the source lies inside the grid. Objects on
            // their own track list are handled by the own-list events instead.
            if (eventMessages == EventMessages.EventStartMoveGameObject)
            {
                if (!puzzleObject.IsAtOwnTrackList)
                {
                    Point destinationPoint = puzzleObject.Destination;

                    if (destinationPoint.Y < _gridDimension.DimY)
                    {
                        visualCellState.RefreshCellState(destinationPoint, CellStateEnum.Busy);
                        stateCellDictionary[destinationPoint] = CellStateEnum.Busy;
                    }

                    if (puzzleObject.CoordinateY < _gridDimension.DimY)
                    {
                        visualCellState.RefreshCellState(puzzleObject.Coordinates, CellStateEnum.Empty);
                        stateCellDictionary[puzzleObject.Coordinates] = CellStateEnum.Empty;

                        _cellSuperVisor.OnChanged(EventMessages.EventStartMoveGameObject, puzzleObject);

                    }
                }
            }
            
            // For own-list movement, the source becomes Empty and the track destination Busy, with
            // no supervisor notification.
            if (eventMessages == EventMessages.EventStartOwnListWorker)
            {
                Point trackDestination = puzzleObject.TrackDestination;
                if (puzzleObject.CoordinateY < _gridDimension.DimY)
                {
                    visualCellState.RefreshCellState(puzzleObject.Coordinates, CellStateEnum.Empty);
                    stateCellDictionary[puzzleObject.Coordinates] = CellStateEnum.Empty;
                }
                if (trackDestination.Y < _gridDimension.DimY)
                {
                    visualCellState.RefreshCellState(trackDestination, CellStateEnum.Busy);
                    stateCellDictionary[trackDestination] = CellStateEnum.Busy;
                }
            }

            // The two end events are handled the same way whether or not the object has the
            // fall-down effect: the state is recomputed from the object and the supervisor hears
            // EventMoveToPositionEnd, even for EventMoveBottomEnd.
            if (puzzleObject.IsWithFallDownEffect)
            {
                if (eventMessages == EventMessages.EventMoveBottomEnd || eventMessages == EventMessages.EventMoveToPositionEnd)
                {
                    if (!puzzleObject.IsAtOwnTrackList)
                    {
                        CellStateEnum actualCellState = Helper.GetCellState(puzzleObject);
                        stateCellDictionary[puzzleObject.Coordinates] = actualCellState;
                        visualCellState.RefreshCellState(puzzleObject.Coordinates, actualCellState);

                        _cellSuperVisor.OnChanged(EventMessages.EventMoveToPositionEnd, puzzleObject);
                    }
                }
            }
            else
            {
                if (eventMessages == EventMessages.EventMoveBottomEnd || eventMessages == EventMessages.EventMoveToPositionEnd)
                {
                    if (!puzzleObject.IsAtOwnTrackList)
                    {
                        CellStateEnum actualCellState = Helper.GetCellState(puzzleObject);
                        stateCellDictionary[puzzleObject.Coordinates] = actualCellState;
                        visualCellState.RefreshCellState(puzzleObject.Coordinates, actualCellState);

                        _cellSuperVisor.OnChanged(EventMessages.EventMoveToPositionEnd, puzzleObject);
                    }
                }
            }

            // When an own-list worker stops, the cell state is recomputed without notifying the
            // supervisor.
            if (eventMessages == EventMessages.EventStopOwnListWorker)
            {
                CellStateEnum actualCellState = Helper.GetCellState(puzzleObject);
                            stateCellDictionary[puzzleObject.Coordinates] = actualCellState;
                            visualCellState.RefreshCellState(puzzleObject.Coordinates, actualCellState);
            }
        }

        /// <summary>
        /// Scans every grid point and filters occupants by type; objects outside the grid are not
        /// included.
        /// </summary>
        public T[] GetGameObjectsByType(ObjectTypeEnum objectTypeEnum)
        {
            Point[] allPointsInGrid = Helper.GetAllPointsInGrid(_gridDimension);
            T[] objects = GetGameObjectsByPoints(allPointsInGrid);
            return Array.FindAll(objects, o=>o.ObjectType == objectTypeEnum);
        }

        /// <summary>
        /// Asks the object storage directly, so objects outside the visible grid can match.
        /// </summary>
        public T[] GetGameObjectsByTypeInStorage( Predicate<T> predicate)
        {
            List<T> objects = _objectsStorage.GetGameObjectsByPredicate(predicate);
            return Helper.ConvertListToArray(objects);        
        }

        /// <summary>
        /// Scans every grid point and filters occupants by group.
        /// </summary>
        public T[] GetGameObjectsByGroupType(ObjectGroupEnum objectGroup)
        {
            Point[] allPointsInGrid = Helper.GetAllPointsInGrid(_gridDimension);
            T[] objects = GetGameObjectsByPoints(allPointsInGrid);
            return Array.FindAll(objects, o=>o.ObjectGroup == objectGroup);
        }

        /// <summary>
        /// Chooses the sound for a puzzle event from its type and background texture; a type not
        /// handled here gives Undefined.
        /// </summary>
        public SoundPuzzleAreaActionEnum GetSoundTypeForPuzzle(PuzzleGameObject puzzle, object addedInfo)
        {
            ObjectTypeIdentifier objectIdentifier = new ObjectTypeIdentifier(puzzle.ObjectType, puzzle.BackgroundTexture);
            SoundPuzzleAreaActionEnum soundType = SoundPuzzleAreaActionEnum.Undefined;

            switch (puzzle.ObjectType)
            {
                case ObjectTypeEnum.ObstacleThreePartsBreakable:
                    soundType = Helper.GetNonDestructionSoundForPuzzle(objectIdentifier);
                    break;
                case ObjectTypeEnum.ObstacleDigging:
                    // For a digging, a null addedInfo selects the non-destruction sound and any
                    // non-null value selects the destruction sound.
                    soundType = addedInfo == null ?
                        Helper.GetNonDestructionSoundForPuzzle(objectIdentifier) :
                        Helper.GetDestructionSoundForPuzzle(objectIdentifier);
                    break;
                case ObjectTypeEnum.SpecialDropping:
                    soundType = Helper.GetNonDestructionSoundForPuzzle(objectIdentifier);
                    break;
                case ObjectTypeEnum.HumanoidIced:
                    // An iced humanoid sounds destroyed only once it is removed from the track or
                    // freed from its texture.
                    if (puzzle.StateTexturing != StateTextureEnum.RemoveFromTrack &&
                        puzzle.StateTexturing != StateTextureEnum.FreeFromTexture)
                    {
                        soundType = Helper.GetNonDestructionSoundForPuzzle(objectIdentifier);
                    }
                    else
                    {
                        soundType = Helper.GetDestructionSoundForPuzzle(objectIdentifier);
                    }
                    break;
                case ObjectTypeEnum.ObstacleSlime:
                    if (addedInfo != null)
                    {
                        // addedInfo must be a boxed SoundPuzzleAreaActionEnum; a boxed value of
                        // another type throws InvalidCastException on unboxing. When addedInfo is
                        // null, the sound stays Undefined.
                        SoundPuzzleAreaActionEnum type = (SoundPuzzleAreaActionEnum)addedInfo;
                        soundType = type;
                    }
                    break;
                case ObjectTypeEnum.RunicDoor:
                    if (addedInfo != null)
                    {
                        SoundPuzzleAreaActionEnum type = (SoundPuzzleAreaActionEnum)addedInfo;
                        soundType = type;
                    }
                    break;
                case ObjectTypeEnum.RunicDoorKey:
                    if (addedInfo != null)
                    {
                        SoundPuzzleAreaActionEnum type = (SoundPuzzleAreaActionEnum)addedInfo;
                        soundType = type;
                    }
                    break;
            }
            return soundType;
        }	
    }
}
