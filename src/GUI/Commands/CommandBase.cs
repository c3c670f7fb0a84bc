/*
 * Base of the UI commands: a subclass validates its state and runs its execute part. CanExecute
 * asks Validate, PerformExecuteRequest runs the command, TryExecute runs it only when it can.
 */
using Assets.Scripts.GUI.Commands.Interfaces;

namespace Assets.Scripts.GUI.Commands
{
	public abstract class CommandBase : ICommand
	{
		public bool CanExecute()
		{
			bool canExecuteFlag;
			return Validate(out canExecuteFlag);
		}

		public void PerformExecuteRequest()
		{
			RunExecutePart();
		}

		public bool TryExecute()
		{
			return CommandHelper.TryExecute(this);
		}

		protected abstract void RunExecutePart();

		protected abstract bool Validate(out bool canExecuteFlag);
	}
}
