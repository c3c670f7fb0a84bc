/*
 * A flash command that also collects other flash commands through AddCommand.
 */
using Assets.Scripts.Animation.Commands.Infrastructure;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    public interface IFlashCommandPack : IBaseCommand, IFlashCommand
    {
        void AddCommand(IFlashCommand flashCommand);
    }
}
