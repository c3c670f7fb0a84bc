/*
 * Plays animation scenarios and exposes the scenario running, whether playback is in progress, and
 * the effect collector and background scroller it uses. GetActionScenario returns a scenario as an
 * action over two player roles instead of playing it. AnimationScenarioEvent reports scenario
 * activity to subscribers.
 */
using System;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Navigation;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    /// <summary>
    /// Список сценариев, воплощений концепции SceneScenarios
    /// </summary>
    public interface IScenarios
    {
        event EventHandler<EventArgsGeneric<object>> AnimationScenarioEvent;

        void PlayScenario(AnimationScenario scenario);

        IEffectCollectorBox EffectCollector { get; }

        Action<PlayerRoleEnum,PlayerRoleEnum> GetActionScenario(AnimationScenario scenario);

        bool IsAtExecution { get; }

        AnimationScenario CurrentScenario { get; }

        void StopMainRoleWalkingScenario();

        IBackScroller BackScroller { get; }

    }
}//namespace
