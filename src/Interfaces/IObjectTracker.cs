/*
 * Keeps a tracked list of board objects with their positions and answers queries over them: unique
 * columns, distinct top elements and the last number in line. DoWhenGameCycleStopped has the
 * event-handler shape, so it can be subscribed to a game-cycle stop event, and SetWorkingArea sets
 * the board area the tracker works in.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface IObjectTracker<T> where T : PuzzleGameObject
    {
        /// <summary>
        /// Одна из задач сравнения
        /// </summary>
        event EventHandler<EventArgsGeneric<object>> Changed;
        List<T> TrackListOfGameObjects { get; }
        List<int> GetListOfUniqueColumns();
        List<Point> TrackListOfPositions { get; }
        void DoWhenGameCycleStopped(object sender, EventArgsSimple e);
        List<Point> GetListOfTopDistinctElements();
        int LastObjectInLineNumber { get; }
        void DestroyInstance();
        void SetWorkingArea(Area area);
    } //interface IObjectTracker
} //namespace 
