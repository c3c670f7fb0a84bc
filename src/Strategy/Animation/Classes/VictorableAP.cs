/*
 * Maps the victory flag onto the Animator's boolean parameter IsVictory, so reads and writes go
 * straight to the animator's own state.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class VictorableAP : IVictorableAP
    {
        public bool GetIsVictory(Animator animator)
        {
            return animator.GetBool("IsVictory"); 
        }

        public void SetIsVictory(Animator animator, bool value)
        {
            animator.SetBool("IsVictory", value);
        }
    }
}
