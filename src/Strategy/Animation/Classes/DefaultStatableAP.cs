/*
 * Resets a player object's animation flags to their idle values. The constructor requires a
 * non-null object. SetDefaultState clears all seven action flags: attack, damage, destruction,
 * super attack, super damage, victory and walking.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Strategy.Animation.Interfaces;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    ///<summary>
    ///Management for section "Default state" for GameObject (Player <-> NonPlayer) <-> (ActionAreaGameObject <- IActionAreaGameObject3d)
    ///</summary>
    public class DefaultStatableAP : IPlayerObject, IDefaultAP
    {
        private ActionAreaGameObject _playerObject;


        public DefaultStatableAP(ActionAreaGameObject playerObject)
        {
            if (playerObject == null)
            {
                throw new UnityException(Shared.ErrorMessages.ErrorNullActionAreaGameObject);
            }
            _playerObject = playerObject;
        }


        public ActionAreaGameObject PlayerObject
        {
            get { return _playerObject; }
            // Unlike the constructor, the setter accepts any value, including null.
            set { _playerObject = value; }
        }

        /// <summary>
        /// Every flag is set to false in turn, so afterwards none of these actions is active.
        /// </summary>
        public void SetDefaultState()
        {
            _playerObject.IsAttack = false;
            _playerObject.IsDamage = false;
            _playerObject.IsDestruction = false;
            _playerObject.IsSuperAttack = false;
            _playerObject.IsSuperDamage = false;
            _playerObject.IsVictory = false;
            _playerObject.IsWalking = false;
        }
    }
}
