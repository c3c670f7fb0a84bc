/*
 * Loads a level through the levels loader: the level number, the location and how it is started.
 */
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Server.Commands
{
	/// <summary>
	/// The command keeps the loader and the level's settings from construction until it is run.
	/// </summary>
	public class CommandLoadLevel : CommandBase
	{
		private readonly LevelsLoader _levelsLoader;
		private readonly LevelNumber _levelNumber;
		private readonly LevelStartType _levelStartType;
		private readonly LocationTypeEnum _location;

		public CommandLoadLevel(LevelsLoader levelsLoader, LevelNumber levelNumber, LevelStartType levelStartType, LocationTypeEnum location)
		{
			_levelsLoader = levelsLoader;
			_levelNumber = levelNumber;
			_levelStartType = levelStartType;
			_location = location;
		}

		/// <summary>
		/// The stored location and start type are passed in the loader's own argument order.
		/// </summary>
		protected override void RunExecutePart()
		{
			_levelsLoader.LoadLevel(_levelNumber, _location, _levelStartType);
		}

		/// <summary>
		/// Sets the flag to whether a loader was given and returns that same value; a null loader
		/// gives false.
		/// </summary>
		protected override bool Validate(out bool canExecuteFlag)
		{
			canExecuteFlag = null != _levelsLoader;
			return canExecuteFlag;
		}
	}
}
