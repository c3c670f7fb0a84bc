/*
 * A life manager that holds a character's abilities and a mediator, carries its own Guid identity,
 * and broadcasts string-tagged changes through Changed. Listeners filter on the Info string and
 * read SomeObject as the payload.
 */
using System;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Configuration.Classes
{
    public class StrategyConfigurationLifeManagement : IManagementLife, IUniqueID
    {
        private readonly IManagementMediator _mediator;
        private readonly Guid _uniqueID;

        public StrategyConfigurationLifeManagement(IAbilities abilities, IManagementMediator mediator)
        {
            _mediator = mediator;
            Abilities = abilities;
            // A fresh Guid for each instance gives every manager a distinct ID that never changes.
            _uniqueID = Guid.NewGuid();
        }

        public event EventHandler<EventArgsGeneric<Object>> Changed;

        public Guid ID
        {
            get { return _uniqueID; }
        }

        public IAbilities Abilities { get; set; }
        public IManagementMediator Mediator
        {
            get { return _mediator; }
        }

        public void OnChanged(string eventInfo, object someObject)
        {
            // Copying the delegate first means an unsubscribe between the null test and the call
            // cannot null it; with no subscribers, nothing is raised.
            var handler = Changed;
            if (handler != null)
            {
                EventArgsGeneric<object> e = new EventArgsGeneric<object>() { Info = eventInfo, SomeObject = someObject };
                handler(this, e);
            }
        }
    }
}
