using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces
{
    /// <summary>
    /// Объекты можно группировать по типам - IMovable SingleMoving, IScorable - TrackAppearing и тд
    /// </summary>
    public interface IObjectGroupable
    {
        ObjectGroupEnum ObjectGroup { get; set; }

        ObjectTypeEnum ObjectType { get; set; }
    }
}
