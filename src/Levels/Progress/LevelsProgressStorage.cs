/*
 * Holds the player's progress for all 80 levels in memory, mirrors it to PlayerPrefs through
 * PlayerPrefsHelper, and sends it to the server with ProgressRequest when the user is logged in.
 * InitInstance must run before Instance is read. Its constructor loads every level from per-level
 * keys and derives the highest opened level, the last played level and the current level. Update
 * records a local result, Synchronize merges server data, and GetAndClearRewardOn5Finished pays
 * out and resets a fully won group of five levels; the Changed event announces changes.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.UserFileSystem;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Server;

using UnityEngine;

namespace Assets.Scripts.Levels.Progress
{
	internal sealed class LevelsProgressStorage : ILevelsStorage
	{
		private static LevelsProgressStorage _instance;

		public const int LevelsCount = 80;
		private static LevelNumber _maxLevel = new LevelNumber(LevelsCount - 1);

		/// <summary>
		/// Highest index the player may enter: one past the last finished level, capped at 79.
		/// </summary>
		private LevelNumber _maxOpenedLevel = new LevelNumber(0);

		private LevelsProgressStorage()
		{
			LevelsProgress = new LevelProgress[LevelsCount];
			Load();
		}

		public static LevelNumber MaxLevel
		{
			get { return  _maxLevel; }
		}

		/// <summary>
		/// With the OpenAllLevels option every level reports as open; MaxOpenedLevelOrigin gives
		/// the real value.
		/// </summary>
		public LevelNumber MaxOpenedLevel
		{
			get
			{
				if (GameData.Instance.GlobalLevelOptions.OpenAllLevels)
				{
					return MaxLevel;
				}

				return _maxOpenedLevel;
			}
		}

		public LevelNumber MaxOpenedLevelOrigin
		{
			get { return _maxOpenedLevel; }
		}

		public LevelNumber LastLevelPlayed
		{
			get;
			private set;
		}

		public LevelNumber CurrentLevel
		{
			get;
			private set;
		}

		public LevelProgress[] LevelsProgress
		{
			get;
			private set;
		}

		public static LevelsProgressStorage InitInstance()
		{
			return _instance ?? (_instance = new LevelsProgressStorage());
		}

		public static ILevelsStorage Instance
		{
			get
			{
				if (_instance == null)
				{
					throw new UnityException("Error, LevelsStorage Instance is not initialized.");
				}

				return _instance;
			}
		}

		public event EventHandler Changed;

		private void Load()
		{
			int maxFinisedLevel = -1;

			for (int i = 0; i < LevelsProgress.Length; i++)
			{
				var scoreKey = string.Format("lt_points_{0}", i + 1);
				var starKey = string.Format("lt_stars_{0}", i + 1);
				var softKey = string.Format("lt_soft_{0}", i + 1);
				var hardKey = string.Format("lt_hard_{0}", i + 1);
				var expKey = string.Format("lt_exp_{0}", i + 1);
				var hasWinKey = string.Format("lt_victory_{0}", i + 1);

				var score = 0;
				var star = 0;
				var soft = 0;
				var hard = 0;
				var experience = 0;
				var hasWon = false;

				if (PlayerPrefsHelper.HasKey(scoreKey))
				{
					score = PlayerPrefsHelper.GetInt(scoreKey);
				}

				if (PlayerPrefsHelper.HasKey(starKey))
				{
					star = PlayerPrefsHelper.GetInt(starKey);
				}

				if (PlayerPrefsHelper.HasKey(expKey))
				{
					experience = PlayerPrefsHelper.GetInt(expKey);
				}

				if (PlayerPrefsHelper.HasKey(softKey))
				{
					soft = PlayerPrefsHelper.GetInt(softKey);
				}

				if (PlayerPrefsHelper.HasKey(hardKey))
				{
					hard = PlayerPrefsHelper.GetInt(hardKey);
				}

				if (PlayerPrefsHelper.HasKey(hasWinKey))
				{
					hasWon = PlayerPrefsHelper.GetBoolean(hasWinKey);
				}

				LevelsProgress[i] = new LevelProgress(score, star, soft, hard, experience, hasWon);
				// Finished levels need not be contiguous; the highest finished index counts even
				// if earlier levels are unplayed.
				if (LevelsProgress[i].IsFinished)
				{
					maxFinisedLevel = i;
				}
			}

			// One past the highest finished level, with a cap: finished up to index 4 opens 5, no
			// finished level gives 0, and a finished index 79 stays 79.
			_maxOpenedLevel = new LevelNumber(Mathf.Min(maxFinisedLevel + 1, LevelsCount - 1));

			if (PlayerPrefsHelper.HasKey("lplayed"))
			{
				// A saved last-played index above the opened level is pulled down to it; without a
				// saved value the opened level is used.
				LastLevelPlayed = new LevelNumber(Mathf.Min(PlayerPrefsHelper.GetInt("lplayed"), _maxOpenedLevel.LevelIndex));
			}
			else
			{
				LastLevelPlayed = new LevelNumber(_maxOpenedLevel.LevelIndex);
			}

			if (PlayerPrefsHelper.HasKey("lcurrent"))
			{
				CurrentLevel = new LevelNumber(Mathf.Min(PlayerPrefsHelper.GetInt("lcurrent"), _maxOpenedLevel.LevelIndex));
			}
			else
			{
				CurrentLevel = new LevelNumber(_maxOpenedLevel.LevelIndex);
			}
		}

		public void Synchronize(LevelProgressStorageRequestData data)
		{
			bool isDirty = false;
			LevelNumber maxOpenedLevel = MaxOpenedLevelOrigin;

			isDirty |= (maxOpenedLevel != MaxOpenedLevelOrigin);
			if (data.LevelsProgress != null && data.LevelsProgress.Count > 0)
			{
				int maxLevelNumber = -1;
				foreach (var lp in data.LevelsProgress)
				{
					int levelNumber = lp.Key;
					LevelProgress levelsProgress = lp.Value;

					if (levelNumber >= LevelsCount || levelNumber < 0)
					{
						continue;
					}

					// A differing server entry is merged by keeping the larger values; it marks
					// the storage dirty even when every server value is lower and the merge
					// changes nothing.
					if (LevelsProgress[levelNumber] != levelsProgress)
					{
						LevelsProgress[levelNumber].Update(levelsProgress);
						isDirty = true;
					}

					if (LevelsProgress[levelNumber].IsFinished)
					{
						maxLevelNumber = Math.Max(maxLevelNumber, levelNumber);
					}
				}

				// Opened level implied by the merged data, using the same +1 and cap as in Load.
				var serverMaxOpenedLevel = new LevelNumber(Mathf.Min(maxLevelNumber + 1, LevelsCount - 1));
				if (serverMaxOpenedLevel > _maxOpenedLevel)
				{
					isDirty = true;

					// Last played follows the new frontier only if it sat at the old one.
					if (LastLevelPlayed == maxOpenedLevel)
					{
						LastLevelPlayed = new LevelNumber(serverMaxOpenedLevel.LevelIndex);
					}

					_maxOpenedLevel = serverMaxOpenedLevel;
				}
			}

			if (isDirty)
			{
				Save();

				if (Changed != null)
				{
					Changed(this, null);
				}
			}

			// When logged in, sends all finished levels back, whether or not anything changed.
			if (ServerTools.Instance.IsLogged)
			{
				var req = new ProgressRequest(null, false);
				Assets.Scripts.Server.Requests.Request.UnityHelper.StartCoroutine(req.WaitAndRun());
			}
		}

		/// <summary>
		/// Writes the six keys of one level, named with the one-based number; when called from Save
		/// or Update, this BeginUpdate/EndUpdate pair is nested inside the outer one.
		/// </summary>
		private void Save(int levelIndex)
		{
			var scoreKey = string.Format("lt_points_{0}", levelIndex + 1);
			var starKey = string.Format("lt_stars_{0}", levelIndex + 1);
			var softKey = string.Format("lt_soft_{0}", levelIndex + 1);
			var hardKey = string.Format("lt_hard_{0}", levelIndex + 1);
			var expKey = string.Format("lt_exp_{0}", levelIndex + 1);
			var hasWinKey = string.Format("lt_victory_{0}", levelIndex + 1);

			try
			{
				PlayerPrefsHelper.BeginUpdate();
				PlayerPrefsHelper.SetInt(scoreKey, LevelsProgress[levelIndex].Score);
				PlayerPrefsHelper.SetInt(starKey, LevelsProgress[levelIndex].Stars);
				PlayerPrefsHelper.SetInt(expKey, LevelsProgress[levelIndex].LevelReward.Experience);
				PlayerPrefsHelper.SetInt(softKey, LevelsProgress[levelIndex].LevelReward.Soft);
				PlayerPrefsHelper.SetInt(hardKey, LevelsProgress[levelIndex].LevelReward.Hard);
				PlayerPrefsHelper.SetBoolean(hasWinKey, LevelsProgress[levelIndex].HasWon);
			}
			finally
			{
				PlayerPrefsHelper.EndUpdate();
			}
		}

		/// <summary>
		/// Writes lplayed and every finished level; unfinished levels and lcurrent are not written
		/// here.
		/// </summary>
		public void Save()
		{
			try
			{
				PlayerPrefsHelper.BeginUpdate();

				PlayerPrefsHelper.SetInt("lplayed", LastLevelPlayed.LevelIndex);
				for (int i = 0; i < LevelsProgress.Length; i++)
				{
					if (LevelsProgress[i].IsFinished)
					{
						Save(i);
					}
				}
			}
			finally
			{
				PlayerPrefsHelper.EndUpdate();
			}
		}

		public void Update(LevelNumber levelNumber, LevelProgress levelsProgress)
		{
			try
			{
				PlayerPrefsHelper.BeginUpdate();
				LastLevelPlayed = levelNumber;

				if (levelsProgress.HasWon)
				{
					// A win moves the current level to the next one and can raise the opened level
					// to it, never lower it.
					CurrentLevel = levelNumber.Next;
					//Если данный уровень завершен, то уровень на котором забрали награду может статить максимльным открытым
					_maxOpenedLevel = new LevelNumber(Math.Max(_maxOpenedLevel.LevelIndex, CurrentLevel.LevelIndex));
				}
				else
				{
					CurrentLevel = levelNumber;
				}

				PlayerPrefsHelper.SetInt("lplayed", LastLevelPlayed.LevelIndex);
				PlayerPrefsHelper.SetInt("lcurrent", CurrentLevel.LevelIndex);

				// Merges by maximum, so a worse replay does not lower the stored result.
				LevelsProgress[levelNumber.LevelIndex].Update(levelsProgress);
				Save(levelNumber.LevelIndex);

				// Once all five levels of this group are won, no request is sent here;
				// GetAndClearRewardOn5Finished sends the group with the clearing flag.
				if (ServerTools.Instance.IsLogged && !Chech5Finished(levelNumber))
				{
					ProgressRequest req = new ProgressRequest(new List<int>() { levelNumber.LevelIndex }, false);
					Assets.Scripts.Server.Requests.Request.UnityHelper.StartCoroutine(req.WaitAndRun());
				}
			}
			finally
			{
				PlayerPrefsHelper.EndUpdate();
				// Raised in finally, so listeners are told even when a step above throws.
				if (Changed != null)
				{
					Changed(this, null);
				}
			}
		}

		/// <summary>
		/// Moves both last played and current to the given level without touching progress, without
		/// BeginUpdate and without raising Changed.
		/// </summary>
		public void Update(LevelNumber lastLevelPlayed)
		{
			LastLevelPlayed = lastLevelPlayed;
			CurrentLevel = lastLevelPlayed;
			PlayerPrefsHelper.SetInt("lplayed", LastLevelPlayed.LevelIndex);
			PlayerPrefsHelper.SetInt("lcurrent", CurrentLevel.LevelIndex);
		}

		/// <summary>
		/// Finds the group's first level from MainLevelIndex and checks the five consecutive
		/// indexes from it, for example 10 to 14; the group must fit inside the 80 slots, or the
		/// array index throws.
		/// </summary>
		public bool Chech5Finished(LevelNumber levelNumber)
		{
			var startLevel = new LevelNumber(levelNumber.MainLevelIndex, 0).LevelIndex;

			for(var levelIndex = startLevel; levelIndex < startLevel + 5; levelIndex++)
			{
				if (!LevelsProgress[levelIndex].HasWon)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns zero unless all five levels are won; otherwise it sums their rewards, clears the
		/// reward and win on each while keeping score and stars, and saves each level.
		/// </summary>
		public LevelReward GetAndClearRewardOn5Finished(LevelNumber levelNumber, int heroLevel)
		{
			if (!Chech5Finished(levelNumber))
			{
				return LevelReward.Zero;
			}

			var result = LevelReward.Zero;

			var startLevel = new LevelNumber(levelNumber.MainLevelIndex, 0).LevelIndex;

			for (var levelIndex = startLevel; levelIndex < startLevel + 5; levelIndex++)
			{
				result += LevelsProgress[levelIndex].LevelReward;
				LevelsProgress[levelIndex].Clear5LevelGroupStats();
				Save(levelIndex);
			}

			if (ServerTools.Instance.IsLogged)
			{
				// The pre-increments run left to right, so a group starting at 10 sends {10, 11,
				// 12, 13, 14}.
				ProgressRequest req = new ProgressRequest(new List<int>() { startLevel, ++startLevel , ++startLevel , ++startLevel , ++startLevel }, true);
				Assets.Scripts.Server.Requests.Request.UnityHelper.StartCoroutine(req.WaitAndRun());
			}

			// Adds the configured hard-currency bonus only while heroLevel is at most the group's
			// MainLevelIndex + 1.
			if (heroLevel <= levelNumber.MainLevelIndex + 1)
			{
				result += new LevelReward(0, GameData.LevelInfo.GlobalSpecificationsConfig.HardCurrencyRewardOn5LevelGropFinished, 0);
			}

			return result;
		}
	}
}
