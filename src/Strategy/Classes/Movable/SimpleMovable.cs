/*
 * Moves a puzzle object by setting its grid or float coordinates directly, with no animation, and
 * can also place the configuration's custom component at the same spot. Every state query reports
 * false. The scale, transparency, update and track-list methods do nothing, and the track lists
 * and positions are only stored for callers to read back.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;
using Assets.Scripts.Strategy.Interfaces;
using System.Collections.Generic;

namespace Assets.Scripts.Strategy.Classes.Movable
{
    public class SimpleMovable<T> : IPlayerObject, IMovable
        where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;
        /// <summary>
        /// When true, every MoveToPosition overload also sets the coordinates of the
        /// configuration's ComponentCustom.
        /// </summary>
        private readonly bool _isWithComponent;
        /// <summary>
        /// Starts as the configuration's main component and can be replaced through PuzzleObject;
        /// every move is applied to whatever object it holds at that time.
        /// </summary>
        private PuzzleGameObject _puzzleObject;
        private MovementCharacterEnum _movementCharacter;
        private List<Point> _ownTrackList = new List<Point>();
        private List<FloatPoint> _ownTrackListFloat = new List<FloatPoint>();

        public SimpleMovable(IStrategyConfiguration<T> configuration,
                             bool isWithComponent = false)
        {
            _configuration = configuration;
            _isWithComponent = isWithComponent;
            _puzzleObject = configuration.ComponentMain;
        }

        public bool IsAtTransparencyGrow => false;

        public bool IsAtOwnTrackList => false;

        public bool IsAtOwnTrackListFloat => false;

        public PuzzleGameObject PuzzleObject
        {
            get => _puzzleObject;
            set => _puzzleObject = value;
        }

        public ActionAreaGameObject PlayerObject { get; set; }

        public List<Point> OwnTrackList
        {
            get => _ownTrackList;
            set => _ownTrackList = value;
        }

        public Point StartPosition { get; set; }

        public List<FloatPoint> OwnTrackListFloat
        {
            get => _ownTrackListFloat;
            set => _ownTrackListFloat = value;
        }

        public FloatPoint StartPositionFloat { get; set; }

        public Point TrackDestination { get; set; }

        public void ScaleDown()
        {
        }

        public void ScaleGrow()
        {
        }

        public void TransparencyGrow()
        {
        }

        public void CustomUpdate()
        {
        }

        /// <summary>
        /// Moves finish inside the call, so no movement is ever reported as in progress.
        /// </summary>
        public bool IsAtMoving => false;

        public bool IsAtScaleDown => false;

        public bool IsAtScaleGrow => false;

        public MovementCharacterEnum MovementCharacter
        {
            get => _movementCharacter;
            set => _movementCharacter = value;
        }

        /// <summary>
        /// The movement character is ignored. The custom component, if enabled, is placed first,
        /// then the main object.
        /// </summary>
        public void MoveToPosition(Point point, MovementCharacterEnum movementCharacter)
        { 
            if (_isWithComponent)
            {
                var puzzleComponent = _configuration.ComponentCustom;
                puzzleComponent.Coordinates = point;
            }

            _puzzleObject.Coordinates = point;
        }

        public void MoveToPosition(int coordinateX, int coordinateY)
        {
            var point = new Point(coordinateX, coordinateY);
            MoveToPosition(point, MovementCharacterEnum.Undefined);
        }

        /// <summary>
        /// Both float overloads behave the same; this one ignores its movement character.
        /// </summary>
        public void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter)
        {
            SetAddedComponentPosition(point);
            _puzzleObject.CoordinatesFloat = point;
        }

        private void SetAddedComponentPosition(FloatPoint point)
        {
            if (_isWithComponent)
            {
                var puzzleComponent = _configuration.ComponentCustom;
                puzzleComponent.CoordinatesFloat = point;
            }
        }

        public void MoveToPosition(FloatPoint point)
        {
            SetAddedComponentPosition(point);
            _puzzleObject.CoordinatesFloat = point;
        }

        public void MoveByOwnTrackList()
        {
        }

        public void MoveByOwnTrackListFloat()
        {
        }
    }
}
