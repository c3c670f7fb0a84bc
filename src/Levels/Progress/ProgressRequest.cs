/*
 * Authorized request that uploads level progress and receives the server's copy. RunAsync builds
 * the payload from LevelsProgressStorage at send time, not at construction. OnXSFDataReady parses
 * the answer into Data before raising Completed.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Server.Requests;

namespace Assets.Scripts.Levels.Progress
{
	class ProgressRequest : AuthorizedRequest
	{
		private List<int> _levelsIndexies;
		private bool _clearLevelGroupScore;

		/// <summary>
		/// A null list sends every finished level; otherwise only the listed zero-based indexes are
		/// sent. clearLevelGroupScore moves the reward and win fields into the "less" block.
		/// </summary>
		public ProgressRequest(List<int> levelsIndexies, bool clearLevelGroupScore)
			: base ("do")
		{
			this._levelsIndexies = levelsIndexies;
			this._clearLevelGroupScore = clearLevelGroupScore;
		}

		public event EventHandler Completed;

		/// <summary>The user's level progress the server answered with.</summary>
		public LevelProgressStorageRequestData Data { get; private set; }

		protected virtual void OnCompleted()
		{
			EventHandler h = Completed;
			if (h != null)
			{
				h(this, System.EventArgs.Empty);
			}
		}

		public override void RunAsync()
		{
			JSONObject progress = FormLevelsProgress();
			RunAsync(progress);
		}

		/// <summary>
		/// Builds {"check": {"more": {...}, "less": {...}}}. "more" always carries "progress", the
		/// real opened level that ignores OpenAllLevels, plus the score and stars of each selected
		/// finished level. Keys use one-based numbers, so index 0 becomes "_points_lt_1", and
		/// unfinished levels are left out.
		/// </summary>
		private JSONObject FormLevelsProgress()
		{
			JSONObject jsonMoreData = new JSONObject();
			JSONObject jsonLessData = new JSONObject();
			jsonMoreData.AddField("progress", LevelsProgressStorage.Instance.MaxOpenedLevelOrigin.LevelIndex);
			for (int i = 0; i < LevelsProgressStorage.Instance.LevelsProgress.Length; i++)
			{
				if (_levelsIndexies != null && !_levelsIndexies.Contains(i))
				{
					continue;
				}
				var levelsProgress = LevelsProgressStorage.Instance.LevelsProgress[i];
				if (!levelsProgress.IsFinished)
				{
					continue;
				}

				string scoreKeyMore = string.Format("_points_lt_{0}", i + 1);
				string starKeyMore = string.Format("_stars_lt_{0}", i + 1);
				string softKeyLess = string.Format("_soft_lt_{0}", i + 1);
				string hardKeyLess = string.Format("_hard_lt_{0}", i + 1);
				string expKeyLess = string.Format("_experince_lt_{0}", i + 1);
				string hasWonKeyLess = string.Format("_haswon_lt_{0}", i + 1);

				jsonMoreData.AddField(scoreKeyMore, levelsProgress.Score);
				jsonMoreData.AddField(starKeyMore, levelsProgress.Stars);
				// With the clearing flag, soft, hard, experience and the win go to "less", which
				// then carries the just-cleared values; otherwise they go to "more".
				if (_clearLevelGroupScore)
				{
					jsonLessData.AddField(softKeyLess, levelsProgress.LevelReward.Soft);
					jsonLessData.AddField(hardKeyLess, levelsProgress.LevelReward.Hard);
					jsonLessData.AddField(expKeyLess, levelsProgress.LevelReward.Experience);
					jsonLessData.AddField(hasWonKeyLess, levelsProgress.HasWon);
				}
				else
				{
					jsonMoreData.AddField(softKeyLess, levelsProgress.LevelReward.Soft);
					jsonMoreData.AddField(hardKeyLess, levelsProgress.LevelReward.Hard);
					jsonMoreData.AddField(expKeyLess, levelsProgress.LevelReward.Experience);
					jsonMoreData.AddField(hasWonKeyLess, levelsProgress.HasWon);
				}
			}
			JSONObject progressInner = new JSONObject();
			progressInner.AddField("more", jsonMoreData);

			// The "less" block is attached only when the clearing flag is set.
			if (_clearLevelGroupScore)
			{
				progressInner.AddField("less", jsonLessData);
			}
			
			JSONObject progress = new JSONObject();
			progress.AddField("check", progressInner);

			return progress;
		}

		protected override void OnXSFDataReady(JSONObject xsfData)
		{
			Data = LevelProgressStorageRequestDataParser.Parse(xsfData);
			OnCompleted();
		}
	}
}
