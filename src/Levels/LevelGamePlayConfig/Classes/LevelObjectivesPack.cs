/*
 * Groups single objectives under one move or other limitation, and reports a win or a loss through
 * one event. Objectives are added first, and the first one added becomes the primary objective.
 * Setting the scorer, which can happen only once, hands it to each stored objective and registers
 * each objective type with it. Later checks ask every objective whether it is achieved and ask the
 * scorer whether the limitation is exceeded, and they raise the event only when asked to notify.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Classes
{
  public class LevelObjectivesPack<T, U> : ILevelObjective<T, U>, ILevelObjectivePack<T, U>
    where T : PuzzleGameObject
    where U : ActionAreaGameObject
  {
    /// <summary>
    /// Kept in insertion order, so index 0 is always the primary objective.
    /// </summary>
    private List<ISingleLevelObjective<T, U>> _objectiveStorage;
    private IScorer<T, U> _scorer;
    private LevelObjectiveLimitation _restriction;
    private ISingleLevelObjective<T, U> _primaryObjective;
    /// <summary>
    /// Set true by a notifying success check and false by a notifying loss check, and false until
    /// either happens.
    /// </summary>
    private bool _isWin;

    #region ILevelObjective

    public event EventHandler<EventArgsGeneric<object>> LevelObjectivesAchieved;

    /// <summary>
    /// Stops at the first unmet objective. With an empty list the loop is skipped, so it reports
    /// success and logs the Undefined type. Only when notifying does it record the win and raise
    /// the event.
    /// </summary>
    public bool IsPackObjectivesAchieved(bool isWithNotification)
    {
      var objectivesType = LevelPrimaryObjectiveEnum.Undefined;

      foreach (var objective in _objectiveStorage)
      {
        if (!objective.IsObjectiveAchieved()) return false;
        objectivesType = objective.PrimaryObjectiveType;
      }

      if (isWithNotification)
      {
        UnityEngine.Debug.Log($"OBJECTIVE ACHIEVED: {objectivesType}");
        _isWin = true;
        OnChanged(EventMessages.EventLevelObjectivesAchieved, this);
      }
      return true;
    }

    public ISingleLevelObjective<T, U> PrimaryObjective
    {
      get
      {
        if (_primaryObjective == null)
        {
          throw new UnityEngine.UnityException(ErrorMessages.ErrorNullISingleLevelObjective);
        }
        return _primaryObjective;
      }
    }

    /// <summary>
    /// The scorer must already be set, or this throws a NullReferenceException. Returns false once
    /// the helper judges the current stats against the limitation to be a loss, and passes the fail
    /// type out.
    /// </summary>
    public bool IsRestrictionsValidYet(bool isWithNotification, out LevelFailTypeEnum levelFailType)
    {
      LevelObjectiveLimitation stats = _scorer.GetRestrictionStats(_restriction);
      bool isLossLevel = Helper.IsLossLevel(stats, _restriction, out levelFailType);

      if (isLossLevel)
      {
        if (isWithNotification)
        {
          _isWin = false;
          OnChanged(EventMessages.EventLevelObjectivesAtRestriction, levelFailType);
        }
        return false;
      }

      return true;
    }

    public string MainObjectiveDescription { get; private set; }

    public bool IsWin
    {
      get { return _isWin; }
    }

    public LevelObjectiveLimitation Restriction
    {
      get { return _restriction; }
    }

    #endregion

    public LevelObjectivesPack() : this(new LevelObjectiveLimitation(LevelObjectiveLimitationEnum.NoLimitation))
    {
    }

    /// <summary>
    /// A global move override replaces any limitation passed in with a move-count limitation.
    /// </summary>
    public LevelObjectivesPack(LevelObjectiveLimitation restriction)
    {
      if (GameData.Instance.GlobalLevelOptions.OverrideMoves)
      {
        _restriction = new LevelObjectiveLimitation(GameData.Instance.GlobalLevelOptions.Moves);
      }
      else
      {
        _restriction = restriction;
      }
      _objectiveStorage = new List<ISingleLevelObjective<T, U>>();
    }

    public void AddObjective(ISingleLevelObjective<T, U> levelObjective)
    {
      if (levelObjective == null)
      {
        throw new UnityEngine.UnityException(ErrorMessages.ErrorNullISingleLevelObjective);
      }

      // Adding the same objective again is ignored, so it is never stored twice or chosen as
      // primary again.
      if (_objectiveStorage.Contains(levelObjective)) return;

      _objectiveStorage.Add(levelObjective);

      // Only the first objective becomes primary and sets the description.
      if (_objectiveStorage.Count == 1)
      {
        _primaryObjective = levelObjective;
        MainObjectiveDescription = UiConstants.GetLevelObjectiveDescriptionExtended(this as ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject>);
      }
    }

    public bool IsObjectiveAchieved()
    {
      // The primary objective is first in the list, so the search returns the primary itself. The
      // property throws before the search if nothing was added.
      ISingleLevelObjective<T, U> objectiveByType = _objectiveStorage.Find(o => o.PrimaryObjectiveType == PrimaryObjective.PrimaryObjectiveType);

      if (objectiveByType == null)
      {
        throw new UnityEngine.UnityException(ErrorMessages.ErrorNoValidLevelPrimaryObjectiveType);
      }

      return objectiveByType.IsObjectiveAchieved();
    }

    public IScorer<T, U> Scorer
    {
      get { return _scorer; }
      set
      {
        if (value == null)
        {
          throw new UnityEngine.UnityException(ErrorMessages.ErrorNullScorerObject);
        }

        // The scorer can be set once, and a second assignment throws.
        if (_scorer != null)
        {
          throw new UnityEngine.UnityException(ErrorMessages.ErrorSetPropertyMoreThenOnes);
        }

        _scorer = value;
        // Only objectives already stored receive the scorer, so objectives must be added before
        // this assignment.
        SetScorerForObjectives();
      }
    }

    private void SetScorerForObjectives()
    {
      foreach (var objective in _objectiveStorage)
      {
        objective.Scorer = _scorer;
        _scorer.AddObjectiveType(objective.PrimaryObjectiveType);
      }
    }

    public void OnChanged(string eventInfo, object someObject)
    {
      // Copying the delegate first means a subscriber removed between the null check and the call
      // cannot cause a null invocation.
      var handler = LevelObjectivesAchieved;
      if (handler != null)
      {
        var eventArgs = new EventArgsGeneric<object>
        {
          Info = eventInfo,
          SomeObject = someObject
        };

        handler(this, eventArgs);
      }
    }
  }
}
