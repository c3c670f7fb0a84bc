/*
 * Makes a player object appear once by moving it from a start point to an end point. Appear sets
 * the update mode and visibility, then takes the start point and speed from the context for the
 * player's role. It subscribes to the object's Changed event and starts the move. When the
 * move-end message arrives, the handler makes the object non-updatable, unsubscribes, and sets
 * IsAppeared so later Appear calls return at once.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Strategy.Animation.Interfaces;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    ///<summary>
    ///Management for movement section "Appearable" for GameObject (Player <-> NonPlayer) <-> (ActionAreaGameObject <- IActionAreaGameObject3d)
    ///</summary>
    internal class AppearableAP : IPlayerObject, IAppearableAP
    {
        private ActionAreaGameObject _playerObject;


        public AppearableAP(ActionAreaGameObject playerObject)
        {
            _playerObject = playerObject;
        }


        public void Appear()
        {
            if (_playerObject == null)
            {
                throw new UnityEngine.UnityException(ErrorMessages.ErrorNullActionAreaGameObject);
            }

            // IsAppeared is set only by the handler below, so it stays false until the move has
            // ended.
            if (_playerObject.IsAppeared)
            {   //Player was already appeared
                return;
            }
            
            _playerObject.UpdateMode = UpdateModeEnum.ObjectStorage;
            _playerObject.IsVisible = true;

            var animatedPlayerAppearingContext = Shared.Helper.GetAnimatedPlayerAppearingContext(_playerObject.PlayerRole);

            _playerObject.CoordinatesFloat = animatedPlayerAppearingContext.StartPoint;
            _playerObject.Speed = animatedPlayerAppearingContext.Speed;
            _playerObject.IsWithFallEffect = true;
            // The handler is attached before the move starts, so a move-end message raised during
            // MoveToPosition is still received.
            _playerObject.Changed += CallBackMoveToPositionEnd;
            _playerObject.MoveToPosition(animatedPlayerAppearingContext.EndPoint);
        }

        private void CallBackMoveToPositionEnd(object sender, Shared.EventArgsSimple e)
        {
            // Other messages on Changed are ignored, and the subscription stays until the move-end
            // message arrives.
            if (e.Info == EventMessages.EventMoveToPositionEnd)
            {
                _playerObject.UpdateMode = UpdateModeEnum.NonUpdatable;
                _playerObject.Changed -= CallBackMoveToPositionEnd;
                _playerObject.IsAppeared = true;
            }
        }

        public ActionAreaGameObject PlayerObject
        {
            get { return _playerObject; }
            set { _playerObject = value; }
        }
    }
}
