/*
 * Null implementation of the super damage flag: reads always return false and writes never touch
 * the given animator.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class NoSuperDamagableAP : ISuperDamagableAP
    {
        public bool GetIsSuperDamage(Animator animator)
        {
            return false;
        }

        public void SetIsSuperDamage(Animator animator, bool value)
        {
        }
    }
}
