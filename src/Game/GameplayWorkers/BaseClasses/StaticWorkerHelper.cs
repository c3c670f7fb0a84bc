/*
 * Access for workers to the play helper and the grid dimension of the current cell supervisor: as
 * static calls, and as extension calls that a worker makes on itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
    /// <summary>
    /// Gives gameplay workers the play helper's queries, coroutines and point tracking, plus the
    /// grid dimension, without holding a supervisor reference. PlayHelper and Dimension are both
    /// looked up through CellSuperVisor.Instance on every access and nothing is cached. Calls
    /// therefore only work while that instance is set, and they always reach the current one. The
    /// extension overloads on BaseWorker ignore the worker and go through the static overloads or
    /// PlayHelper, so both forms give the same results.
    /// </summary>
    public static class StaticWorkerHelper
    {
        /// <summary>
        /// Read anew on each use rather than stored, so a supervisor instance set later is picked
        /// up without any reset.
        /// </summary>
        private static IGamePlayHelper<PuzzleGameObject> PlayHelper { get { return CellSuperVisor.Instance.PlayHelper; } }

        public static GridDimension Dimension { get { return CellSuperVisor.Instance.Dimension; } }

        public static List<PuzzleGameObject> GetGameObjectsByPoints(List<Point> points)
        {
            return PlayHelper.GetGameObjectsByPoints(points);
        }

        /// <summary>
        /// Unlike the one-argument overload, this accepts any enumerable of points and passes a
        /// validation rule on to the helper with them.
        /// </summary>
        public static List<PuzzleGameObject> GetGameObjectsByPoints(IEnumerable<Point> points, Func<PuzzleGameObject, bool> validationRule)
        {
            return PlayHelper.GetGameObjectsByPoints(points, validationRule);
        }

        public static bool IsValidWarriorPowerUpWorker(List<PuzzleGameObject> listOfObjectsInTrack, out GamePlayActUnit playActUnit)
        {
            return PlayHelper.IsValidWarriorPowerUpWorker(listOfObjectsInTrack, out playActUnit);
        }

        public static List<Point> GetNeighboursByTrackedObjects(List<Point> trackedPoints, ObjectTypeEnum typeOfInterest)
        {
            return PlayHelper.GetNeighboursByTrackedObjects(trackedPoints, typeOfInterest);
        }

        public static bool SetTexturesDiggings(List<Point> diggingPoints)
        {
            return PlayHelper.SetTexturesDiggings(diggingPoints);
        }

        public static Point[] GetPointsArrayByGameObjects(List<PuzzleGameObject> puzzleObjects)
        {
            return PlayHelper.GetPointsArrayByGameObjects(puzzleObjects);
        }

        /// <summary>
        /// This wrapper does not iterate the helper's enumerator; running it is left to the caller,
        /// for example with StartCoroutine.
        /// </summary>
        public static IEnumerator WaitWhileScalingDown(Action action)
        {
            return PlayHelper.WaitWhileScalingDown(action);
        }

        public static IEnumerator WaitWhileScalingGrow(Action action)
        {
            return PlayHelper.WaitWhileScalingGrow(action);
        }

        public static void AddOneDirectionRayPointsToBuffer(List<Point> pointsBuffer, ColorEnum specificColor, Point startPoint,
            Vector3 directionVector, Func<PuzzleGameObject, ColorEnum, bool> validationFunction, out Point endPointOfRay)
        {
            PlayHelper.AddOneDirectionRayPointsToBuffer(pointsBuffer, specificColor, startPoint, directionVector, validationFunction, out endPointOfRay);
        }

        #region Calls a worker makes on itself

        public static List<PuzzleGameObject> GetGameObjectsByPoints(this BaseWorker worker, List<Point> points)
        {
            // With one argument this call binds to the static overload that takes only the list,
            // not back to this extension, so it does not recurse.
            return GetGameObjectsByPoints(points);
        }

        /// <summary>
        /// This method and the cross-point and random-neighbour methods below have no static form
        /// here, so they call PlayHelper directly; the worker argument is not used.
        /// </summary>
        public static PuzzleGameObject GetGameObjectByPoint(this BaseWorker worker, Point point)
        {
            return PlayHelper.GetGameObjectByPoint(point);
        }

        public static bool IsValidWarriorPowerUpWorker(this BaseWorker worker, List<PuzzleGameObject> listOfObjectsInTrack, out GamePlayActUnit playActUnit)
        {
            return IsValidWarriorPowerUpWorker(listOfObjectsInTrack, out playActUnit);
        }

        public static List<Point> GetNeighboursByTrackedObjects(this BaseWorker worker, List<Point> trackedPoints, ObjectTypeEnum typeOfInterest)
        {
            return GetNeighboursByTrackedObjects(trackedPoints, typeOfInterest);
        }

        public static IEnumerable<Point> GetOneStepCrossPointsForPoint(this BaseWorker worker, Point point)
        {
            return PlayHelper.GetOneStepCrossPointsForPoint(point);
        }

        /// <summary>
        /// The amount and validationFunction arguments are passed through untouched; how many
        /// points come back and which cells qualify is decided by the helper.
        /// </summary>
        public static List<Point> GetRandomNeighboursAroundPointWithValidation(this BaseWorker worker, Point keyPoint, int amount, Func<PuzzleGameObject, bool> validationFunction)
        {
            return PlayHelper.GetRandomNeighboursAroundPointWithValidation(keyPoint, amount, validationFunction);
        }

        public static bool SetTexturesDiggings(this BaseWorker worker, List<Point> diggingPoints)
        {
            return SetTexturesDiggings(diggingPoints);
        }

        public static IEnumerator WaitWhileScalingDown(this BaseWorker worker, Action action)
        {
            return WaitWhileScalingDown(action);
        }

        public static IEnumerator WaitWhileScalingGrow(this BaseWorker worker, Action action)
        {
            return WaitWhileScalingGrow(action);
        }

        #endregion
    }
}
