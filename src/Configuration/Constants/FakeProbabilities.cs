/*
 * Supplies fixed tables of Probability values keyed by ObjectTypeIdentifier for two phases:
 * filling the grid and adding objects. Each public getter takes a LevelPrimaryObjectiveEnum and
 * handles only Test; any other value throws a UnityException. The static constructor creates every
 * dictionary empty. Each private default getter fills its dictionary on the first call and returns
 * that same dictionary instance from then on. Callers therefore all share one dictionary per
 * table, and changes made through any returned reference are seen by later callers.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Configuration.Constants
{
  /// <summary>
  /// Static holder for the default tables; it has no instance state, and every table lives in a
  /// static field shared by the whole program.
  /// </summary>
  public static class FakeProbabilities
  {
    /// <summary>
    /// Adding-phase tables for abstract categories, enemies and runes. Each stays empty until its
    /// default getter first runs.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForAbstractTypesAdding;
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForEnemiesAdding;
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForRunesAdding;

    /// <summary>
    /// Fill-grid-phase tables, one for the abstract categories and one for each concrete category.
    /// Like the adding tables, each is filled lazily by its default getter.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForAbstractTypesFillGrid;
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForObstaclesFillGrid;
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForEnemiesFillGrid;
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForSpecialsFillGrid;
    private static Dictionary<ObjectTypeIdentifier, Probability> DefaultProbabilityDictionaryForRunesFillGrid;

    /// <summary>
    /// Runs once, before the first use of the class, so the default getters can read Count without
    /// finding a null field.
    /// </summary>
    static FakeProbabilities()
    {
      InitDictionaries();
    }

    /// <summary>
    /// Only allocates empty dictionaries. The entries are written later by the default getters,
    /// which treat an empty dictionary as not yet filled.
    /// </summary>
    private static void InitDictionaries()
    {
      DefaultProbabilityDictionaryForAbstractTypesAdding = new Dictionary<ObjectTypeIdentifier, Probability>();
      DefaultProbabilityDictionaryForEnemiesAdding = new Dictionary<ObjectTypeIdentifier, Probability>();
      DefaultProbabilityDictionaryForRunesAdding = new Dictionary<ObjectTypeIdentifier, Probability>();

      DefaultProbabilityDictionaryForAbstractTypesFillGrid = new Dictionary<ObjectTypeIdentifier, Probability>();
      DefaultProbabilityDictionaryForObstaclesFillGrid = new Dictionary<ObjectTypeIdentifier, Probability>();
      DefaultProbabilityDictionaryForEnemiesFillGrid = new Dictionary<ObjectTypeIdentifier, Probability>();
      DefaultProbabilityDictionaryForSpecialsFillGrid = new Dictionary<ObjectTypeIdentifier, Probability>();
      DefaultProbabilityDictionaryForRunesFillGrid = new Dictionary<ObjectTypeIdentifier, Probability>();
    }

    /// <summary>
    /// Gives the top-level split between abstract categories used when filling the grid. It
    /// defaults to Test, so a call with no argument works. The switch here and the one in the
    /// private helper check the same value.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtFillGridAbstract(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType = LevelPrimaryObjectiveEnum.Test)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetProbabilityDictionaryForFillGridAbstractlTypes(levelPrimaryObjectiveType);
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// A second switch on the same objective. Any value other than Test fails here as well, with
    /// the same error message.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryForFillGridAbstractlTypes(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForAbstractTypesFillGrid();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Adding-phase abstract table. Unlike the fill-grid getters, the adding getters have no
    /// default argument, so callers must pass an objective.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtAddingAbstractsTypes(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForAbstractTypesAdding();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Adding-phase enemy table of fifteen enemy types. It is keyed by type alone, with no colour
    /// or texture.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtAddingEnemies(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForEnemiesAdding();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Adding-phase rune table, where each of the five rune colours gets the same three-argument
    /// Probability.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtAddingRunes(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForRunesAdding();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Fill-grid rune table, where only the blue and yellow entries are non-zero.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtFillGridRunes(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType = LevelPrimaryObjectiveEnum.Test)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForRunesFillGrid();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Fill-grid obstacle table, which holds one big-stone entry with a background texture and one
    /// small-stone entry.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtFillGridObstacles(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType = LevelPrimaryObjectiveEnum.Test)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForObstaclesFillGrid();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Fill-grid specials table, which holds a single exit-gateway entry.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtFillGridSpecials(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType = LevelPrimaryObjectiveEnum.Test)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForSpecialsFillGrid();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// Fill-grid enemy table, whose two entries are each keyed by enemy type and colour.
    /// </summary>
    public static Dictionary<ObjectTypeIdentifier, Probability> GetProbabilityDictionaryAtFillGridEnemies(LevelPrimaryObjectiveEnum levelPrimaryObjectiveType = LevelPrimaryObjectiveEnum.Test)
    {
      switch (levelPrimaryObjectiveType)
      {
        case LevelPrimaryObjectiveEnum.Test:
          var test = GetDefaultProbabilityDictionaryForEnemiesFillGrid();
          return test;
        default:
          throw new UnityException(ErrorMessages.ErrorCanNotDefineLevelType);
      }
    }

    /// <summary>
    /// The first arguments are 80 + 10 + 10 + 0 = 100. AbstractSpecial is kept as a key with 0
    /// rather than left out, unlike the adding-phase abstract table, which has no AbstractSpecial
    /// key at all.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForAbstractTypesFillGrid()
    {
      // A non-empty dictionary counts as already filled and is returned as is. If a caller clears
      // it, the next call writes the defaults again. If a caller removes only some entries, the
      // remaining ones are returned unchanged.
      if (DefaultProbabilityDictionaryForAbstractTypesFillGrid.Count != 0)
        return DefaultProbabilityDictionaryForAbstractTypesFillGrid;

      // The indexer is used, so a key that compares equal to an earlier one overwrites it instead
      // of throwing.
      DefaultProbabilityDictionaryForAbstractTypesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractRune)] = new Probability(80);
      DefaultProbabilityDictionaryForAbstractTypesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractObstacle)] = new Probability(10);
      DefaultProbabilityDictionaryForAbstractTypesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractEnemy)] = new Probability(10);
      DefaultProbabilityDictionaryForAbstractTypesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractSpecial)] = new Probability(0);

      return DefaultProbabilityDictionaryForAbstractTypesFillGrid;
    }

    /// <summary>
    /// Rune weights for grid filling are 50 + 50 + 0 + 0 + 0 = 100. Purple, red and green are
    /// present as keys with 0.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForRunesFillGrid()
    {
      // Same lazy-fill guard as the other default getters: a non-empty dictionary is returned
      // without being changed.
      if (DefaultProbabilityDictionaryForRunesFillGrid.Count != 0)
        return DefaultProbabilityDictionaryForRunesFillGrid;

      DefaultProbabilityDictionaryForRunesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue)] = new Probability(50);
      DefaultProbabilityDictionaryForRunesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow)] = new Probability(50);
      DefaultProbabilityDictionaryForRunesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.RunePurple)] = new Probability(0);
      DefaultProbabilityDictionaryForRunesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed)] = new Probability(0);
      DefaultProbabilityDictionaryForRunesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen)] = new Probability(0);

      return DefaultProbabilityDictionaryForRunesFillGrid;
    }

    /// <summary>
    /// Obstacle weights for grid filling are 100 + 0. Only the big-stone key carries a
    /// BackgroundTextureEnum; the small-stone key is built from the type alone.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForObstaclesFillGrid()
    {
      // Returns the existing dictionary once it holds any entry.
      if (DefaultProbabilityDictionaryForObstaclesFillGrid.Count != 0)
        return DefaultProbabilityDictionaryForObstaclesFillGrid;

      DefaultProbabilityDictionaryForObstaclesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.StoneBig, BackgroundTextureEnum.DirtStones)] = new Probability(100);
      DefaultProbabilityDictionaryForObstaclesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.StoneSmall)] = new Probability(0);

      return DefaultProbabilityDictionaryForObstaclesFillGrid;
    }

    /// <summary>
    /// The two enemy entries split 50 + 50 = 100. Each key pairs an enemy type with a ColorEnum, so
    /// a lookup must use the same type and colour to match.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForEnemiesFillGrid()
    {
      // Returns the existing dictionary once it holds any entry.
      if (DefaultProbabilityDictionaryForEnemiesFillGrid.Count != 0)
        return DefaultProbabilityDictionaryForEnemiesFillGrid;

      DefaultProbabilityDictionaryForEnemiesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.EnemyMagmaWormToychest, ColorEnum.Yellow)] = new Probability(50);
      DefaultProbabilityDictionaryForEnemiesFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.EnemyRottenindary, ColorEnum.Blue)] = new Probability(50);

      return DefaultProbabilityDictionaryForEnemiesFillGrid;
    }

    /// <summary>
    /// The single entry carries 100. Its key combines type, colour and background texture, so a
    /// matching lookup needs all three.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForSpecialsFillGrid()
    {
      // Returns the existing dictionary once it holds any entry.
      if (DefaultProbabilityDictionaryForSpecialsFillGrid.Count != 0)
        return DefaultProbabilityDictionaryForSpecialsFillGrid;

      DefaultProbabilityDictionaryForSpecialsFillGrid[new ObjectTypeIdentifier(ObjectTypeEnum.ExitGateway, ColorEnum.Blue, BackgroundTextureEnum.HeadLights)] = new Probability(100);

      return DefaultProbabilityDictionaryForSpecialsFillGrid;
    }
    

    /// <summary>
    /// The first arguments are 90 + 0 + 10 = 100. The enemy entry uses the three-argument
    /// Probability constructor, while the rune and obstacle entries use the one-argument form.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForAbstractTypesAdding()
    {
      // Returns the existing dictionary once it holds any entry.
      if (DefaultProbabilityDictionaryForAbstractTypesAdding.Count != 0)
        return DefaultProbabilityDictionaryForAbstractTypesAdding;
      
      DefaultProbabilityDictionaryForAbstractTypesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractRune)] = new Probability(90);
      DefaultProbabilityDictionaryForAbstractTypesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractObstacle)] = new Probability(0);
      DefaultProbabilityDictionaryForAbstractTypesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.AbstractEnemy)] = new Probability(10, 2, 3);

      return DefaultProbabilityDictionaryForAbstractTypesAdding;
    }

    /// <summary>
    /// Ten enemies get 7 and five get 6, so the weights total 70 + 30 = 100. Every key is built
    /// from the enemy type alone.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForEnemiesAdding()
    {
      // This guard matters here more than elsewhere. The entries are written with Add, which
      // throws on a key already present, so refilling a non-empty dictionary would fail.
      if (DefaultProbabilityDictionaryForEnemiesAdding.Count != 0)
        return DefaultProbabilityDictionaryForEnemiesAdding;

      // Add is used here instead of the indexer used in the other tables. If two of these keys
      // compared equal, filling would throw an ArgumentException rather than overwrite.
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyAcolit), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyAntiMagician), new Probability(6));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyCarcaseKeeper), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyCarcaseSeeker), new Probability(6));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyCult), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyDemon), new Probability(6));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHighPriest), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyInsy), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyInsyCave), new Probability(6));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyInsyMountain), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyMagmaWormToychest), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyRottenindary), new Probability(6));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemySnowBear), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemySnowman), new Probability(7));
      DefaultProbabilityDictionaryForEnemiesAdding.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyZoon), new Probability(7));

      return DefaultProbabilityDictionaryForEnemiesAdding;
    }

    /// <summary>
    /// Each of the five rune colours gets Probability(20, 2, 3), so the first arguments total 5 ×
    /// 20 = 100.
    /// </summary>
    private static Dictionary<ObjectTypeIdentifier, Probability> GetDefaultProbabilityDictionaryForRunesAdding()
    {
      // Returns the existing dictionary once it holds any entry.
      if (DefaultProbabilityDictionaryForRunesAdding.Count != 0)
        return DefaultProbabilityDictionaryForRunesAdding;


      // The indexer form means a repeated key would replace the earlier entry.
      DefaultProbabilityDictionaryForRunesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue)] = new Probability(20, 2, 3);
      DefaultProbabilityDictionaryForRunesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow)] = new Probability(20, 2, 3);
      DefaultProbabilityDictionaryForRunesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.RunePurple)] = new Probability(20, 2, 3);
      DefaultProbabilityDictionaryForRunesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed)] = new Probability(20, 2, 3);
      DefaultProbabilityDictionaryForRunesAdding[new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen)] = new Probability(20, 2, 3);

      return DefaultProbabilityDictionaryForRunesAdding;
    }
  }
}
