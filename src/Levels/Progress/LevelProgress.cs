/*
 * Stored result of one level: its score, stars, earned reward and whether it was won. Update
 * merges a newer result into it field by field, and Clear5LevelGroupStats drops the reward and the
 * win but keeps score and stars. Equality compares all four parts.
 */
using UnityEngine;

namespace Assets.Scripts.Levels.Progress
{
	public struct LevelProgress
	{
		public LevelProgress(int score, int stars, int soft, int hard, int experience, bool hasWon)
		{
			Score = score;
			Stars = stars;
			LevelReward = new LevelReward(soft, hard, experience);
			HasWon = hasWon;
		}

		public int Score
		{
			get;
			private set;
		}

		public int Stars
		{
			get;
			private set;
		}

		public LevelReward LevelReward
		{
			get;
			private set;
		}
		
		public bool HasWon
		{
			get;
			private set;
		}

		/// <summary>
		/// Any positive score marks the level as played to the end; 0 means there is no record.
		/// </summary>
		public bool IsFinished
		{
			get { return Score > 0; }
		}

		/// <summary>
		/// Keeps the larger of each number and ORs HasWon, so results only grow: a stored score of
		/// 100 with 2 stars, merged with 80 and 3 stars, gives 100 and 3. It mutates this struct,
		/// so it must be called on an array element or a field, not on a copy.
		/// </summary>
		public void Update(LevelProgress levelsProgress)
		{
			Score = Mathf.Max(Score, levelsProgress.Score);
			Stars = Mathf.Max(Stars, levelsProgress.Stars);

			var experience = Mathf.Max(LevelReward.Experience, levelsProgress.LevelReward.Experience);
			var soft = Mathf.Max(levelsProgress.LevelReward.Soft, LevelReward.Soft);
			var hard = Mathf.Max(levelsProgress.LevelReward.Hard, LevelReward.Hard);
			LevelReward = new LevelReward(soft, hard, experience);
			
			HasWon = HasWon || levelsProgress.HasWon;
		}

		public void Clear5LevelGroupStats()
		{
			HasWon = false;
			LevelReward = Assets.Scripts.Levels.Progress.LevelReward.Zero;
		}

		public bool Equals(LevelProgress other)
		{
			return Score == other.Score && Stars == other.Stars && LevelReward == other.LevelReward && HasWon == other.HasWon;
		}

		public override bool Equals(object obj)
		{
			return Score == ((LevelProgress)obj).Score && 
				   Stars == ((LevelProgress)obj).Stars &&
				   LevelReward == ((LevelProgress)obj).LevelReward &&
				   HasWon == ((LevelProgress)obj).HasWon;
		}

		public override int GetHashCode()
		{
			return Score ^ Stars ^ LevelReward.GetHashCode() ^ HasWon.GetHashCode();
		}

		public static bool operator ==(LevelProgress a, LevelProgress b)
		{
			return a.Score == b.Score && a.Stars == b.Stars && a.LevelReward == b.LevelReward && a.HasWon == b.HasWon;
		}

		public static bool operator !=(LevelProgress a, LevelProgress b)
		{
			return !(a.Score == b.Score && a.Stars == b.Stars && a.LevelReward == b.LevelReward && a.HasWon == b.HasWon);
		}
	}
}
