/*
 * Runs a UI command if it can execute; returns whether it ran.
 */
using Assets.Scripts.GUI.Commands.Interfaces;

namespace Assets.Scripts.GUI.Commands
{
	public static class CommandHelper
	{
		public static bool TryExecute(ICommand command)
		{
			if (!command.CanExecute())
			{
				return false;
			}
			command.PerformExecuteRequest();
			return true;
		}
	}
}
