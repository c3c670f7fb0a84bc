/*
 * Map command with two separate checks, general and per level, plus Execute.
 */
namespace Assets.Scripts.GUI.Map
{
    public interface ICommandMap
    {
        bool CanExecute();
        bool CanExecuteLevel();
        void Execute();
    }
}
