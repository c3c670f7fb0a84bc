/*
 * Reads and writes an attack flag on the Animator the caller passes in.
 */
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    public interface IAttackableAP
    {
        bool GetIsAttack(Animator animator);

        void SetIsAttack(Animator animator, bool value);
    }
}
