/*
 * Turns a left-button drag across puzzle objects into an ordered path and reports when that path
 * should be resolved. A lazily created singleton component receives CustomUpdate calls. Each call
 * first extends or shortens the path from the object under the pointer, then checks for button
 * release. A candidate must lie inside the grid set by SetWorkingArea, neighbour the path's last
 * object, and pass colour, power-up, iced and door rules measured against the first object. On
 * release, a long enough path blocks input and raises EventTrackStartWork and is kept until
 * DoWhenGameCycleStopped; a shorter path is dropped at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Game.Managers;
using UnityEngine;

namespace Assets.Scripts.Game
{

    public class ObjectTracker : MonoBehaviour, IObjectTracker<PuzzleGameObject>, ICustomUpdatable
    {
        private static ObjectTracker _instance;

        /// <summary>
        /// The path's last object, refreshed at the end of each pointer-move step; it is the
        /// reference for adjacency checks and the object removed when the pointer moves back.
        /// </summary>
        private PuzzleGameObject _previousHittedGemObject;
        private List<PuzzleGameObject> _trackListOfGameObjects;
        private TrackLine _lineInstance;
        private GameObject _lineGameObject;
        /// <summary>
        /// The object that started the current path; later candidates are compared against its
        /// colour and group.
        /// </summary>
        private PuzzleGameObject _firstTrackedObject;
        private IObjectStorage<PuzzleGameObject> _objectsStorage;
        private Point _startPosition;
        /// <summary>
        /// Grid bounds for the in-bounds check; they come only from SetWorkingArea, so that call
        /// must happen before a drag can extend a path.
        /// </summary>
        private GridDimension _dimension;

        public event EventHandler<EventArgsGeneric<object>> Changed;

        public static IObjectTracker<PuzzleGameObject> Instance
        {
            get
            {
                // On first access this builds a new GameObject, and AddComponent runs Awake, which
                // stores the new component as _instance. The list and the line are then set up
                // here.
                if (_instance == null)
                {
                    GameObject go = new GameObject("ObjectTracker");
                    _instance = go.AddComponent<ObjectTracker>();
                    _instance._trackListOfGameObjects = new List<PuzzleGameObject>();
                    _instance.InitLineAndInstantiate();
                }
                return _instance;
            }
        }

        public List<PuzzleGameObject> TrackListOfGameObjects { get { return _trackListOfGameObjects; } }
        /// <summary>
        /// A new list is built on every read, so callers get a snapshot of the coordinates rather
        /// than a live view.
        /// </summary>
        public List<Point> TrackListOfPositions
        {
            get
            {
                List<Point> POList = new List<Point>();
                foreach (var o in _trackListOfGameObjects)
                {
                    POList.Add(o.Coordinates);
                }
                return POList;
            }
        }

        public List<int> GetListOfUniqueColumns()
        {
            var unicColumns = TrackListOfPositions.Select(o => o.X).Distinct().OrderBy(o => o).ToList();
            return unicColumns;
        }

        /// <summary>
        /// Returns the position with the highest Y in each distinct column, in ascending column
        /// order; for a track at (2,3), (2,5) and (1,4) the result is (1,4), (2,5).
        /// </summary>
        public List<Point> GetListOfTopDistinctElements()
        {
            var UniqueColumns = GetListOfUniqueColumns();

            return
                UniqueColumns.Select(
                    uniqueColumn =>
                    TrackListOfPositions.Where(o => o.X == uniqueColumn).OrderByDescending(o => o.Y).First()).ToList();
        }

        /// <summary>
        /// Only EventTrackStopWork empties the list, which ends the hold that StartKernel leaves on
        /// a submitted path.
        /// </summary>
        public void DoWhenGameCycleStopped(object sender, EventArgsSimple e)
        {
            if (e.Info == EventMessages.EventTrackStopWork)
            {
                _trackListOfGameObjects.Clear();
            }
        }
        
        public int LastObjectInLineNumber
        {
            // Equals the path length and falls back to 0 while the list has not been created.
            get { return _trackListOfGameObjects == null ? 0 : _trackListOfGameObjects.Count; }
        }

        protected void Awake()
        {
            _objectsStorage = ObjectsStorage<PuzzleGameObject>.Instance;

            // A second tracker destroys its own GameObject, so only the first registered component
            // stays as _instance.
            if (_instance != null && _instance != this)
            {
                DestroyImmediate(gameObject);
            }
            else
            {
                _instance = this;
            }
        }

        private void InitLineAndInstantiate()
        {
            // The `as` cast yields null when the clone is not a GameObject, and that case throws
            // instead of leaving _lineInstance unset.
            _lineGameObject = Instantiate(PoolManager.Line) as GameObject;

            if (_lineGameObject == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullGameObject);
            }
            _lineInstance = _lineGameObject.GetComponent<TrackLine>();
        }

        public void CustomUpdate()
        {
            // Order matters: a frame's movement is added to the path before a release in the same
            // frame submits or discards it.
            MouseMoveAtPressedLeftButton();
            MouseUpChecker();
        }

        private void MouseUpChecker()
        {
            if (InputHandler.Instance.InputState == InputStateEnum.UnBlocked)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    if (_trackListOfGameObjects.Count != 0)
                    {
                        TurnOffEffectForObjects();
                    }
                    // Submits paths of three or more objects, or exactly two power-ups; for
                    // example, two same-colour gems or one power-up with one gem are discarded.
                    if (_trackListOfGameObjects.Count > 2 || CheckObjectsTypeForTracking(_trackListOfGameObjects))
                    {
                        // The list is not cleared on this branch; it stays in place for the work
                        // that reacts to EventTrackStartWork.
                        StartKernel();
                    }
                    else
                    {
                        if (_trackListOfGameObjects.Count > 0)
                        {
                            if (_trackListOfGameObjects.Count > 0)
                            {
                                // Subscribers receive the same list instance, which is empty by
                                // the time they get it.
                                _trackListOfGameObjects.Clear();
                                OnChanged(EventMessages.EventObjectRemoveFromTrack, _trackListOfGameObjects);
                            }
                        }

                        _lineInstance.Clear();
                    }
                    // The drawn line is cleared on both outcomes.
                    _lineInstance.Clear();

                }
            }
        }

        private void MouseMoveAtPressedLeftButton()
        {
            if (InputHandler.Instance.MouseState != MouseStateEnum.MouseLeftButtonPressed) return;

            PuzzleGameObject pretenderForAddingToTrack = GetObjectUnderMouse();

            if (pretenderForAddingToTrack == null) return;

            int amountOfGems = _trackListOfGameObjects.Count;

            // With at least one object tracked, the candidate is checked against the path; with
            // none, it may start a new path.
            if (amountOfGems >= 1)
            {

                if (IsValidGameObjectByCoordinatesAndType(pretenderForAddingToTrack, amountOfGems))
                {
                    // Hovering an object already in the path never adds it again; it can only
                    // trigger a backtrack. Hovering the last object itself gives index Count-1, so
                    // nothing changes.
                    if (_trackListOfGameObjects.Contains(pretenderForAddingToTrack))
                    {
                        RemoveFromTrackIfMovingBack(pretenderForAddingToTrack, amountOfGems);
                    }
                    else
                    {
                        if (CheckAddinIcedHumanoid(pretenderForAddingToTrack) && IsValidByObjectGroup(pretenderForAddingToTrack))
                        {
                            AddToTrackAndDraw(pretenderForAddingToTrack, amountOfGems);
                            OnChanged(EventMessages.EventObjectAddedToTrack, _trackListOfGameObjects);
                        }

                    }

                }

            }
            else
            {
                // This runs on every step where the track is empty and an object is under the
                // pointer, resetting Speed on every stored object before a new path begins.
                SetDefaultSpeedValue();

                // SpecialDropping objects can never start a path.
                if (pretenderForAddingToTrack.ObjectType != ObjectTypeEnum.SpecialDropping)
                {
                    _trackListOfGameObjects.Add(pretenderForAddingToTrack);
                    _lineInstance.Draw(1, pretenderForAddingToTrack);
                    TurnOnEffectForObject(pretenderForAddingToTrack);
                    OnChanged(EventMessages.EventObjectAddedToTrack, _trackListOfGameObjects);
                    _firstTrackedObject = pretenderForAddingToTrack;
                }
            }

            if (_trackListOfGameObjects.Count != 0)
            {
                _previousHittedGemObject = _trackListOfGameObjects.Last();
            }
        }

        /// <summary>
        /// Group and colour rules for a candidate next to the path; this is only called with at
        /// least one tracked object. Example: with two red power-ups tracked, a red gem passes,
        /// while any power-up or a blue gem is rejected, unless all three are PowerUpRangerMatch5.
        /// </summary>
        private bool IsValidByObjectGroup(PuzzleGameObject checkedGemObject)
        {
            List<PuzzleGameObject> objectsPowerUpList = _trackListOfGameObjects.FindAll(o => o.ObjectGroup == ObjectGroupEnum.PowerUps);
            List<PuzzleGameObject> notPowerUpObjectsList = _trackListOfGameObjects.FindAll(o => o.ObjectGroup != ObjectGroupEnum.PowerUps);
            int amountOfObjects = _trackListOfGameObjects.Count;

            if (objectsPowerUpList.Count == 2 && amountOfObjects == 2)
            {
                var set = _trackListOfGameObjects.FindAll(o => o.ObjectType == ObjectTypeEnum.PowerUpRangerMatch5);
                if (set.Count == 2 && checkedGemObject.ObjectType == ObjectTypeEnum.PowerUpRangerMatch5)
                {
                    return true;
                }

                if (checkedGemObject.ObjectGroup == ObjectGroupEnum.PowerUps) return false;
                if (objectsPowerUpList[0].Color != objectsPowerUpList[1].Color) return false;
                if (objectsPowerUpList[0].Color == objectsPowerUpList[1].Color && checkedGemObject.Color != objectsPowerUpList[0].Color) return false;
            }

            // A power-up may follow a lone power-up whatever their colours; in every other case
            // the candidate must share the first object's colour.
            if (amountOfObjects == 1 && checkedGemObject.ObjectGroup == ObjectGroupEnum.PowerUps && _firstTrackedObject.ObjectGroup == ObjectGroupEnum.PowerUps) return true;
            if (amountOfObjects > 0 && (checkedGemObject.Color != _firstTrackedObject.Color)) return false;
            // Once the path mixes power-ups and ordinary objects, no further power-up is accepted.
            if (objectsPowerUpList.Count > 0 && notPowerUpObjectsList.Count > 0)
            {
                if (checkedGemObject.ObjectGroup == ObjectGroupEnum.PowerUps) return false;
            }

            // A RunicDoor joins only if a RunicDoorKey is already in the path.
            if (checkedGemObject.ObjectType == ObjectTypeEnum.RunicDoor)
            {
                if (!_trackListOfGameObjects.Any(o => o.ObjectType == ObjectTypeEnum.RunicDoorKey)) return false;
            }

            return true;
        }

        private bool CheckObjectsTypeForTracking(List<PuzzleGameObject> trackListOfGameObjects)
        {
            if (trackListOfGameObjects.Count == 2)
            {
                PuzzleGameObject gameObject1 = trackListOfGameObjects[0];
                PuzzleGameObject gameObject2 = trackListOfGameObjects[1];

                if (gameObject1.ObjectGroup == ObjectGroupEnum.PowerUps && gameObject2.ObjectGroup == ObjectGroupEnum.PowerUps)
                {
                    return true;
                }
            }
            return false;
        }

        private void StartKernel()
        {
            // Blocking input makes MouseUpChecker ignore further releases until something unblocks
            // it.
            InputHandler.Instance.BlockInput();
            OnChanged(EventMessages.EventTrackStartWork, null);
        }

        private void SetDefaultSpeedValue()
        {
            foreach (var pObject in _objectsStorage)
            {
                pObject.Speed = 0.35f;
            }
        }

        private bool CheckAddinIcedHumanoid(PuzzleGameObject checkedGemObject)
        {
            if (checkedGemObject.ObjectType == ObjectTypeEnum.HumanoidIced)
            {
                // Rejects an iced humanoid when the path already holds exactly one.
                if (_trackListOfGameObjects.Count(o => o.ObjectType == ObjectTypeEnum.HumanoidIced) == 1)
                {
                    return false;
                }
            }
            return true;
        }

        private void TurnOnEffectForObject(PuzzleGameObject checkedGemObject)
        {
            IMoveEffectable tempEffect = checkedGemObject.MoveEffect;
            if (tempEffect != null) tempEffect.StartSelectedState();
        }

        private void TurnOffEffectForObjects()
        {
            foreach (var gameObject in _trackListOfGameObjects)
            {
                IMoveEffectable tempEffect = gameObject.MoveEffect;
                if (tempEffect != null) tempEffect.StopSelectedState();
            }
        }

        private void AddToTrackAndDraw(PuzzleGameObject checkedGemObject, int currentCount)
        {
            _trackListOfGameObjects.Add(checkedGemObject);
            // The vertex index equals the new path length; with two objects tracked, the third
            // object is drawn as vertex 3.
            _lineInstance.Draw(currentCount + 1, checkedGemObject);

            if (checkedGemObject.MoveEffect != null)
            {
                checkedGemObject.MoveEffect.StartSelectedState();
            }
        }

        private bool IsValidGameObjectByCoordinatesAndType(PuzzleGameObject pretenderForAddingToTrack, int amountInTrack)
        {
            var isInBounds = Helper.CheckPointInsideGrid(pretenderForAddingToTrack.Coordinates, _dimension.DimX,
                                                         _dimension.DimY);
            if (!isInBounds)
            {
                return false;
            }

            // если сверим со следующим проверяемым объектом у него будет координата больше на
            // -1, либо 0, либо 1, у Х либо У, это значит что его можно добавить
            if (Mathf.Abs(pretenderForAddingToTrack.CoordinateX - _previousHittedGemObject.CoordinateX) < 2 &&
                Mathf.Abs(pretenderForAddingToTrack.CoordinateY - _previousHittedGemObject.CoordinateY) < 2)
            {
                // The candidate must have IsTracked set, and then must be an iced humanoid
                // matching the previous object's colour, share the first object's colour without
                // being SpecialDropping, or be a power-up.
                if (pretenderForAddingToTrack.IsTracked)
                {
                    if (pretenderForAddingToTrack.ObjectType == ObjectTypeEnum.HumanoidIced && pretenderForAddingToTrack.Color == _previousHittedGemObject.Color)
                    { 
                        return true;
                    }
                    if (pretenderForAddingToTrack.Color == _firstTrackedObject.Color && pretenderForAddingToTrack.ObjectType != ObjectTypeEnum.SpecialDropping)
                    {
                        return true;
                    }
                    if (pretenderForAddingToTrack.ObjectGroup == ObjectGroupEnum.PowerUps)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Очищает последний объект из трекера в случае если сдвигаем потяг в обратную сторону
        /// </summary>
        /// <param name="checkedObject">Проверяемый объект</param>
        /// <param name="amountOfGems">Количество объектов в таркере</param>
        private void RemoveFromTrackIfMovingBack(PuzzleGameObject checkedObject, int amountOfGems)
        {
            var lastObjectindex = _trackListOfGameObjects.IndexOf(checkedObject);
            // Only returning to the second-to-last object counts as moving back; with path A, B, C
            // and the pointer back on B, index 1 equals 3-2, so C is removed and the line keeps 2
            // vertices.
            if (lastObjectindex == amountOfGems - 2)
            {
                if (_previousHittedGemObject.MoveEffect != null)
                {
                    _previousHittedGemObject.MoveEffect.StopSelectedState();
                }

                _trackListOfGameObjects.Remove(_previousHittedGemObject);
                OnChanged(EventMessages.EventObjectRemoveFromTrack, _trackListOfGameObjects);
                _lineInstance.ClearByVertexCount(amountOfGems - 1);
            }
        }

        private PuzzleGameObject GetObjectUnderMouse()
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // Returns null when the ray from the main camera hits nothing or the hit object has no
            // PuzzleGameObject component.
            if (!Physics.Raycast(ray, out hit)) return null;

            return hit.transform.gameObject.GetComponent<PuzzleGameObject>();
        }

        public void DestroyInstance()
        {
            // Only the static reference is dropped, so the next Instance read creates a fresh
            // tracker; this GameObject is not destroyed here.
            _instance = null;
        }

        public void SetWorkingArea(Area area)
        {
            _startPosition = new Point(area.StartPositionX, area.StartPositionY);
            _dimension = new GridDimension(area.RangeX, area.RangeY);
            // The line receives the area's start point as its offset, so drawing is placed
            // relative to the working area.
            _lineInstance.StartOffset = _startPosition;
        }

        //Helper

        private void OnChanged(string eventInfo, object someObject)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var handler = Changed;
            if (handler != null)
            {
                var arg = new EventArgsGeneric<object>
                { Info = eventInfo, SomeObject = someObject };

                handler(this, arg);
            }
        }
    }
}
