/*
 * A boost as the game keeps it: the kind of object it is.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Items
{
    public interface IGameBoostInfo
    {
        ObjectTypeEnum ObjectType { get; set; }
    }
}
