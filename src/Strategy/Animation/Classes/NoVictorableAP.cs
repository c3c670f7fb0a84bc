/*
 * Null-object victory parameter access that never touches the Animator.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class NoVictorableAP : IVictorableAP
    {
        public bool GetIsVictory(Animator animator)
        {
            // Constant false, whatever was set before or whichever animator is passed.
            return false;
        }

        public void SetIsVictory(Animator animator, bool value)
        {
        }
    }
}
