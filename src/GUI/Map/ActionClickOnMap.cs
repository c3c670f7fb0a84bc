/*
 * Wraps a map click as either a plain callback or a level callback bound to a level number, and
 * runs whichever one was given.
 */
using System;

namespace Assets.Scripts.GUI.Map
{
	public class ActionClickOnMap
	{
		private readonly Action _callback;
		private readonly Action<LevelNumber> _callbackLevel;
		private readonly LevelNumber _levelNumber;

		public ActionClickOnMap(Action callback)
		{
			_callback = callback;
		}

		public ActionClickOnMap(Action<LevelNumber> callbackLevel, LevelNumber levelNumber)
		{
			_callbackLevel = callbackLevel;
			_levelNumber = levelNumber;
		}


		public bool CanExecute()
		{
			return null != _callback;
		}

		public bool CanExecuteLevel()
		{
			return null != _callbackLevel;
		}

		public void Execute()
		{
			// Each constructor sets only one callback, so one branch runs. A null callback runs
			// nothing.
			if (CanExecute())
			{
				_callback();
			}
			if (CanExecuteLevel())
			{
				_callbackLevel(_levelNumber);
			}
		}
	}
}
