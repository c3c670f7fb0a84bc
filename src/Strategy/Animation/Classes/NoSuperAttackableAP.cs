/*
 * Null-object super-attack parameter access: reads give false and writes are dropped.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class NoSuperAttackableAP : ISuperAttackableAP
    {
        public bool GetIsSuperAttack(Animator animator)
        {
            return false;
        }

        /// <summary>
        /// The value is discarded, so a later get still returns false.
        /// </summary>
        public void SetIsSuperAttack(Animator animator, bool value)
        {
        }
    }
}
