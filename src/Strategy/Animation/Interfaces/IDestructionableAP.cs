/*
 * Gets and sets a destruction flag on a caller-supplied Animator.
 */
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    public interface IDestructionableAP
    {
        bool GetIsDestruction(Animator animator);

        void SetIsDestruction(Animator animator, bool value);
    }
}
