/*
 * Movement contract for player objects: three MoveToPosition overloads take grid points, raw
 * coordinates or float points, own-track walks have integer and float variants, and flags report
 * moving, scaling, transparency and track phases.
 */
using System.Collections.Generic;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;

namespace Assets.Scripts.Strategy.Interfaces
{
    public interface IMovable : IPlayerObject
    {
        void MoveToPosition(Point point, MovementCharacterEnum movementCharacter);

        void MoveToPosition(int coordinateX, int coordinateY);

        void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter);

        MovementCharacterEnum MovementCharacter { get; set; }

        void MoveByOwnTrackList();

        void MoveByOwnTrackListFloat();

        void CustomUpdate();

        bool IsAtMoving { get; }

        bool IsAtScaleDown { get; }

        bool IsAtScaleGrow { get; }

        bool IsAtTransparencyGrow { get; }

        bool IsAtOwnTrackList { get; }

        bool IsAtOwnTrackListFloat { get; }
        /// <summary>
        /// PuzzleObject is settable alongside the inherited PlayerObject, so an implementer carries
        /// both a puzzle reference and an action-area reference.
        /// </summary>
        PuzzleGameObject PuzzleObject { get; set; }
        //У обьекта который находится под управлением контролера есть ауттрек по которомму он двигался.
        List<Point> OwnTrackList { get; set; }

        Point StartPosition { get; set; }

        List<FloatPoint> OwnTrackListFloat { get; set; }

        FloatPoint StartPositionFloat { get; set; }

        Point TrackDestination { get; set; }

        /// <summary>
        /// Each of the three effect calls below has a matching IsAt state flag above.
        /// </summary>
        void ScaleDown();

        void ScaleGrow();

        void TransparencyGrow();
        
    }
}
