/*
 * A singleton MonoBehaviour that connects the object tracker to the cell supervisor. On mouse-up
 * it hands the tracker's collected positions to the supervisor and clears the tracked objects.
 * When the supervisor reports that track work has stopped, it raises that again as its own Changed
 * event, which the tracker is subscribed to. InitInstance must run before ManageMouseUpEvent,
 * because the two fields are set only there.
 */
namespace Assets.Scripts.Game.Kernel
{
    using UnityEngine;
    using System;
    using Assets.Scripts.GamePlay;
    using Assets.Scripts.GameObjects.BaseGameObjects;
    using Assets.Scripts.Interfaces;
    using Assets.Scripts.Shared;

    public class Kernel : MonoBehaviour, ICustomUpdatable, IGameKernel
    {
        public event EventHandler<EventArgsSimple> Changed;

        ICellSuperVisor _cellSuperVisor;
        IObjectTracker<PuzzleGameObject> _objectTracker;
        static Kernel _instance;

        /// <summary>
        /// Any later Kernel component destroys its own GameObject, so _instance keeps pointing at
        /// the first one.
        /// </summary>
        protected void Awake()
        {
            if (_instance != null && _instance != this)
            {
                DestroyImmediate(gameObject);
            }
            else
            {
                _instance = this;
            }
        }

        /// <summary>
        /// Only the first call builds and wires the Kernel; later calls ignore both arguments and
        /// return the existing instance.
        /// </summary>
        public static Kernel InitInstance(IObjectTracker<PuzzleGameObject> objectTracker, ICellSuperVisor cellSuperVisor)
        {
            if (_instance == null)
            {
                _instance = new GameObject("Kernel").AddComponent<Kernel>();
                _instance._cellSuperVisor = cellSuperVisor;
                _instance._cellSuperVisor.Changed += _instance.OnChangeCellSuperVisor;
                _instance._objectTracker = objectTracker;
                _instance.Changed += objectTracker.DoWhenGameCycleStopped; // Событие об остановке ввода объектов по событию от cellSuperVisor
            }

            return _instance;
        }

        /// <summary>
        /// Only the track-stop message is passed on; every other supervisor message is dropped
        /// here.
        /// </summary>
        void OnChangeCellSuperVisor(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventTrackStopWork)
            {
                OnChanged(EventMessages.EventTrackStopWork);
            }
        }

        public void ManageMouseUpEvent()
        {
            // The supervisor must receive the positions before PreUpdateManage runs, and the
            // object list is cleared only after that.
            _cellSuperVisor.TrackedPoints = _objectTracker.TrackListOfPositions;
            _cellSuperVisor.PreUpdateManage();
            _objectTracker.TrackListOfGameObjects.Clear();
        }

        public void CustomUpdate()
        {
        }

        /// <summary>
        /// The tracker is unsubscribed before it is destroyed, and the static field is cleared so
        /// that the next InitInstance builds a fresh Kernel.
        /// </summary>
        public void DestroyInstance()
        {
            Changed -= _objectTracker.DoWhenGameCycleStopped;
            _objectTracker.DestroyInstance();
            _objectTracker = null;
            _cellSuperVisor.DestroyInstance();
            _cellSuperVisor = null;
            _instance = null;
        }

        void OnChanged(string eventInfo)
        {
            // The delegate is copied first, so a handler removed between the null check and the
            // call cannot cause a null invocation.
            var handler = Changed;
            if (handler != null) handler(this, new EventArgsSimple { Info = eventInfo });
        }
    }
}
