/*
 * Gets and sets a super-attack flag on whichever Animator the caller passes.
 */
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    public interface ISuperAttackableAP
    {
        bool GetIsSuperAttack(Animator animator);

        void SetIsSuperAttack(Animator animator, bool value);
    }
}
