/*
 * Opens the runic door with the keys taken into the same chain: the keys are removed and
 * turn the door's lock; when the last key is in, the door plays its opening and is removed
 * and scored once it raises EventRunicDoorOpened.
 */
using System.Collections.Generic;
using Assets.Scripts.Audio;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers
{
    /// <summary>
    /// Handles one chain that reaches the runic door. CheckWorkerValidation picks the door and
    /// marks the keys, Manage removes the keys and advances the door's KickCounter, and on the last
    /// key RunicDoorOpenedCallBack ends the play unit.
    /// </summary>
    public class WorkerRunicDoor : BaseWorker
    {
        /// <summary>
        /// Set by CheckWorkerValidation, which Manage and the callback depend on; the callback
        /// clears it once the door is removed.
        /// </summary>
        private PuzzleGameObject _runicDoor;

        public WorkerRunicDoor(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _PlayHelper = cellSuperVisor.PlayHelper;
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtRunicDoor;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtRunicDoor;
            PlayUnit = GamePlayActUnit.RunicDoor;
        }

        protected override bool CheckWorkerValidation()
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
            var runicDoor = gameObjectsByPoints.Find(o => o.ObjectType == ObjectTypeEnum.RunicDoor);
            var keys = gameObjectsByPoints.FindAll(o => o.ObjectType == ObjectTypeEnum.RunicDoorKey);
            if (runicDoor == null || keys.Count == 0) return false;

            _runicDoor = runicDoor;
            // The keys are marked here so that Manage can find them again by IsMarked through
            // IsMarkedKeys.
            Helper.SelectPuzzleObjectsAsMarked(keys);
            return true;
        }

        private bool IsMarkedKeys(PuzzleGameObject puzzleObject)
        {
            // Unity's implicit bool check turns away null and destroyed objects before their
            // fields are read.
            return puzzleObject && (puzzleObject.IsMarked && puzzleObject.ObjectType == ObjectTypeEnum.RunicDoorKey);
        }

        protected override void Manage()
        {
            List<Point> pointsGot;
            var keys = _PlayHelper.GetGameObjectsByRule(IsMarkedKeys, out pointsGot);
            // The keys are unmarked at once so their marks do not carry over into a later chain.
            Helper.SelectPuzzleObjectsAsNonMarked(keys);

            foreach (var key in keys)
            {
                var cell = _CellSuperVisor.Container[key.CoordinateX, key.CoordinateY];
                _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
            }

            // KickCounter holds the keys already put in. Example: a counter of 0 plus one key
            // gives 1, which plays the first-key sound. A counter of 1 plus two keys with MaxKeys
            // 3 gives 3, which takes the opening path.
            var keysAmount = _runicDoor.KickCounter + keys.Count;
            var maxKeys = _runicDoor.Configuration.Keyable.MaxKeys;

            if (keysAmount < maxKeys)
            {
                _runicDoor.OnChanged(EventMessages.EventSoundInvokeForPuzzle, keysAmount == 1
                    ? SoundPuzzleAreaActionEnum.DoorFirstKeyOpened
                    : SoundPuzzleAreaActionEnum.DoorSecondKeyOpened);
                _runicDoor.KickCounter = keysAmount;
                // Only this branch ends the play unit inside Manage; on the last-key path the
                // callback ends it.
                OutOfPlayUnit();
                return;
            }

            // The last key: wait until the door has played its opening.
            _runicDoor.Changed += RunicDoorOpenedCallBack;
            _runicDoor.OnChanged(EventMessages.EventSoundInvokeForPuzzle, SoundPuzzleAreaActionEnum.DoorOpened);
            _runicDoor.KickCounter = maxKeys;
        }

        private void RunicDoorOpenedCallBack(object sender, EventArgsGeneric<object> e)
        {
            // Changed also carries other messages, such as the sound requests that Manage sends,
            // so only EventRunicDoorOpened acts here.
            if (e.Info == EventMessages.EventRunicDoorOpened)
            {
                // The handler is detached first, so the door's later events no longer reach this
                // worker.
                _runicDoor.Changed -= RunicDoorOpenedCallBack;
                var cell = _CellSuperVisor.Container[_runicDoor.CoordinateX, _runicDoor.CoordinateY];
                _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
                _runicDoor = null;
                OutOfPlayUnit();
            }
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            if (!_IsActual) return;

            // Expects at least one tracked point whenever the worker is actual.
            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }

            // Once the worker is actual, only its own message triggers it, and SetWorkerStatus
            // runs before Manage.
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }
    }
}
