using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Configuration.Interfaces
{
    /// <summary>
    /// Этот конфигуратор собирает полезные параметры для элементов игрового ландшафта.
    /// См. естественные блоки, клетки поверхностей земли и ландшафтов которые не передвигаются
    /// и не занимаются манипуляцией объектами.
    /// </summary>
    public interface IStrategyConfigurationForRelief<T> where T : BaseReliefObject
    {
        ReliefObjectTypeEnum ReliefObjectType { get; }
        LocationTypeEnum LocationType { get; }
    }
}
