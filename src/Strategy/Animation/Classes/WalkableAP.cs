/*
 * Maps the walking flag onto the Animator's boolean parameter IsWalking, so reads and writes go
 * straight to the animator's own state.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class WalkableAP : IWalkableAP
    {
        public bool GetIsWalking(Animator animator)
        {
            return animator.GetBool("IsWalking");
        }

        public void SetIsWalking(Animator animator, bool value)
        {
            animator.SetBool("IsWalking", value);
        }
    }
}
