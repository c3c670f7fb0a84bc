using Assets.Scripts.Strategy.Animation.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    /// <summary>
    /// Управление секцией "Attackable" для NPC GameObject
    /// (Null object pattern)
    /// </summary>
    internal class NoAttackableAP : IAttackableAP
    {
        public NoAttackableAP()
        {
        }

        public bool GetIsAttack(Animator animator)
        {
            return false;
        }

        public void SetIsAttack(Animator animator, bool value)
        {            
        }
    }
}
