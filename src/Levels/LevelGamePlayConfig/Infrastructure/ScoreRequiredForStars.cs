/*
 * Holds a level's three score thresholds and turns a score into 0 to 3 stars.
 */
namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
  public struct ScoreRequiredForStars
  {
    public readonly int Score1Star;
    public readonly int Score2Stars;
    public readonly int Score3Stars;
    public ScoreRequiredForStars(int score1Star, int score2Stars, int score3Stars)
    {
      Score1Star = score1Star;
      Score2Stars = score2Stars;
      Score3Stars = score3Stars;
    }

    /// <summary>
    /// Checks the highest threshold first. With thresholds 100, 200 and 300, a score of 250 fails
    /// 300, meets 200 and gives 2 stars.
    /// </summary>
    public int GetStars(int score)
    {
      if (score >= Score3Stars) return 3;
      if (score >= Score2Stars) return 2;
      if (score >= Score1Star) return 1;
      return 0;
    }
  }
}
