/*
 * Gives implementers a settable reference to their ActionAreaGameObject.
 */
using Assets.Scripts.Animation.PlayerObjects;

namespace Assets.Scripts.Strategy.Animation.Interfaces.Common
{
    public interface IPlayerObject
    {
        ActionAreaGameObject PlayerObject { get; set; }
    }
}
