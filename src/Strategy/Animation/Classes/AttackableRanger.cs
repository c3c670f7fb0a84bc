/*
 * Reads and writes the attack flag of a ranger's Animator, choosing the parameter by the weapon in
 * the ArmWeapon slot. A Rifle uses "IsAttackByRifle", a Bow uses "IsAttackByBow", and any other
 * gear type throws. The weapon is looked up on every call from the configuration's player object.
 * The constructor rejects a null configuration and any role other than MainRoleRanger.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    /// <summary>
    /// Управление секцией "Attackable" для Ranger-а
    /// </summary>
    public class AttackableRanger : IAttackableAP
    {
        private readonly IStrategyConfigurationForPlayer<ActionAreaGameObject> _configuration;
        private PlayerRoleEnum _playerRole;


        public AttackableRanger(IStrategyConfigurationForPlayer<ActionAreaGameObject> configuration)
        {
            // The configuration is checked before PlayerRole is read, so a null value throws this
            // error and not a null reference error.
            if (configuration == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullManagementStrategy);
            }

            _configuration = configuration;

            if (configuration.PlayerRole != PlayerRoleEnum.MainRoleRanger)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }

            _playerRole = configuration.PlayerRole;
        }

        public bool GetIsAttack(Animator animator)
        {
            var gearType = GetArmWeaponEquipmentIdentifier().GearType;

            if (gearType == GearTypeEnum.Rifle)
            {
                return animator.GetBool("IsAttackByRifle");
            }

            if (gearType == GearTypeEnum.Bow)
            {
                return animator.GetBool("IsAttackByBow");
            }

            // This is reached for any gear type other than Rifle or Bow.
            throw new UnityException(ErrorMessages.ErrorNoValidGearType);
        }

        private EquipmentIdentifierStruct GetArmWeaponEquipmentIdentifier()
        {
            var playerObject = _configuration.PlayerObject;
            if (playerObject == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);
            }

            var equipmentIdentifiers = playerObject.EquipmentIdentifiers;

            // Find returns the first equipment entry in the ArmWeapon slot, or the element type's
            // default value when there is none.
            var arm = equipmentIdentifiers.Find(o => o.GearSlotType == GearSlotTypeEnum.ArmWeapon);

            return arm;
        }

        /// <summary>
        /// The same gear check as GetIsAttack, so the setter and getter always use the same
        /// parameter.
        /// </summary>
        public void SetIsAttack(Animator animator, bool value)
        {
            var gearType = GetArmWeaponEquipmentIdentifier().GearType;

            if (gearType == GearTypeEnum.Rifle)
            {
                animator.SetBool("IsAttackByRifle", value);
                return;
            }
            if (gearType == GearTypeEnum.Bow)
            {
                animator.SetBool("IsAttackByBow", value);
                return;
            }
            throw new UnityException(ErrorMessages.ErrorNoValidGearType);
        }
    }
}
