/*
 * Second part of AnimatedPlayersAI: recycling of the active enemy, the counterpart of RecycleHero.
 */
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Animation
{
    public partial class AnimatedPlayersAI
    {
        /// <summary>
        /// Throws unless the queue is empty, then plays the enemy destruction scenario; when it
        /// stops, ProcessDestructionOfHeroes removes the enemy.
        /// </summary>
        private void RecycleEnemy()
        {
            if (!_scenariosQueue.IsEmpty)
            {
                throw new UnityException(ErrorMessages.ErrorNoEmptyScenariosQueue);
            }

            _scenarios.PlayScenario(AnimationScenario.MainRoleObjectAttackEnemyDestruction);
        }
    }
}
