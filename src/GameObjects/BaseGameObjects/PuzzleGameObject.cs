/*
 * A grid-based Unity object that turns integer or fractional grid coordinates into world
 * positions. It hands most of its behavior (movement, scoring, color, text, flashes, texturing,
 * borders and kicks) to the strategy object in Configuration. Integer and float coordinates live
 * in matching fields that each setter updates along with the transform. Integer row changes also
 * switch the renderers on or off, depending on whether the row lies inside the grid. Configuration
 * must be assigned before any coordinate or delegating member is used, because positioning reads
 * StartOffset from it.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Interfaces;
using Assets.Scripts.MovingEffects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GameObjects.BaseGameObjects
{
    public class PuzzleGameObject : MonoBehaviour, ICoroutine, ICustomUpdatable
    {
        /// <summary>
        /// On each axis, world position is (cell + StartOffset) * ratio + delta. With StartOffset
        /// (0,0), cell (2,3) lands at x = 2*0.99+0.044 = 2.024 and y = 3*0.99+0.4 = 3.37.
        /// </summary>
        protected const float ratioPositioningX = 0.99f;
        protected const float ratioPositioningY = 0.99f;
        protected const float deltaPositioningX = 0.044f;
        protected const float deltaPositioningY = 0.4f;
        /// <summary>
        /// The integer grid cell, kept in step with _Coordinates by every integer setter. These
        /// fields are protected so subclasses that position themselves differently can write them
        /// directly.
        /// </summary>
        protected int _CoordinateX;
        protected int _CoordinateY;
        /// <summary>
        /// The fractional grid position, set through the float setters. The integer setters update
        /// _coordinatesFloat but not these two fields.
        /// </summary>
        private float _coordinateXFloat;
        private float _coordinateYFloat;
        /// <summary>
        /// Holds Point.Default until the first assignment.
        /// </summary>
        protected Point _Coordinates = Point.Default;
        /// <summary>
        /// Written only by MoveToPosition(Point, ...) and the Destination setter; the other move
        /// methods leave it unchanged.
        /// </summary>
        private Point _destination;
        private FloatPoint _coordinatesFloat;
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it for movement.
        /// </summary>
        private float _speed = 0.35f;
        private Vector3 _defaultScaleState;
        /// <summary>
        /// Every positioning setter writes this Z, so the object stays on one depth layer wherever
        /// it moves in X and Y.
        /// </summary>
        private float _fixedZPosition = -2f;
        private IStrategyConfiguration<PuzzleGameObject> _configuration;
        /// <summary>
        /// Mirrors the last value passed to gameObject.SetActive through IsVisible. It is
        /// independent of the renderer switching used for grid visibility.
        /// </summary>
        private bool _isVisible;

        public PuzzleGameObject()
        {
        }

        /// <summary>
        /// Raised only through OnChanged.
        /// </summary>
        public event EventHandler<EventArgsGeneric<object>> Changed;
        public bool IsMarked { get; set; }

        public Point StartOffset
        {
            get { return _configuration.StartOffset; }
        }

        /// <summary>
        /// Changes X only: Y is copied from the current transform, and the float X mirror follows
        /// so float-based movement starts from the same column. There is no visibility update,
        /// since visibility depends on the row alone.
        /// </summary>
        public virtual int CoordinateX
        {
            get { return _CoordinateX; }
            set
            {
                _CoordinateX = value;
                var temp = transform.position;
                transform.position = new Vector3(
                    (_CoordinateX + StartOffset.X) * ratioPositioningX + deltaPositioningX,
                    temp.y,
                    FixedZPosition
                    );
                _Coordinates.X = _CoordinateX;
                _coordinatesFloat.X = _CoordinateX;
            }
        }

        /// <summary>
        /// Moves by a fractional column without touching the integer cell, so CoordinateX keeps its
        /// last whole value.
        /// </summary>
        public float CoordinateXFloat
        {
            get { return _coordinateXFloat; }
            set
            {
                _coordinateXFloat = value;
                var temp = transform.position;
                transform.position = new Vector3(
                    (_coordinateXFloat + StartOffset.X) * ratioPositioningX + deltaPositioningX,
                    temp.y,
                    FixedZPosition
                    );
                _coordinatesFloat.X = _coordinateXFloat;
            }
        }

        /// <summary>
        /// After moving, rechecks grid visibility, because the row may have left or re-entered the
        /// grid.
        /// </summary>
        public virtual int CoordinateY
        {
            get { return _CoordinateY; }
            set
            {
                _CoordinateY = value;
                var temp = transform.position;
                transform.position = new Vector3(
                    temp.x,
                    (_CoordinateY + StartOffset.Y) * ratioPositioningY + deltaPositioningY,
                    FixedZPosition
                    );
                _Coordinates.Y = _CoordinateY;
                _coordinatesFloat.Y = _CoordinateY;
                SetInGridVisible();
            }
        }

        /// <summary>
        /// Flash objects are exempt. Missing or destroyed renderers, or a null configuration, end
        /// the call quietly. Renderers already switched before the failure stay switched.
        /// </summary>
        public void SetInGridVisibility(bool flag)
        {
            if (IsPuzzleNotUnderVisibilityControl()) return;
            if (!flag)
            {
                try
                {
                    RenderersTurnOff();
                }
                catch (MissingComponentException)
                {
                    return;
                }
                catch (MissingReferenceException)
                {
                    return;
                }
                catch (NullReferenceException)
                {
                    return;
                }
            }
            else
            {
                try
                {
                    RenderersTurnOn();
                }
                catch (MissingComponentException)
                {
                    return;
                }
                catch (MissingReferenceException)
                {
                    return;
                }
                catch (NullReferenceException)
                {
                    return;
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208: Instantiate argument exceptions correctly")]
        private void RenderersTurnOn()
        {
            // GetComponentsInChildren covers this object's own renderer and its active children.
            // The explicit gameObject.renderer line throws when the object has no renderer of its
            // own, and SetInGridVisibility catches that.
            var renderers = GetComponentsInChildren<Renderer>();
            foreach (var rendererItem in renderers)
            {
                rendererItem.enabled = true;
            }
            gameObject.renderer.enabled = true;
            // The companion's own renderer is switched too, but not its children's renderers.
            PuzzleGameObject pocketComponent = Configuration.ComponentCustom;
            if (pocketComponent != null)
            {
                pocketComponent.gameObject.renderer.enabled = true;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208: Instantiate argument exceptions correctly")]
        private void RenderersTurnOff()
        {
            // The exact reverse of RenderersTurnOn, disabling the same set of renderers.
            var renderers = GetComponentsInChildren<Renderer>();
            foreach (var rendererItem in renderers)
            {
                rendererItem.enabled = false;
            }
            gameObject.renderer.enabled = false;
            PuzzleGameObject pocketComponent = Configuration.ComponentCustom;
            if (pocketComponent != null)
            {
                pocketComponent.gameObject.renderer.enabled = false;
            }
        }

        /// <summary>
        /// Sets a fractional row. It does not run the visibility check and leaves the integer row
        /// unchanged.
        /// </summary>
        public float CoordinateYFloat
        {
            get { return _coordinateYFloat; }
            set
            {
                _coordinateYFloat = value;
                var temp = transform.position;
                transform.position = new Vector3(
                    temp.x,
                    (_coordinateYFloat + StartOffset.Y) * ratioPositioningY + deltaPositioningY,
                    FixedZPosition
                    );
                _coordinatesFloat.Y = _coordinateYFloat;
            }
        }

        public bool IsSoundActive
        {
            get { return _configuration.IsSoundActive; }
        }

        public float Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        public Vector3 DefaultScaleState
        {
            get { return _defaultScaleState; }
        }

        public bool IsIncreaseSpeed { get; set; }

        /// <summary>
        /// The strategy object behind nearly every member. It must be set before positioning or any
        /// delegating call, or those calls throw NullReferenceException.
        /// </summary>
        public IStrategyConfiguration<PuzzleGameObject> Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        public BackgroundTextureEnum BackgroundTexture
        {
            get { return _configuration.BackgroundTexturable.BackgroundTexture; }
            set { _configuration.BackgroundTexturable.BackgroundTexture = value; }
        }

        public int CurrentHealth
        {
            get { return _configuration.ManagementLife.Abilities.AbilityHealthable.CurrentHealth; }
        }

        public void SetScore(ObjectTypeEnum powerUpType)
        {
            Configuration.Scorable.SetScore(powerUpType);
        }

        public int Score
        {
            get { return Configuration.Scorable.Score; }
        }

        public ObjectGroupEnum ObjectGroup
        {
            get { return Configuration.Groupable.ObjectGroup; }
        }

        public bool IsAtMoving
        {
            get { return Configuration.Movable.IsAtMoving; }
        }

        public bool IsAtScaleDown
        {
            get { return Configuration.Movable.IsAtScaleDown; }
        }

        public bool IsAtScaleGrow
        {
            get { return Configuration.Movable.IsAtScaleGrow; }
        }

        /// <summary>
        /// Returns false when no move effect is configured, rather than throwing.
        /// </summary>
        public bool IsAtFallEffect { get { return MoveEffect != null && MoveEffect.IsUnderFallEffect; } }
        public bool IsWithFallDownEffect { get; set; }

        /// <summary>
        /// Setting the list also records the current Coordinates as the start position, so place
        /// the object before assigning its track.
        /// </summary>
        public List<Point> OwnTrackList
        {
            get { return Configuration.Movable.OwnTrackList; }
            set
            {
                Configuration.Movable.OwnTrackList = value;
                Configuration.Movable.StartPosition = Coordinates;
            }
        }

        /// <summary>
        /// Same as OwnTrackList, but records CoordinatesFloat as the start position.
        /// </summary>
        public List<FloatPoint> OwnTrackListFloat
        {
            get { return Configuration.Movable.OwnTrackListFloat; }
            set
            {
                Configuration.Movable.OwnTrackListFloat = value;
                Configuration.Movable.StartPositionFloat = CoordinatesFloat;
            }
        }

        public ColorEnum Color
        {
            get { return Configuration.Colorable.GetColor(); }
            set { Configuration.Colorable.SetColor(value); }
        }

        /// <summary>
        /// Activates or deactivates the whole GameObject. This is separate from the renderer
        /// switching in SetInGridVisibility.
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                gameObject.SetActive(_isVisible);
            }
        }

        /// <summary>
        /// Sets both axes at once and replaces the float position with Helper.AdeptPosition of the
        /// cell, then rechecks visibility. The separate float X and Y fields are not updated.
        /// </summary>
        public virtual Point Coordinates
        {
            get { return _Coordinates; }
            set
            {
                _Coordinates = value;
                transform.position = new Vector3(
                    (_Coordinates.X + StartOffset.X)*ratioPositioningX + deltaPositioningX,
                    (_Coordinates.Y + StartOffset.Y)*ratioPositioningY + deltaPositioningY,
                    FixedZPosition
                    );
                _CoordinateX = _Coordinates.X;
                _CoordinateY = _Coordinates.Y;
                _coordinatesFloat = Helper.AdeptPosition(_Coordinates);
                SetInGridVisible();
            }
        }

        /// <summary>
        /// Visible rows are 0 to DimY - 1. With DimY 8, rows 0 to 7 show while rows -1 and 8 are
        /// hidden; columns are not checked.
        /// </summary>
        protected void SetInGridVisible()
        {
            if (IsPuzzleNotUnderVisibilityControl()) return;
            if (_CoordinateY < 0 || _CoordinateY > Configuration.DimY - 1)
            {
                SetInGridVisibility(false);    
            }
            else
            {
                SetInGridVisibility(true);    
            }
        }

        /// <summary>
        /// Flash and FlashSystem objects skip row-based visibility, so their renderers are never
        /// switched by it.
        /// </summary>
        private bool IsPuzzleNotUnderVisibilityControl()
        {
            return ObjectGroup == ObjectGroupEnum.Flash
                    || ObjectGroup == ObjectGroupEnum.FlashSystem;    
        }

        /// <summary>
        /// Moves both axes by fractional values and updates the separate float fields. It leaves
        /// the integer coordinates and visibility untouched.
        /// </summary>
        public FloatPoint CoordinatesFloat
        {
            get { return _coordinatesFloat; }
            set
            {
                _coordinatesFloat = value;
                transform.position = new Vector3(
                    (_coordinatesFloat.X + StartOffset.X) * ratioPositioningX + deltaPositioningX,
                    (_coordinatesFloat.Y + StartOffset.Y) * ratioPositioningY + deltaPositioningY,
                    FixedZPosition
                    );
                _coordinateXFloat = _coordinatesFloat.X;
                _coordinateYFloat = _coordinatesFloat.Y;
            }
        }

        public ObjectTypeEnum ObjectType
        {
            get { return _configuration.Groupable.ObjectType; }
        }

        /// <summary>
        /// Changes of 0.1 or less are ignored: from -2, setting -2.05 does nothing, while -3 moves
        /// the transform. Other setters read this value, so the new depth also applies to later
        /// moves.
        /// </summary>
        public float FixedZPosition
        {
            get { return _fixedZPosition; }
            set
            {
                if (Mathf.Abs(_fixedZPosition - value) > 0.1f)
                {
                    _fixedZPosition = value;
                    var temp = transform.position;
                    transform.position = new Vector3(temp.x, temp.y, _fixedZPosition);
                }
            }
        }

        public bool IsTracked
        {
            get { return _configuration.IsTracked; }
        }

        public IMoveEffectable MoveEffect
        {
            get { return _configuration.MoveEffectable; }
        }

        public TextMesh TextMesh
        {
            get { return Configuration.Textable.TextMesh; }
            set { Configuration.Textable.TextMesh = value; }
        }

        public virtual string Text
        {
            get { return Configuration.Textable.Text; }
            set { Configuration.Textable.Text = value; }
        }

        public bool IsAtOwnTrackList
        {
            get { return Configuration.Movable.IsAtOwnTrackList; }
        }

        public bool IsAtOwnTrackListFloat
        {
            get { return Configuration.Movable.IsAtOwnTrackListFloat; }
        }

        /// <summary>
        /// Only derived classes may set it.
        /// </summary>
        public Point TrackDestination
        {
            get { return Configuration.Movable.TrackDestination; }
            protected set { Configuration.Movable.TrackDestination = value; }
        }

        public int KickCounter
        {
            get { return Configuration.Kickable.KickCounter; }
            set { Configuration.Kickable.KickCounter = value; }
        }

        public bool IsHorizontalFlash
        {
            get { return Configuration.PowerUpFlashable.IsHorizontal; }
            set { Configuration.PowerUpFlashable.IsHorizontal = value; }
        }

        public bool IsVerticalFlash
        {
            get { return Configuration.PowerUpFlashable.IsVertical; }
            set { Configuration.PowerUpFlashable.IsVertical = value; }
        }

        public FlashDirectionEnum FlashDirection
        {
            get { return Configuration.PowerUpFlashable.FlashDirection; }
            set { Configuration.PowerUpFlashable.FlashDirection = value; }
        }

        public LocationTypeEnum Location
        {
            get { return Configuration.Location;}
            set { Configuration.Location = value; }
        }

        public bool IsDestroyableInTrack
        {
            get { return Configuration.IsDestroyableInTrack; }
        }

        public void Play(GridDimension dimension)
        {
            Configuration.PowerUpFlashable.Play(dimension);
        }

        public void Play()
        {            
            Configuration.PowerUpFlashable.Play();        
        }

        public void Play(Point flashStartPoint, Point flashEndPoint)
        {
            Configuration.PowerUpFlashable.Play(flashStartPoint, flashEndPoint);    
        }

        public void SetStateTexturing(int amountOfObjectsinTrackedList)
        {
            Configuration.TexturingStatable.SetState(amountOfObjectsinTrackedList);
        }
        public void SetStateTexturing(StateTextureEnum stateTexture)
        {
            Configuration.TexturingStatable.SetState(stateTexture);
        }
        public int GetStateTexturing()
        {
            return Configuration.TexturingStatable.GetState();
        }
        public StateTextureEnum StateTexturing { get { return Configuration.TexturingStatable.StateTexturing; } }

        public BorderStructure Border {
            get { return Configuration.Borderable.GetBorder(); }
            set { Configuration.Borderable.SetBorder(value); }
        }

        /// <summary>
        /// An empty track returns without starting movement or raising Changed; a null list throws.
        /// </summary>
        public void MoveByOwnTrackList()
        {
            if (OwnTrackList.Count == 0) return;
            Configuration.Movable.MoveByOwnTrackList();
            OnChanged(EventMessages.EventStartOwnListWorker);    
        }

        /// <summary>
        /// Same rule as MoveByOwnTrackList, applied to the float track.
        /// </summary>
        public void MoveByOwnTrackListFloat()
        {
            if (OwnTrackListFloat.Count == 0) return;
            Configuration.Movable.MoveByOwnTrackListFloat();
            OnChanged(EventMessages.EventStartOwnListWorker);
        }

        /// <summary>
        /// Moves down by delta rows in the same column: at row 5 with delta 2, the target is
        /// (CoordinateX, 3). This call only hands the target to the movement strategy.
        /// </summary>
        public void MoveBottomByDelta(int delta)
        {
            var newPointCoordinateY = CoordinateY;
            Configuration.Movable.MoveToPosition(CoordinateX, newPointCoordinateY - delta);
        }

        public void MoveBottomToPosition(int coordinateY)
        {
            Configuration.Movable.MoveToPosition(CoordinateX, coordinateY);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062: Validate arguments of public methods")]
        public void MoveToPosition(int coordinateX, int coordinateY)
        {
            var point = new Point(coordinateX,coordinateY);
            Configuration.Movable.MoveToPosition(point, MovementCharacterEnum.Classic);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062: Validate arguments of public methods")]
        public void MoveToPosition(Point point, MovementCharacterEnum movementCharacter = MovementCharacterEnum.Classic)
        {
            // Destination is recorded before the hand-off, so it can be read while the move runs.
            _destination = point;
            Configuration.Movable.MoveToPosition(point, movementCharacter);
        }

        public void ScaleDown()
        {
            Configuration.Movable.ScaleDown();
        }

        public void ScaleGrow()
        {
            Configuration.Movable.ScaleGrow();
        }

        public Point Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        /// <summary>
        /// Does not record Destination.
        /// </summary>
        public void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter = MovementCharacterEnum.Classic)
        {
            Configuration.Movable.MoveToPosition(point, movementCharacter);
        }

        /// <summary>
        /// Detaches the move effect from this object by clearing its CurrentObject. The cast
        /// requires the effect to derive from BasePuzzleObjectEffect.
        /// </summary>
        public void DestroyEffect()
        {
            if (MoveEffect != null)
            {
                var moveEffectable = (BasePuzzleObjectEffect)MoveEffect;
                if (moveEffectable != null) moveEffectable.CurrentObject = null;
            }
        }

        /// <summary>
        /// Captures the scale at wake-up, so DefaultScaleState holds the size before any ScaleDown
        /// or ScaleGrow.
        /// </summary>
        protected virtual void Awake()
        {
            _defaultScaleState = transform.localScale;
            IsIncreaseSpeed = false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208: Instantiate argument exceptions correctly")]
        public virtual void DestroyPuzzleObject()
        {
            // Runs first, so the effect no longer points at this object once it is gone.
            DestroyEffect();
            try
            {
                if (gameObject != null)
                {
                    // DestroyImmediate removes the object at once rather than at the end of the
                    // frame. Errors from a missing or already destroyed object are swallowed
                    // below.
                    DestroyImmediate(gameObject);
                }
            }
            catch (MissingReferenceException)
            {
                return;
            }
            catch (MissingComponentException)
            {
                return;
            }
            catch (NullReferenceException)
            {
                return;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725: Parameter names should match base declaration")]
        public void DestroyImmediateEffect()
        {
            if (MoveEffect != null)
            {
                var moveEffectable = (BasePuzzleObjectEffect)MoveEffect;
                if (moveEffectable != null) moveEffectable.CurrentObject = null;
            }
        }

        public void StartFallEffectIndependently()
        {
            if (MoveEffect!=null) MoveEffect.StartFallEffectIndependently();
        }

        /// <summary>
        /// Runs in order: movement, then the effect's update and late update, then the companion's
        /// own CustomUpdate, which runs the same sequence for it. Movable must be configured; the
        /// effect and the companion are optional.
        /// </summary>
        public void CustomUpdate()
        {
            Configuration.Movable.CustomUpdate();
            if (Configuration.MoveEffectable != null)
            {
                Configuration.MoveEffectable.CustomUpdate();
                Configuration.MoveEffectable.CustomLateUpdate();
            }
            if (Configuration.ComponentCustom != null)
            {
                Configuration.ComponentCustom.CustomUpdate();
            }
        }

        /// <summary>
        /// Only the effect receives the selected-state update; without an effect, nothing happens.
        /// </summary>
        public void CustomSelectedStateUpdate()
        {
            if (Configuration.MoveEffectable != null)
            {
                Configuration.MoveEffectable.CustomSelectedStateUpdate();
            }
        }

        public void OnChanged(string eventInfo, object someObject = null)
        {
            // Copying the delegate to a local stops a handler removed between the null check and
            // the call from causing a NullReferenceException.
            EventHandler<EventArgsGeneric<object>> handler = Changed;
            if (handler != null)
            {
                // someObject stays null when callers pass only the message.
                var args = new EventArgsGeneric<object>
                {
                    Info = eventInfo,
                    SomeObject = someObject
                };
                handler(this,args);                
            }
        }
    }
}
