/*
 * Maps the super attack flag onto the Animator's boolean parameter IsSuperAttack; both get and set
 * act directly on the given animator.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class SuperAttackableAP : ISuperAttackableAP
    {
        public bool GetIsSuperAttack(Animator animator)
        {
            return animator.GetBool("IsSuperAttack");
        }

        public void SetIsSuperAttack(Animator animator, bool value)
        {
            animator.SetBool("IsSuperAttack",value);
        }
    }
}
