/*
 * Turns the server's progress JSON into LevelProgressStorageRequestData; absent numeric fields
 * default to zero and absent win flags to false.
 */
namespace Assets.Scripts.Levels.Progress
{
	internal class LevelProgressStorageRequestDataParser
	{
		public static LevelProgressStorageRequestData Parse(JSONObject xsfData)
		{
			var data = new LevelProgressStorageRequestData();

			data.MaxOpenedLevel = 0;
			if (xsfData["progress"] != null)
			{
				data.MaxOpenedLevel = (int)xsfData["progress"].n;
			}

			// Without a positive "progress" value the level list is ignored and LevelsProgress
			// stays empty.
			if (data.MaxOpenedLevel <= 0)
			{
				return data;
			}

			JSONObject levels = xsfData["levels"];
			if (levels.type != JSONObject.Type.ARRAY)
			{
				return data;
			}

			foreach (JSONObject jo in levels.list)
			{
				if (jo["level"] != null)
				{
					// The level name is split on '_' and names with more than two parts are
					// skipped; the second part is the one-based number, so "x_5" is stored at
					// index 4.
					string[] levelAndNum = jo["level"].str.Split('_');
					if (levelAndNum.Length > 2)
						continue;

					int levelIndex = int.Parse(levelAndNum[1]) - 1;

					int score = 0;
					// "points" takes priority over "score" when both are present.
					if (jo["points"] != null)
					{
						score = (int)jo["points"].n;
					}
					else if (jo["score"] != null)
					{
						score = (int)jo["score"].n;
					}

					int stars = 0;
					if (jo["stars"] != null)
					{
						stars = (int)jo["stars"].n;
					}

					int soft = 0;
					if (jo["soft"] != null)
					{
						soft = (int)jo["soft"].n;
					}

					int hard = 0;
					if (jo["hard"] != null)
					{
						hard = (int)jo["hard"].n;
					}

					int experience = 0;
					if (jo["experience"] != null)
					{
						experience = (int)jo["experience"].n;
					}

					bool isWin = false;

					if (jo["haswon"] != null)
					{
						isWin = jo["haswon"].b;
					}

					data.LevelsProgress[levelIndex] = new LevelProgress(score, stars, soft, hard, experience, isWin);
				}
			}

			return data;
		}
	}

}
