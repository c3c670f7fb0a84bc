/*
 * Read-only gameplay configuration of one level. It holds probability tables for adding new
 * objects and filling the grid, the objectives pack, the unit stats provider, the experience and
 * money calculators, star score thresholds, external options and the tutorials to show.
 * LevelGamePlayNotification carries level notifications to subscribers, and NotificationMode is
 * the only settable member.
 */
using System;
using System.Collections.ObjectModel;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI;
using Assets.Scripts.Shared;
using Assets.Scripts.Levels.LevelGamePlayConfig.Classes;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
    public interface ILevelGamePlayInfo<T, U>
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
    {
        event EventHandler<EventArgsGeneric<Object>> LevelGamePlayNotification;
        
        ProbabilitiesDictionary ProbabilitiesAddNewObjectsIfEnemy { get; }// "врагиЕсть"? - если есть враги на игровой плоскости
        ProbabilitiesDictionary ProbabilitiesAddNewObjectsNoEnemies { get; }// "врагиНетu"?
        /// <summary>
        /// General table for adding new objects, alongside the two enemy-dependent tables above;
        /// ProbabilitiesFillGrid is kept separately for filling the grid.
        /// </summary>
        ProbabilitiesDictionary ProbabilitiesAddNewObjects { get; }
        ProbabilitiesDictionary ProbabilitiesFillGrid { get; }
        bool RaiseSpecialEvent(String eventMessages, object someObject);
        ObjectiveNotificationEnum NotificationMode { get; set; }
        bool IsExternalFillGrid { get; }// Кто заполняет игровую площку
        IGameUnitSpecsProvider GameUnitSpecsProvider { get; }
        ILevelObjectivePack<T,U> ObjectivesPack { get; }
        IExpForGameLevelCalculator EnemyExpCalculator { get; }
        IMoneyForGameLevelCalculator MoneyForGameLevelCalculator { get; }
        ScoreRequiredForStars ScoreRequiredForStars { get; }
        LevelGamePlayInfoExternalOptions Options { get; }
        ReadOnlyCollection<UIElementTypeEnum> Tutorials { get; }
    }
}
