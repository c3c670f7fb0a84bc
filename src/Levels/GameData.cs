/*
 * Holds level-wide state behind a lazily created singleton and static properties. The instance
 * only carries global level options, loaded once when Instance is first read; the static members
 * work without it. The level number reads through to progress storage until a value is assigned,
 * and the last level played always does.
 */
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.LevelConfig.GameSpecified;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels
{
	public class GameData
	{
		private static GameData _instance;

		private static LevelNumber? _levelNumber;
		private static LevelInfo _levelInfo;

		/// <summary>
		/// Runs once, on the first Instance read, so the XML is fetched from local storage only
		/// then.
		/// </summary>
		private GameData()
		{
			var globalLevelOptions = new GlobalLevelOptions();
			globalLevelOptions.TryLoadFromText(GetGlobalLevelOptionsXmlText());
			GlobalLevelOptions = globalLevelOptions;
		}

		public IGlobalLevelOptions GlobalLevelOptions { get; private set; }

		public static LevelInfo LevelInfo
		{
			get
			{
				if (_levelInfo == null)
				{
					_levelInfo = new LevelInfo();
					LevelsLoader.InitializeLevelInfo(LevelNumber);
				}
				return _levelInfo;
			}
		}

		public static LevelNumber LevelNumber
		{
			get
			{
				// Once a value is set, it replaces progress storage for all later reads, since the
				// setter cannot store null.
				return !_levelNumber.HasValue
					? LevelsProgressStorage.Instance.CurrentLevel
					: _levelNumber.Value;
			}
			set
			{
				_levelNumber = value;
			}
		}

		public static LevelStartType LevelStartType { get; set; }

		public static LevelNumber LastLevelPlayed
		{
			get
			{
				return LevelsProgressStorage.Instance.LastLevelPlayed;
			}
		}

		public static LocationTypeEnum LocationType { get; set; }


		public static GameData Instance
		{
			get { return _instance ?? (_instance = new GameData()); }
		}

		private static string GetGlobalLevelOptionsXmlText()
		{
			var text = FileExtensions.TextFromLocalStorage("Levels/" + "GlobalLevelOptions",
			                                               ".xml",
			                                               false);
			return text;
		}

		/// <summary>
		/// Integer division centres the area, so a 4 by 4 board gives origin (2, 1) and a 5-wide
		/// board gives (8 - 5) / 2 = 1.
		/// </summary>
		public static Area GetArea(int dimX, int dimY)
		{
			return new Area((8 - dimX) / 2,
			                (6 - dimY) / 2,
			                dimX,
			                dimY);
		}
	}
}
