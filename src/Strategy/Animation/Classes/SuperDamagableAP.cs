/*
 * Maps the super damage flag onto the Animator's boolean parameter IsSuperDamage; both get and set
 * act directly on the given animator.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class SuperDamagableAP : ISuperDamagableAP
    {
        public bool GetIsSuperDamage(Animator animator)
        {
            return animator.GetBool("IsSuperDamage");
        }

        public void SetIsSuperDamage(Animator animator, bool value)
        {
            animator.SetBool("IsSuperDamage", value);
        }
    }
}
