/*
 * Contract for an object with a unique id that holds settable abilities and a management mediator,
 * exposing a Changed event alongside an OnChanged method.
 */
using System;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Configuration.Animations
{
    public interface IManagementLife : IUniqueID
    {
        /// <summary>
        /// Object resolves to System.Object through using System, so any payload can be wrapped.
        /// </summary>
        event EventHandler<EventArgsGeneric<Object>> Changed;
        
        /// <summary>
        /// Свойство для постановки способностей
        /// </summary>
        IAbilities Abilities { get; set; }

        IManagementMediator Mediator { get; }

        void OnChanged(string eventInfo, object someObject);
    }
}
