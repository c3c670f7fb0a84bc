/*
 * Gets and sets a victory flag on the supplied Animator.
 */
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    public interface IVictorableAP
    {
        bool GetIsVictory(Animator animator);

        void SetIsVictory(Animator animator, bool value);
    }
}
