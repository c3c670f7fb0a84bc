/*
 * Second part of AnimationEffects: the explosion shown when an enemy piece on the board is destroyed.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation {
    public static partial class AnimationEffects {
        /// <summary>
        /// Board enemies die with the green ground skull, the effect the board uses for enemies.
        /// </summary>
        private static ObjectTypeEnum GetPuzzleEnemyDestructionExplosion(PlayerRoleEnum playerRole) {
            return ObjectTypeEnum.CFXM2_EnemyDeathSkull_Ground_Green;
        }
    }
}
