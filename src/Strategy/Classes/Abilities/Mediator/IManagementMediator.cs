/*
 * Mediator contract: register IAbilities clients, remove them by Guid, route generic attacks
 * tagged with AttackTypeEnum, swap Filtering and UnitSpecsProvider, and Clear everything.
 */
using System;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public interface IManagementMediator
    {
        void RegisterClient(IAbilities configurationObject);

        void Attack<T>(T attackSource, AttackTypeEnum attackType);

        void RemoveClient(Guid id);

        FilteringSet Filtering { get; set; }

        IGameUnitSpecsProvider UnitSpecsProvider { get; set; }

        void Clear();
    }
}
