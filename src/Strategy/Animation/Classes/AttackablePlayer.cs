/*
 * Reads and writes the Animator bool "IsAttack" for the player and keeps no state of its own. The
 * Animator is passed in on every call.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    /// <summary>
    /// Управление секцией "Attackable" для Player GameObject
    /// </summary>
    public class AttackablePlayer : IAttackableAP
    {  
        public AttackablePlayer()
        {
        }

        public bool GetIsAttack(Animator animator)
        {
            return animator.GetBool("IsAttack");
        }

        public void SetIsAttack(Animator animator, bool value)
        {
            animator.SetBool("IsAttack", value);
        }
    }
}
