/*
 * Used where no walking animation exists: the walking flag always reads false and setting it
 * changes nothing.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    class NoWalkableAP : IWalkableAP
    {
        public bool GetIsWalking(Animator animator)
        {
            return false;
        }

        public void SetIsWalking(Animator animator, bool value)
        {
        }
    }
}
