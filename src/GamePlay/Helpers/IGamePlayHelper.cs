/*
 * Gameplay helper over grid objects of type T, which must be a PuzzleGameObject. It groups
 * coroutine waits that take an Action callback, lookups between points and objects, ray and area
 * collection into point buffers the caller supplies, neighbour searches, digging texture and
 * border upkeep, power-up and worker selection, and sound choice for a puzzle. Many methods take
 * the membership rule as a delegate, so the caller decides the filtering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Data;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Audio;
using UnityEngine;

namespace Assets.Scripts.GamePlay.Helpers
{
    public interface IGamePlayHelper<T> where T : PuzzleGameObject
    {
        /// <summary>
        /// Each WaitWhile method returns an IEnumerator, the body of a Unity coroutine, and takes
        /// an Action. An ICoroutine such as ICellSuperVisor can start it with StartCoroutine.
        /// </summary>
        IEnumerator WaitWhileScalingDown(Action action);
        IEnumerator WaitWhileScalingGrow(Action action);
        IEnumerator WaitWhileDestroy(Action action, List<Point> trackedPoints);
        IEnumerator WaitWhileMovement(Action action);
        IEnumerator WaitWhileFallDown(Action action);
        /// <summary>
        /// Takes destruction points and movement points as two separate lists.
        /// </summary>
        IEnumerator WaitWhileDestroyAndMovement(Action action, List<Point> pointsWhereDestroy, List<Point> pointsWhereMovement);
        /// <summary>
        /// Takes a DiggingsCountDelegate in place of a movement list, so it can read the digging
        /// count while it waits.
        /// </summary>
        IEnumerator WaitWhileDestroyOrDiggingTexturesChanged(Action action, List<Point> pointsWhereDestruction,
            DiggingsCountDelegate getDiggingsCount);

        bool IsWaitingDestroyed(IEnumerable<Point> pointsWhereDestroy);
        IEnumerator WaitWhileMovementByObjectsStorage(Action action);
        /// <summary>
        /// Both neighbour queries take tracked points and an ObjectTypeEnum of interest. This one
        /// returns Cell objects and the next returns Points.
        /// </summary>
        List<Cell> GetCellsNeighboursByTrackedObjects(IEnumerable<Point> trackedPoints, ObjectTypeEnum typeOfInterest);
        List<Point> GetNeighboursByTrackedObjects(List<Point> trackedPoints, ObjectTypeEnum typeOfInterest);
        bool ValidationForNonDigging(T baseObject);
        bool CheckValidTypeToRangerComboFirecrackerShot(T baseObject, ColorEnum rangerComboFirecrackerShotColor);
        void StoreParticle(FlashDirectionEnum flashDirection, Point flashStartPoint, ColorEnum activeColor, List<T> localStorageParticlesList, List<T> globalStorageParticleslist);

        /// <summary>
        /// The three AddOneDirectionRayPointsToBuffer overloads append points from startPoint along
        /// directionVector into the caller's pointsBuffer under a validation delegate, and return
        /// the last point through endPointOfRay. They differ in their input: a colour with an
        /// object rule, a GridDimension with a point rule, or an Area with a point rule.
        /// </summary>
        void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer, ColorEnum specificColor, Point startPoint,
            Vector3 directionVector, Func<T, ColorEnum, bool> validationFunction, out Point endPointOfRay);

        void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer, GridDimension workDimension, Point startPoint,
            Vector3 directionVector, Func<Point, bool> validationFunction, out Point endPointOfRay);

        void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer, Area area, Point startPoint,
            Vector3 directionVector, Func<Point, bool> validationFunction, out Point endPointOfRay);

       
        void AddRowPointsToTrack(List<Point> trackedPoints, ColorEnum specificColor, List<Point> specialPoints, Func<T, ColorEnum, bool> validationFunction);

        void AddNeighboursDataForPowerUp(List<Point> trackedPoints, ObjectTypeEnum objectType, Predicate<T> validationPredicate, out List<Point> pointsWithPowerUp);

        /// <summary>
        /// Like the ray overloads, it writes into the caller's buffer, and it returns the square's
        /// own points separately through bigSquarePoints.
        /// </summary>
        void AddBigSquarePointsToTrack(List<Point> pointsBuffer, ColorEnum specificColor, Point startPoint, Func<T, ColorEnum, bool> validationFunction, out List<Point> bigSquarePoints);

        FilteringSet GetFilteringSet(List<PuzzleGameObject> puzzles);
        /// <summary>
        /// The GetGameObjectsByPoints overloads differ only in filtering: a restriction type, none,
        /// or an object rule. The array overload lower down takes and returns arrays.
        /// </summary>
        List<T> GetGameObjectsByPoints(IEnumerable<Point> points, ObjectTypeEnum restrictionType);
        List<T> GetGameObjectsByPoints(List<Point> points);
        List<T> GetGameObjectsByPoints(IEnumerable<Point> points, Func<T, bool> validationRule);
        /// <summary>
        /// Applies the same kind of object rule as the overload above but returns the matching
        /// points instead of the objects.
        /// </summary>
        List<Point> GetPointsByPoints(IEnumerable<Point> points, Func<T, bool> validationRule);
        T GetGameObjectByPoint(Point point);
        /// <summary>
        /// Plural form: it takes the last tracked vector and returns an array of directions. The
        /// singular form below takes a direction and returns one value.
        /// </summary>
        FlashDirectionEnum[] GetFilteredFlashDirections(Point specificPoint, Vector3 lastPointsTracked);
        FlashDirectionEnum GetFilteredFlashDirection(Point specificPoint, Vector3 direction);
        /// <summary>
        /// Returns a list of points and a single point through resultPoint. amount is the count
        /// parameter.
        /// </summary>
        List<Point> GetBackPointsAlongVectorNearPoint(Vector directionVector, Point keyPoint, int amount, out Point resultPoint);
        List<Point> GetSquarePointsNeighboursAroundPoint(Point keyPoint);
        List<T> GetSquareNeighboursAroundPoint(Point keyPoint);
        /// <summary>
        /// Random neighbour queries come in three forms: without an amount, with an amount, and
        /// with an amount plus an object validation rule.
        /// </summary>
        List<Point> GetRandomNeighboursAroundPointWithoutObstacles(Point keyPoint);
        List<Point> GetRandomNeighboursAroundPointWithoutObstacles(Point keyPoint, int amount);
        List<Point> GetRandomNeighboursAroundPointWithValidation(Point keyPoint, int amount, Func<T, bool> validationFunction);

        GamePlayActUnit GetGamePlayMode(List<Point> trackedPoints, PlayerRoleEnum playerRole);

        void AddCrossPointsToTrack(Point point);

        bool CheckValidTypeToVolleyShot(T obj);

        Point[] GetArrayOfPositionsByType(ObjectTypeEnum objectType);

        Point[] GetArrayOfPositionsByType(ObjectGroupEnum objectType);

        List<Point> GetPositionsByType(ObjectTypeEnum objectType);

        Point GetPrePointInRay(Point flashEndPoint, FlashDirectionEnum flashDirection);

        bool SetTexturesDigging(Point point);
        bool SetTexturesDiggings(List<Point> diggingPoints);

        /// <summary>
        /// Returns a worker for a power-up type together with its act unit through playActUnit.
        /// </summary>
        BaseWorker GetPostWorker(ObjectTypeEnum powerUpType, out GamePlayActUnit playActUnit);

        GridDimension Dimension { get; }

        void CheckAndFillPostWorkers(List<Point> filteringPoints,Vector3 directionVector);

        /// <summary>
        /// The colour and colourless overloads of the common rule.
        /// CommonValidationRuleWithoutRestriction below is a separate rule that also takes a
        /// colour.
        /// </summary>
        bool CommonValidationRule(PuzzleGameObject puzzleObject, ColorEnum color);
        bool CommonValidationRule(PuzzleGameObject puzzleObject);
        IEnumerable<Point> GetOneStepCrossPointsForPoint(Point point);

        void SetVisualCellState(PuzzleGameObject puzzleObject, string eventMessages,
            IVisualCellState visualCellState, Dictionary<Point, CellStateEnum> stateCellDictionary);

        T[] GetGameObjectsByType(ObjectTypeEnum objectTypeEnum);
        T[] GetGameObjectsByPoints(Point[] points);

        T[] GetGameObjectsByGroupType(ObjectGroupEnum objectGroup);

        bool CommonValidationRuleWithoutRestriction(PuzzleGameObject puzzleObject, ColorEnum color);

        void RefreshObstacleSpaceBordered();

        void ClearBorders(Point[] borderedObstaclesPositions);

        int GetDiggingsRowsInStorage();
        int GetDiggingsRowsInGrid();

        void ClearExtraTopElements();

        bool IsValidWarriorPowerUpWorker(List<T> listOfObjectsInTrack, out GamePlayActUnit playActUnit);

        /// <summary>
        /// The same rule-based query in two forms, which differ only in whether positions come back
        /// as a List or an array. The two GetPoints methods that follow are paired the same way.
        /// </summary>
        List<T> GetGameObjectsByRule(Func<PuzzleGameObject, bool> validationRule, out List<Point> positions);

        List<T> GetGameObjectsByRule(Func<PuzzleGameObject, bool> validationRule, out Point[] positions);

        List<Point> GetPointsByGameObjects(List<T> puzzleObjects);

        Point[] GetPointsArrayByGameObjects(List<T> puzzleObjects);

        PowerUpsInTrack GetPowerUpsInList(PlayerRoleEnum playerRole, List<PuzzleGameObject> puzzles);

        int GetOutOfGridRowsAtBottom();
        void ActivateRunicDoorMode();

        /// <summary>
        /// Filters the objects held in storage with a predicate and returns them as an array.
        /// </summary>
        T[] GetGameObjectsByTypeInStorage(Predicate<T> predicate);

        /// <summary>
        /// addedInfo is typed as object, so the shape it needs is set by the implementation.
        /// </summary>
        SoundPuzzleAreaActionEnum GetSoundTypeForPuzzle(PuzzleGameObject puzzle,object addedInfo);
    }
}
