/*
 * Drives the per-frame movement and visual effects of a player game object. It moves the object
 * toward integer-grid or float targets, walks a list of track points one after another, shrinks or
 * regrows its local scale, and fades its renderers' alpha. Public methods only record targets and
 * set flags, and CustomUpdate must be called every frame to advance each active effect through
 * Vector3.MoveTowards. The integer and float paths keep separate targets and flags but share
 * _ownTrackCounter, _isDiagonalMovements, _defaultSpeed and the player's Speed. Progress is
 * reported through the player's OnChanged with event messages.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Extensions;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Movable
{
    public sealed class OriginalMovableForAnimatedPlayer : IPlayerObject, IMovable
    {
        /// <summary>
        /// The player whose transform, Speed, coordinates and track lists every method reads and
        /// writes.
        /// </summary>
        private ActionAreaGameObject _playerObject;
        private int _endPositionX;
        private int _endPositionY;
        private float _endPositionXFloat;
        private float _endPositionYFloat;
        private bool _isDiagonalMovements;
        /// <summary>
        /// Set to Internal while a track is walked so later hops raise no start event; StopMove and
        /// StopMoveFloat set it back to External.
        /// </summary>
        private CharacterCallMoving _callEventFlag;

        /// <summary>
        /// OwnTrack makes arrival continue with the next track point; any other value ends the move
        /// on arrival.
        /// </summary>
        private MovementCharacterEnum _movementCharacter = MovementCharacterEnum.Classic;
        private bool _moveToPositionFlag;
        private bool _moveToPositionFlagFloat;
        /// <summary>
        /// Speed saved before a diagonal boost, written back on each track hop and on stop so
        /// boosts never compound.
        /// </summary>
        private float _defaultSpeed;
        /// <summary>
        /// Index into the player's track list of the next point to head for, shared by the integer
        /// and float walks and reset to 0 by both stop methods.
        /// </summary>
        private int _ownTrackCounter;
        /// <summary>
        /// Exposed through OwnTrackList; the track walk itself reads the player's own OwnTrackList,
        /// not this field.
        /// </summary>
        private List<Point> _ownTrackList = new List<Point>();
        /// <summary>
        /// First point of the filtered track, picked up by the next CustomUpdate to start the walk.
        /// </summary>
        private Point _validStartPosition = Point.Default;
        private bool _flagMoveByOwnTrackList;
        private List<FloatPoint> _ownTrackListFloat = new List<FloatPoint>();
        private FloatPoint _validStartPositionFloat = FloatPoint.Default;
        private bool _flagMoveByOwnTrackListFloat;
        private bool _flagScaleDown;
        private bool _flagScaleGrow;
        private bool _flagTransparencyGrow;
        /// <summary>
        /// Scale captured at construction and used as the target of ScaleGrow.
        /// </summary>
        private Vector3 _defaultScale;
        /// <summary>
        /// Collected once by TransparencyGrow, so child renderers added later are not faded.
        /// </summary>
        private Renderer[] _allRenderers;

        /// <summary>
        /// Reads the player's transform right away, so the object must already have its transform
        /// set up when it is passed in.
        /// </summary>
        public OriginalMovableForAnimatedPlayer(ActionAreaGameObject playerObject)
        {
            _playerObject = playerObject;
            IsAtOwnTrackList = false;
            _flagMoveByOwnTrackList = false;
            IsAtOwnTrackListFloat = false;
            _flagMoveByOwnTrackListFloat = false;
            _defaultScale = _playerObject.transform.localScale;
        }

        #region Implementation of IMovable

        PuzzleGameObject IMovable.PuzzleObject { get; set; }
        /// <summary>
        /// Returns early if there is no player or it already stands on the point. Otherwise it
        /// records the target, flags a diagonal step, resets the scale to the role default and
        /// turns the fall effect on or off. It then raises the moving flag, and the motion itself
        /// happens in UpdateMoveToPosition.
        /// </summary>
        public void MoveToPosition(Point point, MovementCharacterEnum movementCharacter = MovementCharacterEnum.AutoSearchAtBottomMove)
        {
            if (_playerObject == null)
            {
                return;
            }
            if (_playerObject.Coordinates == point)
            {
                return;
            }

            _movementCharacter = movementCharacter;
            _defaultSpeed = _playerObject.Speed;

            _endPositionX = point.X;
            _endPositionY = point.Y;

            CheckDiagonalCharacter(_endPositionX, _endPositionY);

            _playerObject.transform.localScale = Helper.GetDefaultScaleForPlayer(_playerObject.PlayerRole, false, MannequinViewArea.Undefined);
            SetFallDownEffect();

            IsAtMoving = true;
            _moveToPositionFlag = true;
            if (_callEventFlag == CharacterCallMoving.External)
            {
                _playerObject.OnChanged(EventMessages.EventStartMoveGameObject);
            }
        }

        /// <summary>
        /// Starts or stops watching the fall effect to match the player's IsWithFallEffect; does
        /// nothing either way when the player has no MoveEffect.
        /// </summary>
        private void SetFallDownEffect()
        {
            var effMovable = _playerObject.MoveEffect;
            if (_playerObject.IsWithFallEffect)
            {
                if (effMovable != null)
                {
                    effMovable.StartWatchFallEffect();
                }
            }
            else
            {
                if (effMovable != null)
                {
                    effMovable.StopWatchFallEffect();
                }
            }
        }

        /// <summary>
        /// Uses OwnTrack, so on arrival the object goes on along the player's OwnTrackList instead
        /// of stopping.
        /// </summary>
        public void MoveToPosition(int coordinateX, int coordinateY)
        {
            var point = new Point(coordinateX, coordinateY);
            MoveToPosition(point, MovementCharacterEnum.OwnTrack);
        }

        /// <summary>
        /// Float counterpart of the Point overload, with the same early return when already at the
        /// point; it sets its own flag last, after the start event.
        /// </summary>
        public void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter = MovementCharacterEnum.AutoSearchAtBottomMove)
        {
            if (_playerObject.CoordinatesFloat == point)
            {
                return;
            }

            _movementCharacter = movementCharacter;
            IsAtMoving = true;
            _defaultSpeed = _playerObject.Speed;

            _endPositionXFloat = point.X;
            _endPositionYFloat = point.Y;

            _playerObject.transform.localScale = Helper.GetDefaultScaleForPlayer(_playerObject.PlayerRole, false, MannequinViewArea.Undefined);
            SetFallDownEffect();

            if (_callEventFlag == CharacterCallMoving.External)
            {
                _playerObject.OnChanged(EventMessages.EventStartMoveGameObject);
            }
            _moveToPositionFlagFloat = true;
        }

        /// <summary>
        /// Runs the move step before the deferred track start, so a track begun by
        /// MoveByOwnTrackList takes its first step on the following frame. Scale and fade effects
        /// advance independently of movement.
        /// </summary>
        public void CustomUpdate()
        {
            UpdateMoveToPosition();
            UpdateMoveByOwnTrackList();

            UpdateMoveToPositionFloat();
            UpdateMoveByOwnTrackListFloat();
            

            UpdateScaleDown();
            UpdateScaleGrow();

            UpdateTransparencyGrow();
        }

        /// <summary>
        /// Reads alpha from the first renderer whose material has a _Color property and lowers it
        /// by 0.01 per frame, not scaled by deltaTime. That value is then written to every
        /// renderer, so starting from alpha 1 the fade ends after about 100 frames. At least one
        /// renderer must have _Color; otherwise Find returns null and the material access throws.
        /// </summary>
        private void UpdateTransparencyGrow()
        {
            if (_flagTransparencyGrow)
            {
                var renderer = (Array.Find(_allRenderers, (o) => { return o.material.HasProperty("_Color") == true; })).material;
                var alpha = renderer.GetAlpha();
                alpha -= 0.01f;
                foreach (var anyRenderer in _allRenderers)
                {
                    anyRenderer.material.ChangeColorAlphaChannel(alpha);
                }
                if (CheckTransparency(alpha))
                {
                    StopTransparancyUpdate();
                }
            }
        }

        /// <summary>
        /// True once alpha reaches zero or goes below it, e.g. 0.005 - 0.01 = -0.005 ends the fade.
        /// </summary>
        private bool CheckTransparency(float alphaValue)
        {
            if (alphaValue <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the fade and tells the player that transparency has reached zero.
        /// </summary>
        private void StopTransparancyUpdate()
        {
            _flagTransparencyGrow = false;
            _playerObject.OnChanged(EventMessages.EventTransparencyZero);
        }

        /// <summary>
        /// Despite the name, this lowers alpha toward zero; it gathers the child renderers first so
        /// UpdateTransparencyGrow has something to fade.
        /// </summary>
        public void TransparencyGrow()
        {
            _allRenderers = _playerObject.GetComponentsInChildren<Renderer>();
            _flagTransparencyGrow = true;
            IsAtTransparencyGrow = true;
        }

        /// <summary>
        /// On the first frame after a diagonal is flagged, and only when IsIncreaseSpeed is off,
        /// the current speed is saved and multiplied by 1.42. This lets a diagonal step, about 1.41
        /// units long, take about as long as a straight one. The flag is cleared at once, so the
        /// boost applies once per step. The step length is Speed * 100 * deltaTime; e.g. Speed 0.05
        /// at deltaTime 0.02 moves 0.1 units per frame.
        /// </summary>
        private void UpdateMoveToPosition()
        {
            if (_moveToPositionFlag)
            {
                if (_playerObject.IsIncreaseSpeed == false)
                {
                    if (_isDiagonalMovements)
                    {
                        _defaultSpeed = _playerObject.Speed;
                        _playerObject.Speed = 1.42f * _playerObject.Speed;
                        _isDiagonalMovements = false;
                    }
                }
                else
                {
                    if (_isDiagonalMovements)
                    {
                        _isDiagonalMovements = false;
                    }
                }
                var realSpeed = _playerObject.Speed*100*Time.deltaTime;
                var from = new Vector3(_endPositionX, _endPositionY, _playerObject.FixedZPosition);
                _playerObject.transform.position = Vector3.MoveTowards(_playerObject.transform.position, from, realSpeed);

                // MoveTowards returns the target itself once it is within one step, so this
                // equality check fires on the arrival frame.
                if (CheckPositioning(_endPositionX, _endPositionY))
                {
                    // Coordinates change only on arrival, so the diagonal check for the next track
                    // hop compares that hop with this point.
                    _playerObject.Coordinates = new Point(_endPositionX, _endPositionY);
                    if (_movementCharacter == MovementCharacterEnum.OwnTrack)
                    {
                        FollowByOwnTrackIfPossible();
                    }
                    else
                    {
                        StopMove();
                    }
                }
            }
        }

        /// <summary>
        /// Float twin of UpdateMoveToPosition, boosting diagonals by exactly the square root of 2
        /// and ending with FollowByOwnTrackIfPossibleFloat or StopMoveFloat.
        /// </summary>
        private void UpdateMoveToPositionFloat()
        {
            if (_moveToPositionFlagFloat)
            {
                if (_playerObject.IsIncreaseSpeed == false)
                {
                    if (_isDiagonalMovements)
                    {
                        _defaultSpeed = _playerObject.Speed;
                        _playerObject.Speed = Mathf.Sqrt(2)*_playerObject.Speed;
                        _isDiagonalMovements = false;
                    }
                }
                else
                {
                    if (_isDiagonalMovements)
                    {
                        _isDiagonalMovements = false;
                    }
                }
                var realSpeed = _playerObject.Speed*100*Time.deltaTime;
                var from = new Vector3(_endPositionXFloat, _endPositionYFloat, _playerObject.FixedZPosition);
                _playerObject.transform.position = Vector3.MoveTowards(_playerObject.transform.position, from, realSpeed);
                if (CheckPositioning(_endPositionXFloat, _endPositionYFloat))
                {
                    _playerObject.CoordinatesFloat = new FloatPoint(_endPositionXFloat, _endPositionYFloat);
                    if (_movementCharacter == MovementCharacterEnum.OwnTrack)
                    {
                        FollowByOwnTrackIfPossibleFloat();
                    }
                    else
                    {
                        StopMoveFloat();
                    }
                }
            }
        }

        /// <summary>
        /// On each arrival this takes the point at the counter as the new target and advances the
        /// counter; once the counter equals the list's Count, the walk ends through StopMove. Speed
        /// is restored before the diagonal check, so a boost from the previous hop is dropped
        /// before a new one can apply. The move flag stays on, so the next frames keep moving
        /// toward the new target.
        /// </summary>
        private void FollowByOwnTrackIfPossible()
        {
            if (_ownTrackCounter < _playerObject.OwnTrackList.Count)
            {
                _callEventFlag = CharacterCallMoving.Internal;
                _playerObject.Speed = _defaultSpeed;
                var point = _playerObject.OwnTrackList[_ownTrackCounter];
                _endPositionX = point.X;
                _endPositionY = point.Y;
                CheckDiagonalCharacter(_endPositionX, _endPositionY);

            }
            if (_ownTrackCounter == _playerObject.OwnTrackList.Count)
            {
                _movementCharacter = MovementCharacterEnum.AutoSearchAtBottomMove;
                IsAtOwnTrackList = false;
                StopMove();
            }
            _ownTrackCounter++;
        }

        /// <summary>
        /// Float twin of FollowByOwnTrackIfPossible, reading OwnTrackListFloat and ending through
        /// StopMoveFloat.
        /// </summary>
        private void FollowByOwnTrackIfPossibleFloat()
        {
            if (_ownTrackCounter < _playerObject.OwnTrackListFloat.Count)
            {
                _callEventFlag = CharacterCallMoving.Internal;
                _playerObject.Speed = _defaultSpeed;
                var point = _playerObject.OwnTrackListFloat[_ownTrackCounter];
                _endPositionXFloat = point.X;
                _endPositionYFloat = point.Y;
                CheckDiagonalCharacter(_endPositionXFloat, _endPositionYFloat);
            }
            if (_ownTrackCounter == _playerObject.OwnTrackListFloat.Count)
            {
                _movementCharacter = MovementCharacterEnum.AutoSearchAtBottomMove;
                IsAtOwnTrackListFloat = false;
                StopMoveFloat();
            }
            _ownTrackCounter++;
        }

        /// <summary>
        /// Compares the whole position including FixedZPosition, so the z coordinate must match
        /// too.
        /// </summary>
        private bool CheckPositioning(int endX, int endY)
        {
            if (_playerObject.transform.position == new Vector3(endX, endY, _playerObject.FixedZPosition))
            {
                return true;
            }
            return false;
        }

        private bool CheckPositioning(float endX, float endY)
        {
            if (_playerObject.transform.position == new Vector3(endX, endY, _playerObject.FixedZPosition))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A step is diagonal only when both axes change: (2,3) to (3,4) is diagonal, (2,3) to
        /// (2,5) is not. This only sets the flag; the update methods and stops clear it.
        /// </summary>
        private void CheckDiagonalCharacter(int endX, int endY)
        {
            if (endX != _playerObject.CoordinateX && endY != _playerObject.CoordinateY)
            {
                _isDiagonalMovements = true;
            }
        }

        /// <summary>
        /// Treats an axis as changed only beyond 0.1, so from (1.0, 1.0) to (1.05, 2.0) counts as
        /// straight.
        /// </summary>
        private void CheckDiagonalCharacter(float endX, float endY)
        {
            if (Math.Abs(endX - _playerObject.CoordinateXFloat) > 0.1f && Math.Abs(endY - _playerObject.CoordinateYFloat) > 0.1f)
            {
                _isDiagonalMovements = true;
            }
        }

        /// <summary>
        /// Restores speed, resets the track counter and sets the call flag to External so the next
        /// outside move raises its start event again, then reports the end of the move.
        /// </summary>
        private void StopMove()
        {
            _callEventFlag = CharacterCallMoving.External;
            _moveToPositionFlag = false;
            _isDiagonalMovements = false;
            _playerObject.Speed = _defaultSpeed;
            IsAtMoving = false;
            _ownTrackCounter = 0;
            _playerObject.OnChanged(EventMessages.EventMoveToPositionEnd);
        }

        /// <summary>
        /// Mirror of StopMove for the float path, resetting the same shared counter and speed.
        /// </summary>
        private void StopMoveFloat()
        {
            _callEventFlag = CharacterCallMoving.External;
            _moveToPositionFlagFloat = false;
            _isDiagonalMovements = false;
            _playerObject.Speed = _defaultSpeed;
            IsAtMoving = false;
            _ownTrackCounter = 0;
            _playerObject.OnChanged(EventMessages.EventMoveToPositionEnd);
        }

        public ActionAreaGameObject PlayerObject
        {
            get { return _playerObject; }
            set { _playerObject = value; }
        }

        public List<Point> OwnTrackList
        {
            get { return _ownTrackList; }
            set { _ownTrackList = value; }
        }

        public Point StartPosition { get; set; }

        public List<FloatPoint> OwnTrackListFloat
        {
            get { return _ownTrackListFloat; }
            set { _ownTrackListFloat = value; }
        }

        public FloatPoint StartPositionFloat { get; set; }

        public Point TrackDestination { get; set; }
        #endregion

        #region Implementation of IPlayerObject

        /// <summary>
        /// Only raises flags; the shrinking happens in UpdateScaleDown on later frames.
        /// </summary>
        public void ScaleDown()
        {
            _flagScaleDown = true;
            IsAtScaleDown = true;
        }

        /// <summary>
        /// Shrinks the scale toward a tiny nonzero vector at Speed * 90 * deltaTime per frame; once
        /// x and y reach it, the flag drops and the player's own renderer is hidden.
        /// </summary>
        private void UpdateScaleDown()
        {
            if (_flagScaleDown)
            {
                var realSpeed = _playerObject.Speed*90*Time.deltaTime;
                var from = new Vector3(0.00001f, 0.00001f, 0.00001f);
                _playerObject.transform.localScale = Vector3.MoveTowards(_playerObject.transform.localScale, from, realSpeed);
                if (CheckScaleDown(from))
                {
                    _flagScaleDown = false;
                    IsAtScaleDown = false;
                    if (_playerObject.renderer != null)
                    {
                        _playerObject.renderer.enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the renderer back on right away, so the object is visible while it grows back.
        /// </summary>
        public void ScaleGrow()
        {
            _flagScaleGrow = true;
            IsAtScaleGrow = true;
            if (_playerObject.renderer != null)
            {
                _playerObject.renderer.enabled = true;
            }
        }

        /// <summary>
        /// Grows the scale toward the scale captured at construction and stops once x and y reach
        /// it.
        /// </summary>
        private void UpdateScaleGrow()
        {
            if (_flagScaleGrow)
            {
                var realSpeed = _playerObject.Speed*90*Time.deltaTime;
                var from = _defaultScale;
                _playerObject.transform.localScale = Vector3.MoveTowards(_playerObject.transform.localScale, from, realSpeed);
                if (CheckScaleGrow(from))
                {
                    _flagScaleGrow = false;
                    IsAtScaleGrow = false;
                }
            }
        }

        /// <summary>
        /// Only x and y are compared; z does not affect completion.
        /// </summary>
        private bool CheckScaleGrow(Vector3 targetScale)
        {
            if (_playerObject.transform.localScale.x >= targetScale.x)
            {
                if (_playerObject.transform.localScale.y >= targetScale.y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only x and y are compared, matching CheckScaleGrow.
        /// </summary>
        private bool CheckScaleDown(Vector3 targetScale)
        {
            if (_playerObject.transform.localScale.x <= targetScale.x)
            {
                if (_playerObject.transform.localScale.y <= targetScale.y)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Implementation of IReversable

        /// <summary>
        /// Set by both the integer and the float paths and cleared by either stop method.
        /// </summary>
        public bool IsAtMoving { get; private set; }

        #endregion

        #region Implementation of ITransparable

        public bool IsAtScaleDown { get; private set; }

        public bool IsAtScaleGrow { get; private set; }

        public bool IsAtTransparencyGrow { get; private set; }

        public bool IsAtOwnTrackList { get; private set; }

        public bool IsAtOwnTrackListFloat { get; private set; }

        #endregion

        /// <summary>
        /// Edits the player's OwnTrackList in place before starting. If its first point is where
        /// the player already stands, that point is dropped, and runs of equal neighbours are then
        /// collapsed. The first remaining point becomes the start. For example, standing at (0,0),
        /// the track [(0,0),(1,0),(1,0),(2,1)] becomes [(1,0),(2,1)] and starts at (1,0). An empty
        /// list, or one holding only the current position, starts nothing.
        /// </summary>
        public void MoveByOwnTrackList()
        {
            var tempTrack = _playerObject.OwnTrackList;
            if (tempTrack.Count == 0)
            {
                return;
            }
            var tempPos = new Point(tempTrack[0].X, tempTrack[0].Y);
            if (_playerObject.Coordinates == tempPos)
            {
                // Remove drops the first equal element, which here is index 0 because tempPos was
                // copied from it.
                tempTrack.Remove(tempPos);
            }

            if (_playerObject.OwnTrackList.Count != 0)
            {
                ApplyFilterToList();
                _validStartPosition = _playerObject.OwnTrackList[0];
                _flagMoveByOwnTrackList = true;
                IsAtOwnTrackList = true;
            }
        }

        /// <summary>
        /// Float twin of MoveByOwnTrackList, working on OwnTrackListFloat and CoordinatesFloat.
        /// </summary>
        public void MoveByOwnTrackListFloat()
        {
            var tempTrack = _playerObject.OwnTrackListFloat;
            if (tempTrack.Count == 0)
            {
                return;
            }
            var tempPos = new FloatPoint(tempTrack[0].X, tempTrack[0].Y);
            if (_playerObject.CoordinatesFloat == tempPos)
            {
                tempTrack.Remove(tempPos);
            }

            if (_playerObject.OwnTrackListFloat.Count != 0)
            {
                ApplyFilterToListFloat();
                _validStartPositionFloat = _playerObject.OwnTrackListFloat[0];
                _flagMoveByOwnTrackListFloat = true;
                IsAtOwnTrackListFloat = true;
            }
        }

        /// <summary>
        /// Walks backward so RemoveAt never shifts indices still to be visited. Only adjacent
        /// duplicates are removed: [A,A,B,A] becomes [A,B,A].
        /// </summary>
        private void ApplyFilterToList()
        {
            var count = _playerObject.OwnTrackList.Count;
            for (int i = count - 1; i > 0; i--)
            {
                if (_playerObject.OwnTrackList[i] == _playerObject.OwnTrackList[i - 1])
                {
                    _playerObject.OwnTrackList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward collapse of adjacent duplicates for the float track.
        /// </summary>
        private void ApplyFilterToListFloat()
        {
            var count = _playerObject.OwnTrackListFloat.Count;
            for (int i = count - 1; i > 0; i--)
            {
                if (_playerObject.OwnTrackListFloat[i] == _playerObject.OwnTrackListFloat[i - 1])
                {
                    _playerObject.OwnTrackListFloat.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Deferred start of a track walk: issues one OwnTrack move to the saved start point and
        /// clears the flag so it fires only once.
        /// </summary>
        private void UpdateMoveByOwnTrackList()
        {
            if (_flagMoveByOwnTrackList)
            {
                MoveToPosition(_validStartPosition, MovementCharacterEnum.OwnTrack);
                _flagMoveByOwnTrackList = false;
            }
        }

        /// <summary>
        /// Float twin of UpdateMoveByOwnTrackList.
        /// </summary>
        private void UpdateMoveByOwnTrackListFloat()
        {
            if (_flagMoveByOwnTrackListFloat)
            {
                MoveToPosition(_validStartPositionFloat, MovementCharacterEnum.OwnTrack);
                _flagMoveByOwnTrackListFloat = false;
            }
        }

        /// <summary>
        /// Outside code can change this during a move, which decides whether the next arrival
        /// continues the track or stops.
        /// </summary>
        public MovementCharacterEnum MovementCharacter
        {
            get { return _movementCharacter; }
            set { _movementCharacter = value; }
        }
    }
}
