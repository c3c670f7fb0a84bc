/* Play helper calls that workers make on themselves; each forwards to the current cell supervisor's PlayHelper. */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
    public static class BaseWorkerHelperExtensions
    {
        private static IGamePlayHelper<PuzzleGameObject> PlayHelper { get { return CellSuperVisor.Instance.PlayHelper; } }

        public static List<PuzzleGameObject> GetGameObjectsByPoints(this BaseWorker worker, List<Point> points)
        {
            return PlayHelper.GetGameObjectsByPoints(points);
        }

        public static PuzzleGameObject GetGameObjectByPoint(this BaseWorker worker, Point point)
        {
            return PlayHelper.GetGameObjectByPoint(point);
        }

        public static bool IsValidWarriorPowerUpWorker(this BaseWorker worker, List<PuzzleGameObject> listOfObjectsInTrack, out GamePlayActUnit playActUnit)
        {
            return PlayHelper.IsValidWarriorPowerUpWorker(listOfObjectsInTrack, out playActUnit);
        }

        public static List<Point> GetNeighboursByTrackedObjects(this BaseWorker worker, List<Point> trackedPoints, ObjectTypeEnum typeOfInterest)
        {
            return PlayHelper.GetNeighboursByTrackedObjects(trackedPoints, typeOfInterest);
        }

        public static IEnumerable<Point> GetOneStepCrossPointsForPoint(this BaseWorker worker, Point point)
        {
            return PlayHelper.GetOneStepCrossPointsForPoint(point);
        }

        public static List<Point> GetRandomNeighboursAroundPointWithValidation(this BaseWorker worker, Point keyPoint, int amount, Func<PuzzleGameObject, bool> validationFunction)
        {
            return PlayHelper.GetRandomNeighboursAroundPointWithValidation(keyPoint, amount, validationFunction);
        }

        public static bool SetTexturesDiggings(this BaseWorker worker, List<Point> diggingPoints)
        {
            return PlayHelper.SetTexturesDiggings(diggingPoints);
        }

        public static IEnumerator WaitWhileScalingDown(this BaseWorker worker, Action action)
        {
            return PlayHelper.WaitWhileScalingDown(action);
        }

        public static IEnumerator WaitWhileScalingGrow(this BaseWorker worker, Action action)
        {
            return PlayHelper.WaitWhileScalingGrow(action);
        }
    }
}
