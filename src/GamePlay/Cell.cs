/*
 * Holds one board position and at most one PuzzleGameObject, and tracks a cell state next to it.
 * Queries about the object return defaults while the cell is empty. SetGamePlayObject subscribes
 * to the object's Changed event. When the object reports the end of a move, the cell flags
 * IsPreviousMove, recomputes its state and starts the fall effect. DestroyGamePlayObject hands the
 * object, and any custom component, back to the shared IObjectStorage. RemoveGamePlayObject only
 * detaches the object. ShowScore creates or updates a score-text child object through the same
 * storage.
 */
using System.Globalization;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GamePlay
{
    public class Cell
    {
        private readonly Point _position;
        private PuzzleGameObject _gamePlayObject;
        private PuzzleGameObject _childGameObject;
        private CellStateEnum _state = CellStateEnum.Undefined;
        private bool _isPreviousMove;
        /// <summary>
        /// The cell creates and removes objects through this storage and does not destroy them
        /// directly.
        /// </summary>
        private readonly IObjectStorage<PuzzleGameObject> _objectStorage;

        public Cell(IObjectStorage<PuzzleGameObject> objectStorage, Point position)
        {
            IsLocked = false;
            _position = position;
            _objectStorage = objectStorage;
        }

        public Cell(IObjectStorage<PuzzleGameObject> objectStorage, Point position, PuzzleGameObject puzzleGameObject)
            : this(objectStorage, position)
        {
            _gamePlayObject = puzzleGameObject;
        } 
        


        public Point Position
        {
            get { return _position; }
        }
        public int KickCounter
        {
            // Unity's bool conversion treats a missing or destroyed object as false, so an empty
            // cell reads 0. The setter does not check for an object, so one must be present.
            get { return _gamePlayObject ? _gamePlayObject.KickCounter : 0; }
            set { _gamePlayObject.KickCounter = value; }
        }

        public bool IsAtMoving
        {
            get { return _gamePlayObject != null && _gamePlayObject.IsAtMoving; }
        }
        public bool IsAtFallDownEffect
        {
            get { return _gamePlayObject != null && _gamePlayObject.IsAtFallEffect; }
        }
        public bool IsAtScaleDown
        {
            get { return _gamePlayObject != null && _gamePlayObject.IsAtScaleDown; }
        }
        public bool IsAtScaleGrow
        {
            get { return _gamePlayObject != null && _gamePlayObject.IsAtScaleGrow; }
        }

        public CellStateEnum State
        {
            get { return _state; }
        }

        public ObjectTypeEnum ObjectType
        {
            get { return _gamePlayObject == null ? ObjectTypeEnum.Undefined : _gamePlayObject.ObjectType; }
        }
        public ObjectGroupEnum ObjectGroupType
        {
            get { return _gamePlayObject == null ? ObjectGroupEnum.Undefined : _gamePlayObject.ObjectGroup; }
        }

        public PuzzleGameObject GamePlayObject
        {
            get { return _gamePlayObject; }
        }


        public bool IsLocked { get; set; }

        public ColorEnum Color
        {
            get { return _gamePlayObject ? _gamePlayObject.Color : ColorEnum.Undefined; }
        }

        public int Score
        {
            get
            {
                return _gamePlayObject ? _gamePlayObject.Score : 0;
                
            }
        }

        /// <summary>
        /// A null argument is logged but not rejected, and no handler is attached for it. If the
        /// cell is already occupied, the existing object is unsubscribed, removed from storage and
        /// cleared before the exception is thrown, so the cell ends up empty and the new object is
        /// not stored.
        /// </summary>
        public void SetGamePlayObject(PuzzleGameObject gamePlayObject)
        {
            if (gamePlayObject == null)
                Debug.LogError(ErrorMessages.ErrorNullGameObject);
            if (_gamePlayObject != null)
            {
                Debug.Log(WarningMessages.ObjectExistsInCell);
                _gamePlayObject.Changed -= GamePlayObjectOnChanged;
                _objectStorage.RemoveGameObject(_gamePlayObject);
                _gamePlayObject = null;
                throw new UnityException(WarningMessages.ObjectExistsInCell);
            }
            // The state is computed from the incoming object before it is stored and subscribed.
            _state = Helper.GetCellState(gamePlayObject);
            _gamePlayObject = gamePlayObject;
            if (_gamePlayObject != null)
            {
                _gamePlayObject.Changed += GamePlayObjectOnChanged;
            }
        }

        public bool IsPreviousMove
        {
            get { return _isPreviousMove; }
        }

        public BorderStructure Border
        {
            get { return _gamePlayObject == null ? (BorderStructure.Default) : _gamePlayObject.Border; }
            // Assignments are ignored while the cell is empty, so reading the property afterwards
            // still gives BorderStructure.Default.
            set
            {
                if(_gamePlayObject!=null)
                _gamePlayObject.Border = value;
            }
        }

        /// <summary>
        /// Only EventMoveToPositionEnd is handled. The state is taken from the sender, the object
        /// that finished moving. IsPreviousMove is not reset anywhere in this class.
        /// </summary>
        private void GamePlayObjectOnChanged(object sender, EventArgsGeneric<object> args)
        {
            string info = args.Info;

            if (info == EventMessages.EventMoveToPositionEnd)
            {
                _isPreviousMove = true;
                _state = Helper.GetCellState((PuzzleGameObject) sender);
                ShowFallEffect();
            }
        }

        /// <summary>
        /// Any custom component in the object's configuration is removed from storage before the
        /// object itself. The state becomes Empty even if the cell was already empty.
        /// </summary>
        public void DestroyGamePlayObject()
        {
            if (_gamePlayObject != null)
            {
                _gamePlayObject.Changed -= GamePlayObjectOnChanged;
                var component = _gamePlayObject.Configuration.ComponentCustom;
                if (component != null)
                {
                    _objectStorage.RemoveGameObject(component);
                }
                _objectStorage.RemoveGameObject(_gamePlayObject);
                _gamePlayObject = null;
            }
            _state = CellStateEnum.Empty;
        }

        /// <summary>
        /// Places the new object left of the cell position by its full renderer width and above it
        /// by half its height; for example, position (2,3) with bounds 0.5 by 0.4 gives (1.5, 3.2).
        /// </summary>
        private PuzzleGameObject GetAndShowChild(ObjectTypeEnum objectTypeEnum, Point point)
        {
            PuzzleGameObject pgo;
            _objectStorage.AddGameObject(objectTypeEnum, point, out pgo);
            var coords = new FloatPoint(_position.X - pgo.gameObject.GetComponent<Renderer>().bounds.size.x, _position.Y + pgo.gameObject.GetComponent<Renderer>().bounds.size.y/2);
            pgo.CoordinatesFloat = coords;
            return pgo;
        }
        
        /// <summary>
        /// Unlike DestroyGamePlayObject, this leaves the object alive and outside storage, and it
        /// changes the state only when an object was present.
        /// </summary>
        public void RemoveGamePlayObject()
        {
            if (_gamePlayObject != null)
            {
                _gamePlayObject.Changed -= GamePlayObjectOnChanged;
                _gamePlayObject = null;
                _state=CellStateEnum.Empty;
            }
        }

        public void ScaleDown()
        {
            if (_gamePlayObject != null)
            {
                _gamePlayObject.ScaleDown();
            }
        }
        
        public void ScaleGrow()
        {
            if (_gamePlayObject != null)
            {
                _gamePlayObject.ScaleGrow();
            }
        }

        /// <summary>
        /// Requires an object in the cell. The state stays Busy until the object's move-end event
        /// makes the handler recompute it.
        /// </summary>
        public void Centralize()
        {
            if (_gamePlayObject.Coordinates != Position)
            {
                _gamePlayObject.MoveToPosition(Position);
                _state = CellStateEnum.Busy;
            }
        }

        public void CellUpdate()
        {
            if (_gamePlayObject != null)
            {
                // CustomUpdate runs only while a move, scale or fall animation is active, so idle
                // objects skip per-frame work.
                if (IsAtMoving || IsAtScaleDown || IsAtScaleGrow || IsAtFallDownEffect)
                {
                    _gamePlayObject.CustomUpdate();
                }
            }
        }
        public void CellUpdateSelectedState()
        {           
            if (_gamePlayObject != null)
            {
                _gamePlayObject.CustomSelectedStateUpdate();
            }
        }

        public void CloseScore()
        {
            if (_childGameObject != null)
            {
                _childGameObject.DestroyPuzzleObject();
            }
        }
        /// <summary>
        /// Does nothing for an empty cell or a zero score. The first call creates the text; later
        /// calls add to it, so a score of 10 shows "10" and then "20".
        /// </summary>
        public void ShowScore()
        {
            if (_gamePlayObject == null)
            {
                return;
            }
            if (_gamePlayObject.Score == 0)
                return;

            if (_childGameObject == null)
            {
                _childGameObject = GetAndShowChild(ObjectTypeEnum.ScoreText, _position);
                var text = _gamePlayObject.Score.ToString(CultureInfo.InvariantCulture);
                // An Undefined cell color falls back to green for the text.
                _childGameObject.Color = (byte)(Color) == (byte)ColorEnum.Undefined ? ColorEnum.Green : Color;
                _childGameObject.Text = text;
            }
            else
            {
                if (_childGameObject.ObjectType == ObjectTypeEnum.ScoreText && _childGameObject.Text != null)
                {
                    // Parsing and formatting both use the invariant culture, so the text
                    // round-trips as a plain integer.
                    var score = int.Parse(_childGameObject.Text);
                    if (_gamePlayObject != null)
                    {
                        _childGameObject.Text = (score + _gamePlayObject.Score).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        private void ShowFallEffect()
        {
            if (_gamePlayObject != null)
            {
                _gamePlayObject.StartFallEffectIndependently();
            }
        }
    }
}
