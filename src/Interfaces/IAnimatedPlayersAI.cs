/*
 * Drives the animated player objects for the main and enemy roles: lookup by role, getting and
 * setting the active role, initialisation, existence and destruction checks, and scenario
 * playback. PlayInPreUpdate takes an attack type, a filtering set and enemy points and returns an
 * AnimationScenario through an out parameter. PlayScenarioByExternal accepts a scenario of that
 * type.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;

namespace Assets.Scripts.Interfaces
{
    public interface IAnimatedPlayersAI
    {
        event EventHandler<EventArgsGeneric<object>> AnimationAIEvent;
        ActionAreaGameObject GetBasePlayerObjectByRole(PlayerRoleEnum playerRole);

        void PlayInPreUpdate(AttackTypeEnum attackType,
         FilteringSet filteringSet,
         List<Point> enemiesPointsInTrack,
         out AnimationScenario scenario);

        void PlayScenarioByExternal(AnimationScenario scenario);

        /// <summary>
        /// Unlike GetBasePlayerObjectByRole, it returns the player object through an out parameter.
        /// </summary>
        void ApplyBasePlayerObjectForRole(PlayerRoleEnum playerRole, out ActionAreaGameObject playerObject);

        ActionAreaGameObject GetEnemyObject();
        ActionAreaGameObject GetMainRoleObject();

        void SetActiveMainRole(PlayerRoleEnum mainRole);

        void SetActiveEnemyRole(PlayerRoleEnum enemyRole);
        PlayerRoleEnum GetActiveMainRole();
        PlayerRoleEnum GetActiveEnemyRole();

        void InitMainRole(List<EquipmentIdentifierStruct> equipmentIdentifierStructs);

        void InitEnemyRole();

        bool IsEnemyExists();
        bool IsMainRoleExists();
        IScenarios Scenarios { get; }
        bool IsEnemyAtDestruction { get; }
        bool IsMainRoleAtDestruction { get; }

        bool IsFreeFromKeyScenariosExecution { get; }

        List<EquipmentIdentifierStruct> LastEquipmentsList { get; }
    
        void RecyclePlayerRole(PlayerRoleEnum playerRole);
    }
}
