/*
 * Holds the values a game-result popup reads: currency rewards, stars, score, hero level and
 * experience, plus two level-up option objects that the constructor creates so they are never
 * null. ChageXPAccordingTo5LevelReward folds an optional five-level reward into the experience
 * pair.
 */
namespace Assets.Scripts.GUI.Popups
{
	using Levels.Progress;

	/// <summary>
	/// Набора параметров которые может использовать попап результата игры
	/// </summary>
	public class GameResultOptions
	{
		public GameResultOptions()
		{
			PopupLevelUpOnLevelFinishedOption = new PopupLevelUpOptions();
			PopupLevelUpOn5LevelFinishedOption = new PopupLevelUpOptions();
		}

		public int CountRewardSoftCur { get; set; }

		public int CountRewardHardCur { get; set; }

		public int CountStars { get; set; }

		public int Score { get; set; }

		public int HeroLevel { get; set; }

		public int HeroXp { get; set; }

		public int ExpNew { get; set; }

		public int ExpOld { get; set; }

		public LevelReward? RewardOn5Finished { get; set; }

		public bool LevelUpOnLevelFinished { get; set; }

		public bool LevelUpOn5LevelFinished { get; set; }

		public PopupLevelUpOptions PopupLevelUpOnLevelFinishedOption { get; private set; }

		public PopupLevelUpOptions PopupLevelUpOn5LevelFinishedOption { get; private set; }

		public void ChageXPAccordingTo5LevelReward()
		{
			// With no reward both fields stay unchanged; for example, ExpNew 120 and a reward of
			// 30 give ExpOld 120 and ExpNew 150.
			if (RewardOn5Finished.HasValue)
			{
				ExpOld = ExpNew;
				ExpNew += RewardOn5Finished.Value.Experience;
			}
		}
	}
}
