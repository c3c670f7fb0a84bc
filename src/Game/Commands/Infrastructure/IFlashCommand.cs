/*
 * A command over a flash from a settable StartPoint to a read-only EndPoint, with a settable flash
 * type, a context and Clear.
 */
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Commands.Infrastructure
{
    public interface IFlashCommand : IBaseCommand
    {
        BaseContext Context { get; }
        Point StartPoint { get; set; }
        Point EndPoint { get; }
        ObjectTypeEnum FlashType { get; set; }

        void Clear();
    }
}
