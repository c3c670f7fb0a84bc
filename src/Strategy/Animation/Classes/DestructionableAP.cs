/*
 * Reads and writes the Animator bool "IsDestruction" for an object and holds no state. The caller
 * supplies the Animator on every get and set.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    /// <summary>
    /// Управление секцией "Destructionable" для GameObject
    /// </summary>
    public class DestructionableAP: IDestructionableAP
    {
        public DestructionableAP()
        {
        }

        public bool GetIsDestruction(Animator animator)
        {
            return animator.GetBool("IsDestruction");
        }

        public void SetIsDestruction(Animator animator, bool value)
        {
            animator.SetBool("IsDestruction", value);
        }
    }
}
