/*
 * Supplies battle visual effects as command packs for each player role. Appear binds effects to an
 * animated player object, the getters build appearing and destruction packs, and EffectEvent
 * reports effect activity.
 */
using System;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface IEffectCollectorBox
    {
        event EventHandler<EventArgsGeneric<object>> EffectEvent;
        void Appear(ActionAreaGameObject animatedPlayerObject);
        IFlashCommand GetAppearingEffectsCommandPack(PlayerRoleEnum playerRole, bool isRandom = false);
        IFlashCommand GetEffect_1();
        IFlashCommand GetDestructionEffectsCommandPack(PlayerRoleEnum playerRole);
    }
}//namespace
