/*
 * Gets and sets a walking flag on the supplied Animator.
 */
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    public interface IWalkableAP
    {
        bool GetIsWalking(Animator animator);

        void SetIsWalking(Animator animator, bool value);
    }
}
