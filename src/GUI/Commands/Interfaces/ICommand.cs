/*
 * Command contract that pairs a CanExecute check with an execute request.
 */
namespace Assets.Scripts.GUI.Commands.Interfaces
{
    public interface ICommand
    {
        bool CanExecute();
        void PerformExecuteRequest();
    }
}
