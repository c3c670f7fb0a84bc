/*
 * Used where no running animation exists: the running flag always reads as false and setting it
 * changes nothing.
 */
using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    class NoRunnableAP : IRunnableAP
    {
        public bool GetIsRunning(Animator animator)
        {
            return false;
        }

        public void SetIsRunning(Animator animator, bool value)
        {
        }
    }
}
