/*
 * Null-object version of the destruction parameter access, so callers need no Animator checks.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    public class NoDestructionableAP : IDestructionableAP
    {
        public bool GetIsDestruction(Animator animator)
        {
            // The animator is never dereferenced, so null is accepted.
            return false;
        }

        public void SetIsDestruction(Animator animator, bool value)
        {
        } 
    }
}
