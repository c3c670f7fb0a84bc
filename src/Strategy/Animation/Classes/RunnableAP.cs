/*
 * Maps the running flag onto the Animator's boolean parameter IsRunning, so reads and writes go
 * straight to the animator's own state.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class RunnableAP : IRunnableAP
    {
        public bool GetIsRunning(Animator animator)
        {
            return animator.GetBool("IsRunning");
        }

        public void SetIsRunning(Animator animator, bool value)
        {
            animator.SetBool("IsRunning", value);
        }
    }
}
