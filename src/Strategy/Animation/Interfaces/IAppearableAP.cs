/*
 * Player-object contract adding one Appear action to the inherited PlayerObject property.
 */
using Assets.Scripts.Strategy.Animation.Interfaces.Common;

namespace Assets.Scripts.Strategy.Animation.Interfaces
{
    public interface IAppearableAP : IPlayerObject
    {
        void Appear();
    }
}
