/*
 * Null implementation of the damage animation flag: reads always report false and writes leave the
 * animator untouched.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class NoDamagableAP : IDamagableAP
    {
        public bool GetIsDamage(Animator animator)
        {
            return false;
        }

        public void SetIsDamage(Animator animator, bool value)
        {
        }
    }
}
