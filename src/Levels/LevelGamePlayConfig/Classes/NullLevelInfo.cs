/*
 * Stands in for level game-play settings when there is no real level data. Every query answers
 * with null, false, zero or a freshly built default, and this code never raises the notification
 * event. Callers must therefore handle these empty answers, such as null tutorials, unit specs and
 * calculators.
 */
using System;
using System.Collections.ObjectModel;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Classes
{
  public class NullLevelInfo<T, U> : ILevelGamePlayInfo<T, U>
    where T : PuzzleGameObject
    where U : ActionAreaGameObject
  {
    #region ILevelGamePlayInfo

    public event EventHandler<EventArgsGeneric<object>> LevelGamePlayNotification;

    ReadOnlyCollection<UIElementTypeEnum> ILevelGamePlayInfo<T, U>.Tutorials
    {
      get { return null; }
    }

    /// <summary>
    /// The setter is private and nothing here assigns it, so this stays null.
    /// </summary>
    public ILevelObjectivePack<T, U> ObjectivesPack { get; private set; }
    
    /// <summary>
    /// These values are stored when set, but this class never reads them.
    /// </summary>
    public ProbabilitiesDictionary ProbabilitiesAddNewObjectsIfEnemy { get; set; }
    public ProbabilitiesDictionary ProbabilitiesAddNewObjectsNoEnemies { get; set; }
    public ProbabilitiesDictionary ProbabilitiesAddNewObjects { get; set; }
    public ProbabilitiesDictionary ProbabilitiesFillGrid { get; private set; }

    /// <summary>
    /// Reports that no special event was handled, whatever the message is.
    /// </summary>
    public bool RaiseSpecialEvent(string eventMessages, object someObject)
    {
      return false;
    }

    public ObjectiveNotificationEnum NotificationMode { get; set; }

    public bool IsExternalFillGrid
    {
      get { return false; }
    }

    public IGameUnitSpecsProvider GameUnitSpecsProvider
    {
      get { return null; }
    }

    public IExpForGameLevelCalculator EnemyExpCalculator { get { return null; } }
    

    public IMoneyForGameLevelCalculator MoneyForGameLevelCalculator { get { return null; } }

    public IGameUnitSpec GetGameUnitSpec(GameUnitStruct enemyType)
    {
      return null;
    }

    #endregion

    public int GetExpOnLevelFinished(LevelResultsForExpCalcStruct data)
    {
      return 0;
    }

    /// <summary>
    /// A new default struct has every threshold at zero, so GetStars gives 3 stars to any score of
    /// 0 or more.
    /// </summary>
    public ScoreRequiredForStars ScoreRequiredForStars
    {
      get { return new ScoreRequiredForStars(); }
    }

    public LevelGamePlayInfoExternalOptions Options
    {
      get { return new LevelGamePlayInfoExternalOptions(); }
    }


    public int MaxEnemiesPerLevel
    {
      get { return 0; }
    }
  }
}
