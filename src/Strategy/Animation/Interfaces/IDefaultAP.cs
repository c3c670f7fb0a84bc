/*
 * Adds SetDefaultState to IPlayerObject, so implementers also hold the PlayerObject reference.
 */
using Assets.Scripts.Strategy.Animation.Interfaces.Common;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    /// <summary>
    /// Устанавливает идл состояние
    /// </summary>
    public interface IDefaultAP:IPlayerObject
    {
        void SetDefaultState();
    }
}
