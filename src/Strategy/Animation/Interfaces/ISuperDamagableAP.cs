using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    /// <summary>
    /// Обьект может получать урон
    /// </summary>
    public interface ISuperDamagableAP
    {
        bool GetIsSuperDamage(Animator animator);

        void SetIsSuperDamage(Animator animator, bool value);
    }
}
