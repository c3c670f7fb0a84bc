/*
 * Runs its commands one after another. Execute starts the first command, in insertion order, whose
 * CanExecute is true. Each end callback removes the active command and starts the next executable
 * one, until none is left and the pack reports that it has finished.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Commands.Infrastructure
{
    /// <summary>
    /// This class is wrapper for sending commands pack.
    /// It execute commands in particular order.
    /// </summary>
    public class PlayerCommandsContinuedPack : BasePlayerCommandsPack
    {
        #region ICommand methods

        protected override void CallBackCommand(object sender, EventArgsGeneric<object> e)
        {
            _ListOfCommands.Remove(_ActivePlayerCommand);
            IBaseCommand nextCommand = _ListOfCommands.Find(o => o.CanExecute() == true);
            if (nextCommand != null)
            {
                _ActivePlayerCommand = nextCommand;
                nextCommand.Execute();
            }
            else
            {
                SetDefaultStateAndNotifyAboutFinishing();
            }
        }

        public override void Execute()
        {
            if (_IsAtExecution)
            {
                return;
            }

            // If no command can run, the finish event is raised synchronously inside this call.
            IBaseCommand nextCommand = _ListOfCommands.Find(o => o.CanExecute() == true);
            if (nextCommand != null)
            {
                _ActivePlayerCommand = nextCommand;
                _IsAtExecution = true;
                nextCommand.Execute();
            }
            else
            {
                SetDefaultStateAndNotifyAboutFinishing();
            }
        }

        #endregion ICommand methods
    }
}
