/*
 * Chooses the explosion effect type shown when a player or puzzle enemy is destroyed, based on the
 * player's role, and throws a UnityException for roles it cannot map.
 */
using Assets.Scripts.Data;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Animation {
    public static partial class AnimationEffects {
        public static ObjectTypeEnum GetRandomPlayerDestructionExplosionType(PlayerRoleEnum playerRole) {
            // Enemy roles are checked first, so a role that also counts as a main role gets an
            // enemy effect.
            if (Helper.IsEnemyType(playerRole)) {
                return RandomProvider.GetRandomInArray(Helper.GetEnemyDisappearingEffects());
            } else if (Helper.IsMainRoleType(playerRole)) {
                return RandomProvider.GetRandomInArray(Helper.GetHeroDisappearingEffects());
            }
            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }

        public static ObjectTypeEnum GetPuzzleEnemyDestructionExplosionType(PlayerRoleEnum playerRole) {
            // Only enemy roles are accepted here; any other role throws.
            if (Helper.IsEnemyType(playerRole)) {
                return GetPuzzleEnemyDestructionExplosion(playerRole);
            }
            throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
        }
    }
}
