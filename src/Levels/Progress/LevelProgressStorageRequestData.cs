/*
 * Server answer held in memory: the highest opened level and each level's progress, keyed by
 * zero-based level index.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Levels.Progress
{
	public class LevelProgressStorageRequestData
	{
		public LevelProgressStorageRequestData()
		{
			LevelsProgress = new Dictionary<int, LevelProgress>();
		}

		public int MaxOpenedLevel { get; set; }

		public Dictionary<int, LevelProgress> LevelsProgress { get; set; }
	}
}
