/*
 * A command made of other commands; its EndCommandEvent is raised when the whole pack has finished.
 */
namespace Assets.Scripts.Animation.Commands.Infrastructure
{
    public interface IBaseCommandPack : IBaseCommand
    {
    }
}
