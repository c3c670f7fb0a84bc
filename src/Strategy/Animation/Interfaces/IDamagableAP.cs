using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    /// <summary>
    /// Обьект может получать урон
    /// </summary>
    public interface IDamagableAP
    {
        bool GetIsDamage(Animator animator);

        void SetIsDamage(Animator animator, bool value);
    }
}
