using UnityEngine;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    /// <summary>
    /// Обьект который может бежать
    /// </summary>
    public interface IRunnableAP
    {
        bool GetIsRunning(Animator animator);

        void SetIsRunning(Animator animator, bool value);
    }
}
