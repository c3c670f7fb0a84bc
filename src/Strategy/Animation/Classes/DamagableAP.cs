/*
 * Reads and writes the Animator bool "IsDamage" for an object, keeping no state. The Animator is
 * supplied by the caller on each call.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    /// <summary>
    /// Управление секцией "Damagable" для GameObject
    /// </summary>
    public class DamagableAP: IDamagableAP
    {
        public DamagableAP()
        {
        }

        public bool GetIsDamage(Animator animator)
        {
            return animator.GetBool("IsDamage");
        }

        public void SetIsDamage(Animator animator, bool value)
        {
            animator.SetBool("IsDamage", value);
        }
    }
}
