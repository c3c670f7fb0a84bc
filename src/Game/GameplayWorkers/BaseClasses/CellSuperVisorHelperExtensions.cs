/* Play helper calls made directly on the cell supervisor; each forwards to its PlayHelper. */
using System;
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
    /// <summary>
    /// Extension methods for code that holds an ICellSuperVisor: look up pieces by points or by a
    /// rule, check the warrior power-up, set digging textures, find neighbours of tracked points,
    /// and collect ray or big-square points. Every call goes through the supervisor's PlayHelper.
    /// No state is kept: PlayHelper is read again on every call, so each call uses whatever helper
    /// the supervisor holds at that moment. A null supervisor fails with a NullReferenceException
    /// at that read.
    /// </summary>
    public static class CellSuperVisorHelperExtensions
    {
        public static List<PuzzleGameObject> GetGameObjectsByPoints(this ICellSuperVisor cellSuperVisor, List<Point> points)
        {
            return cellSuperVisor.PlayHelper.GetGameObjectsByPoints(points);
        }

        public static PuzzleGameObject GetGameObjectByPoint(this ICellSuperVisor cellSuperVisor, Point point)
        {
            return cellSuperVisor.PlayHelper.GetGameObjectByPoint(point);
        }

        /// <summary>
        /// The out value is set by PlayHelper's method, and this wrapper adds no default of its
        /// own, so playActUnit means whatever the helper assigned.
        /// </summary>
        public static bool IsValidWarriorPowerUpWorker(this ICellSuperVisor cellSuperVisor, List<PuzzleGameObject> listOfObjectsInTrack, out GamePlayActUnit playActUnit)
        {
            return cellSuperVisor.PlayHelper.IsValidWarriorPowerUpWorker(listOfObjectsInTrack, out playActUnit);
        }

        public static bool SetTexturesDiggings(this ICellSuperVisor cellSuperVisor, List<Point> diggingPoints)
        {
            return cellSuperVisor.PlayHelper.SetTexturesDiggings(diggingPoints);
        }

        public static List<PuzzleGameObject> GetGameObjectsByRule(this ICellSuperVisor cellSuperVisor, Func<PuzzleGameObject, bool> validationRule, out List<Point> positions)
        {
            return cellSuperVisor.PlayHelper.GetGameObjectsByRule(validationRule, out positions);
        }

        /// <summary>
        /// Differs from the overload above only in the out type; C# picks this one when the
        /// caller's out variable is declared as Point[].
        /// </summary>
        public static List<PuzzleGameObject> GetGameObjectsByRule(this ICellSuperVisor cellSuperVisor, Func<PuzzleGameObject, bool> validationRule, out Point[] positions)
        {
            return cellSuperVisor.PlayHelper.GetGameObjectsByRule(validationRule, out positions);
        }

        public static List<Point> GetNeighboursByTrackedObjects(this ICellSuperVisor cellSuperVisor, List<Point> trackedPoints, ObjectTypeEnum typeOfInterest)
        {
            return cellSuperVisor.PlayHelper.GetNeighboursByTrackedObjects(trackedPoints, typeOfInterest);
        }

        /// <summary>
        /// Arguments are passed through unchanged and in the same order, so pointsBuffer is the
        /// caller's own list and anything the helper adds to it stays there.
        /// </summary>
        public static void AddOneDirectionRayPointsToBuffer(this ICellSuperVisor cellSuperVisor, List<Point> pointsBuffer, ColorEnum specificColor, Point startPoint,
            Vector3 directionVector, Func<PuzzleGameObject, ColorEnum, bool> validationFunction, out Point endPointOfRay)
        {
            cellSuperVisor.PlayHelper.AddOneDirectionRayPointsToBuffer(pointsBuffer, specificColor, startPoint, directionVector, validationFunction, out endPointOfRay);
        }

        public static void AddBigSquarePointsToTrack(this ICellSuperVisor cellSuperVisor, List<Point> pointsBuffer, ColorEnum specificColor, Point startPoint,
            Func<PuzzleGameObject, ColorEnum, bool> validationFunction, out List<Point> bigSquarePoints)
        {
            cellSuperVisor.PlayHelper.AddBigSquarePointsToTrack(pointsBuffer, specificColor, startPoint, validationFunction, out bigSquarePoints);
        }
    }
}
